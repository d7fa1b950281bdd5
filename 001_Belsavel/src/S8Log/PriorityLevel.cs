namespace Belsavel.S8Log
{
    /// <summary>
    /// Log priorities where a lower number is more severe; EMERG and FATAL share 0 and so compare
    /// equal.
    /// </summary>
    public enum PriorityLevel : int
    {
        EMERG  = 0,
        FATAL  = 0,
        ALERT  = 100,
        CRIT   = 200,
        ERROR  = 300,
        WARN   = 400,
        NOTICE = 500,
        INFO   = 600,
        DEBUG  = 700,
        NOTSET = 800,
    }
}
