namespace Belsavel.Core
{
    /// <summary>
    /// Reads and sets flag bits in an int of flags.
    /// </summary>
    public static class BitManipulationUtils
    {
        public static bool GetBitValueForFlag(this int flags, long flag)
        {
            return (flags & flag) != 0;
        }

        public static int SetBitValueForFlag(this int flags, long flag, bool value)
        {
            return (int)(value ? flags | flag : flags & ~flag);
        }
    }
}
