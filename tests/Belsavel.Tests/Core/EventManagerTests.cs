// C9: game events broadcast to the quest listeners through EventManager and Messenger.
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.Events;
using Xunit;

namespace Belsavel.Tests.Core
{
    public class EventManagerTests
    {
        private class Listener : IEventListener
        {
            public readonly List<IEvent> Received = new List<IEvent>();
            /// <summary>
            /// The listener attaches to GainItemEvent's shared event only, so other event types
            /// never reach it.
            /// </summary>
            public void AttachToEvents() { EventManager.AttachListenerToEvent(GainItemEvent.GetSharedEvent(), this); }
            public void OnEventReceived(IEvent eventReceived) { Received.Add(eventReceived); }
            public void DetachFromEvents() { EventManager.DetachListenerForEvent(GainItemEvent.GetSharedEvent(), this); }
        }

        [Fact]
        public void BroadcastReachesAttachedListenersOfThatEventOnly()
        {
            var listener = new Listener();
            listener.AttachToEvents();
            try
            {
                var gained = new GainItemEvent(42, 3);
                EventManager.BroadcastEvent(gained);
                // This event carries the same 42 but is of a different type, and it is not
                // delivered: routing goes by event type, not by the values inside.
                EventManager.BroadcastEvent(new EnterWallEditModeEvent(42));

                // Assert.Single returns the one event received, and Assert.Same checks that it is
                // the very object broadcast.
                Assert.Same(gained, Assert.Single(listener.Received));
                Assert.Equal(3, ((GainItemEvent)listener.Received[0]).Quantity);
            }
            finally
            {
                listener.DetachFromEvents();
            }

            EventManager.BroadcastEvent(new GainItemEvent(7, 1));
            // After detaching, the broadcast no longer arrives and the count stays at one.
            Assert.Single(listener.Received);
        }
    }
}
