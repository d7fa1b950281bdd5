namespace Belsavel.Events {
    /// <summary>
    /// Implemented by listening responders to global event system.
    /// </summary>
    public interface IEventListener {

        /// <summary>
        /// Attach and detach bracket the period in which OnEventReceived can be called.
        /// </summary>
        void AttachToEvents();
        void OnEventReceived(IEvent eventReceived);
        void DetachFromEvents();
    }
} // end namespace Belsavel.Events
