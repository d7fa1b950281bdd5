/*
 * Enumerates limited-time events and looks one up by event id.
 */
using Belsavel.Core.Utils;

using System.Collections.Generic;
using System.Collections;

namespace Belsavel.LimitedTimeEvents
{
	public interface ILimitedTimeEventList: IEnumerable<ILimitedTimeEvent>
	{
		ILimitedTimeEvent GetEventById(int eventId);
	}
}
