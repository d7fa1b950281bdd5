namespace Belsavel.Events {
    /// <summary>
    /// Internal counterpart of IEvent, limited to this assembly.
    /// </summary>
    internal interface IEventType {

        string GetEventIdentifier();
    }
} // end namespace Belsavel.Events
