/*
 * Static helpers that answer limited-time event questions for UI and map code. Most of them look
 * an event up by id through LimitedTimeEventListFactory, cast it to SpecialWorldEvent, and return
 * one of its fields or its task's world data. When the event or the task is absent, they fall back
 * to null, 0 or false. The rest query the application's world map controller, guarding against it
 * not existing yet, to tell whether the player is in a special world and whether dialogs may be
 * shown now.
 */
using Belsavel.Core;
using Belsavel.Game;
using Belsavel.LimitedTimeEvents;

namespace Belsavel.Game.LimitedTimeEvents
{
	public class AppLimitedTimeEventUtil
	{
		public static bool IsLimitedTimeEventWorld(int worldId)
		{
			// Ids above 2000 count as event worlds: 2001 gives true and 2000 gives false.
			return worldId > 2000;
		}

		public static string GetLimitedTimeEventWorldPrefabName(int worldId)
		{
			// Linear scan: each event's id is looked up again to get its task's world id, that id
			// is compared with the requested one, and the first match wins.
			foreach (ILimitedTimeEvent iEvent in LimitedTimeEventListFactory.GetEventsList())
			{
				var limitedTimeEvent = iEvent as SpecialWorldEvent;
				if (worldId == GetLimitedTimeEventWorldId(limitedTimeEvent.EventId))
				{
					return AppLimitedTimeEventUtil.GetSpecialWorldPrefabName(limitedTimeEvent.EventId);
				}
			}

			// No match returns an empty string, whereas a missing event or task in
			// GetSpecialWorldPrefabName returns null.
			return string.Empty;
		}

		public static string GetSpecialWorldPrefabName(int eventId)
		{
			var limitedTimeEvent = LimitedTimeEventListFactory.GetEventById(eventId)  as SpecialWorldEvent;
			if (limitedTimeEvent == null)
				return null;

			SpecialWorldEventTask task = limitedTimeEvent.GetSpecialWorldEventTask();
			if (task == null)
				return null;

			return task.WorldPrefabName;
		}

		/// <summary>
		/// Returns 0 both for an unknown event and for an event with no task, so 0 also means "no
		/// world".
		/// </summary>
		public static int GetLimitedTimeEventWorldId(int eventId)
		{
			var limitedTimeEvent = LimitedTimeEventListFactory.GetEventById(eventId)  as SpecialWorldEvent;
			if (limitedTimeEvent == null)
				return 0;
			
			SpecialWorldEventTask task = limitedTimeEvent.GetSpecialWorldEventTask();
			if (task == null)
				return 0;
			
			return task.WorldId;
		}

		/// <summary>
		/// The result goes negative once the event has ended. For example, with EndTime 1000 and
		/// Now 1300 it returns -300, which the timer view clamps to 0 and shows in seconds.
		/// </summary>
		public static int GetRemainingTimeForEvent(int eventId)
		{
			var limitedTimeEvent = LimitedTimeEventListFactory.GetEventById(eventId) as SpecialWorldEvent;
			if (limitedTimeEvent == null)
				return 0;

			// remaining time = time of expiration - current time
			return limitedTimeEvent.EndTime - (int)TimeUtils.Now;
		}

		public static bool IsIconAnimatedById(int eventId)
		{
			var limitedTimeEvent = LimitedTimeEventListFactory.GetEventById(eventId) as SpecialWorldEvent;
			if (limitedTimeEvent == null)
				return false;

			return limitedTimeEvent.EventIconIsAnimated;
		}

		public static bool IsExitIconAnimatedById(int eventId)
		{
			var limitedTimeEvent = LimitedTimeEventListFactory.GetEventById(eventId) as SpecialWorldEvent;
			if (limitedTimeEvent == null)
				return false;

			return limitedTimeEvent.EventExitIconIsAnimated;
		}

		/// <summary>
		/// Returns null for an unknown id, as each icon lookup here does; the animation checks
		/// return false instead.
		/// </summary>
		public static string GetLimitedTimeEventWorldExitIconPrefabById(int eventId)
		{
			var limitedTimeEvent = LimitedTimeEventListFactory.GetEventById(eventId) as SpecialWorldEvent;
			if (limitedTimeEvent == null)
				return null;

			return limitedTimeEvent.EventExitIconPrefabNameString;
		}

		public static string GetLimitedTimeEventWorldEnterIconPrefabById(int eventId)
		{
			var limitedTimeEvent = LimitedTimeEventListFactory.GetEventById(eventId) as SpecialWorldEvent;
			if (limitedTimeEvent == null)
				return null;

			return limitedTimeEvent.EventEnterIconPrefabNameString;
		}

		public static string GetLimitedTimeEventWorldExitIconById(int eventId)
		{
			var limitedTimeEvent = LimitedTimeEventListFactory.GetEventById(eventId) as SpecialWorldEvent;
			if (limitedTimeEvent == null)
				return null;

			return limitedTimeEvent.EventExitIconImageFilenameString;
		}

		public static string GetLimitedTimeEventWorldIconById(int eventId)
		{
			var limitedTimeEvent = LimitedTimeEventListFactory.GetEventById(eventId) as SpecialWorldEvent;
			if (limitedTimeEvent == null)
				return null;

			return limitedTimeEvent.EventIconImageFilenameString;
		}

		public static bool IsInSpecialWorld()
		{
			// The application controller may not be initialized yet, so check
			// for the instance first.
			if (Singleton<ApplicationController>.IsInstantiated())
			{
				return Singleton<ApplicationController>.Instance.WorldMapController.IsInSpecialWorld();
			}

			return false;
		}

		/// <summary>
		/// Uses the event the user is eligible for, which is a different manager query from the one
		/// the dialog controllers fall back to. It returns that event task's world id, or 0 when
		/// there is no such event or task.
		/// </summary>
		public static int SpecialRegionNumber()
		{
			var iEvent = LimitedTimeEventManager.Instance.ActiveEventUserIsEligibleFor();
			var limitedTimeEvent = iEvent as SpecialWorldEvent;
			if (limitedTimeEvent != null)
			{
				SpecialWorldEventTask task = limitedTimeEvent.GetSpecialWorldEventTask();
				if (task != null)
					return task.WorldId;
			}
			return 0;
		}

		/// <summary>
		/// True only when the map controller exists, the map is active and interactable, it is not
		/// loading, and its state machine is at WorldMapStateNone. If any one of these fails, the
		/// queued event dialogs remove themselves instead of showing.
		/// </summary>
		public static bool IsPresentableStateForDialogs()
		{
			WorldMapController worldMapController = null;
			if(Singleton<ApplicationController>.IsInstantiated())
			{
				worldMapController = Singleton<ApplicationController>.Instance.WorldMapController;
			}

			// This is a rare case where worldMapController null reference was hit right on the event
			// start dialog.
			if(worldMapController == null)
			{
				return false;
			}

			var currentState = worldMapController.stateController.CurrentState;

			return (worldMapController.MapIsActive && 
				worldMapController.Interactable && 
				!worldMapController.IsLoadingMap() && 
				currentState == WorldMapState.WorldMapStateNone);
		}
	}
}
