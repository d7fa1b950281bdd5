using System;
using System.Collections;
using System.Collections.Generic;

using Belsavel.Core.Protobuf;

namespace Belsavel.Core.ChangeEvents
{
	/// <summary>
	/// This is a queue of change events. Change events
	/// stored in this queue are in order 
	/// from the oldest to the latest.
	/// </summary>
	[Serializable]
    public class ChangeEventQueue : IEnumerable<IChangeEvent>
    {
		#region Constructors

		protected ChangeEventQueue()
		{
			_queue = new List<IChangeEvent>();
		}

        public ChangeEventQueue(uint changeEventVersion) : this()
		{
			BaseChangeEventVersion = changeEventVersion;
		}
        
        public ChangeEventQueue(ChangeEventQueue otherQueue) : this(otherQueue.BaseChangeEventVersion)
        {
            if (otherQueue == null)
                throw new Exception("Adding events from null queue");
            
            AddEventsFromQueue(otherQueue);
        }
		
		#endregion
        
        #region IEnumerable implementation
        System.Collections.IEnumerator IEnumerable.GetEnumerator ()
        {
            return GetEnumerator ();
        }
        #endregion

		#region Helper Properties

		/// <summary>
		/// The next change event version, useful for when you want
		/// to add a change event to the queue, but cannot calculate
		/// the version from it.
		/// </summary>
		public uint NextChangeEventVersion
		{
			get
			{
                if (IsEmpty)
                    return BaseChangeEventVersion;
                else
                    return (_queue.GetLast().ChangeEventMessage.version + 1);
			}
		}

		/// <summary>
		/// The version of the first change event. This is useful
		/// graboff the change event version that the server has
		/// where the start of these starts.
		/// </summary>
		public uint BaseChangeEventVersion { get; private set; }

		/// <summary>
		/// Change event version description.
		/// This will include the first change event version (inclusive)
		/// and the last change event version as a range. If the queue is empty,
		/// it is "(empty) v{0}" of the base version.
		/// </summary>
		public string VersionDescription
		{
			get
			{
				if (IsEmpty)
				{
					return string.Format("(empty) v{0}", BaseChangeEventVersion);
				}
				else
				{
                    return string.Format("v{0}-v{1}", _queue.GetFirst().ChangeEventMessage.version, _queue.GetLast().ChangeEventMessage.version);
				}
			}
		}

		/// <summary>
		/// Gets a value indicating whether this <see cref="Belsavel.Core.ChangeEvents.ChangeEventQueue"/> is empty.
		/// </summary>
		/// <value>
		/// <c>true</c> if this <see cref="Belsavel.Core.ChangeEvents.ChangeEventQueue"/> is empty; otherwise, <c>false</c>.
		/// </value>
		public bool IsEmpty { get { return _queue.IsEmpty(); } }
		#endregion
		
		#region Public Methods
		
		/// <summary>
		/// Adds a change event. Increments the number of change events by one
		/// since change events are stored in the queue in the order of the
		/// time they were added in
		/// </summary>
		public void AddChangeEvent(IChangeEvent changeEvent)
		{
			changeEvent.ChangeEventMessage.version = NextChangeEventVersion;
			AddChangeEventWithoutVersionChange(changeEvent); // no version change for this since the change event is correctly versioned
		}

		/// <summary>
		/// Adds the change event without version change. This method
		/// is used in AddChangeEvent after it sets the proper change event
		/// version, but is also used in the event that we are restoring
		/// the change event from cache. In such a case, all the change events
		/// already have the version set, and we don't want to change that.
		/// </summary>
		public void AddChangeEventWithoutVersionChange(IChangeEvent changeEvent)
		{
			_queue.Add(changeEvent);
		}
		
		/// <summary>
		/// Adds the events from queue.
		/// </summary>
		/// <param name='otherQueue'>
		/// Other queue.
		/// </param>
		public void AddEventsFromQueue(ChangeEventQueue otherQueue)
		{
			foreach (IChangeEvent changeEvent in otherQueue)
			{
				AddChangeEvent(changeEvent);
			}
		}
		
		/// <summary>
		/// Discards the change events before number of processed change events.
		/// This is so that the change events that the server has already 
		/// applied, but just hasn't been able to update the client, are discarded.
		/// </summary>
		public void DiscardChangeEventsBeforeVersion(uint givenVersion)
		{
			while (!IsEmpty && _queue[0].ChangeEventMessage.version < givenVersion)
			{
				_queue.RemoveAt(0);
			}
			
            if (IsEmpty)
            {
				BaseChangeEventVersion = givenVersion;
			}
            else
            {
                BaseChangeEventVersion = _queue[0].ChangeEventMessage.version;
            }
		}
		
		/// <summary>
		/// Gets the enumerator.
		/// Use this for for-each iteration on the list.
		/// </summary>
		/// <returns>
		/// The enumerator.
		/// </returns>
		public IEnumerator<IChangeEvent> GetEnumerator()
		{
            foreach (IChangeEvent changeEvent in _queue)
            {
                if (changeEvent == null)
                    break;
                
                yield return changeEvent;
            }
		}
		
		/// <summary>
		/// Gets the self described message[] list.
		/// </summary>
		/// <returns>
		/// The self described message[] list.
		/// </returns>
		public SelfDescribingProtobufMessage[] GetSelfDescribedMessageList()
		{
			SelfDescribingProtobufMessage[] protobufMessageArray = new SelfDescribingProtobufMessage[_queue.Count];
			for (int i = 0; i < _queue.Count; i++)
			{
				// _queue is an IChangeEvent[] that implements ISerializableByteArray 
				protobufMessageArray[i] = new SelfDescribingProtobufMessage(_queue[i]);
			}
			return protobufMessageArray;
		}

		public IChangeEvent[] ToArray()
		{
			return _queue.ToArray();
		}
		
		#endregion

		#region Private Fields/Methods		
		private List<IChangeEvent> _queue;
		#endregion
    }

}
