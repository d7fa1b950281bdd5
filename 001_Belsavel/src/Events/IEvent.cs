namespace Belsavel.Events {
    public interface IEvent {

        /// <summary>
        /// Globally recognized identifier for the event, must be unique across all events!
        /// </summary>
        /// <returns>The event identifier.</returns>
        string GetEventIdentifier();
    }
} // end namespace Belsavel.Events
