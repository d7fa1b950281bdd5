/*
 * Keeps a map from event id to progress object. The map is rebuilt from the progress list message
 * each time the model's data updates, with each message wrapped without copying. A lookup of an id
 * with no entry gives the default value.
 */
using System.Collections.Generic;
using Belsavel.Core;

namespace Belsavel.LimitedTimeEvents
{
	/// <summary>
	/// The player's progress on each limited-time event, by event id.
	/// </summary>
	public class LimitedTimeEventProgressDictionary : GameContextModel<LimitedTimeEventProgressListMessage, LimitedTimeEventProgressDictionary>
	{
		private Dictionary<int, LimitedTimeEventProgress> _progressMap = new Dictionary<int, LimitedTimeEventProgress>();

		public LimitedTimeEventProgress GetEventProgressById(int eventId)
		{
			return _progressMap.GetValueOrDefault(eventId);
		}

		public void AddEventProgress(LimitedTimeEventProgress progress)
		{
			_progressMap.Update(progress.EventId, progress);
		}

		protected override void HandleDataUpdated(LimitedTimeEventProgressListMessage data)
		{
			// The clear comes before the null check, so an update with no data or no values leaves
			// the map empty.
			_progressMap.Clear();
			if (data == null || data.values == null)
			{
				return;
			}

			foreach (LimitedTimeEventProgressMessage message in data.values)
			{
				AddEventProgress(new LimitedTimeEventProgress(message));
			}
		}
	}
}
