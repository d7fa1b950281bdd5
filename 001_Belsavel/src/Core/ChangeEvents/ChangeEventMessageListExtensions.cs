/*
 * Unpacks a serialized change event list, such as the one read back from the cache, into change
 * event objects.
 */
using System.Collections.Generic;

using Belsavel.Core.Protobuf;

namespace Belsavel.Core.ChangeEvents
{
	public static class ChangeEventMessageListExtensions
	{
		public static IChangeEvent[] GetChangeEventList(this ChangeEventMessageList list)
		{
			List<IChangeEvent> ret = new List<IChangeEvent>();
			if (list.changeEvents != null)
			{
				for (int i = 0; i < list.changeEvents.Length; i++)
				{
					// Entries whose contained message is null are skipped, and a null array gives
					// an empty result.
					IChangeEvent changeEvent = (IChangeEvent)list.changeEvents[i].GetContainedMessage();
					if (changeEvent != null)
					{
						ret.Add(changeEvent);
					}
				}
			}
			return ret.ToArray();
		}
	}
}
