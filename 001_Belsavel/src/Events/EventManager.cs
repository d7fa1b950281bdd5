/*
 * Static wrappers over Messenger that use an event's GetEventIdentifier string as the channel.
 */
using UnityEngine;

namespace Belsavel.Events
{
	public class EventManager
	{
		public EventManager()
		{
		}

		/// <summary>
		/// Only the identifier of eventType is read, so any instance with the right identifier,
		/// such as a shared one, can attach a listener.
		/// </summary>
		public static void AttachListenerToEvent(IEvent eventType, IEventListener listener)
		{
			Messenger.AddListener<IEvent>(eventType.GetEventIdentifier(), listener.OnEventReceived);
		}

		public static void DetachListenerForEvent(IEvent eventType, IEventListener listener)
		{
			// Must be called with an event of the same identifier and the same listener, or
			// nothing is removed.
			Messenger.RemoveListener<IEvent>(eventType.GetEventIdentifier(), listener.OnEventReceived);
		}

		public static void BroadcastEvent(IEvent eventSent)
		{
			Messenger.Broadcast<IEvent>(eventSent.GetEventIdentifier(), eventSent);
		}
	}
}
