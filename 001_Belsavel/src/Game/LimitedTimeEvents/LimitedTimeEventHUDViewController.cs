/*
 * Relays taps and timer expiry from the HUD view to the shared LimitedTimeEventManager, and
 * answers the view's special-world query through the WorldMapController fetched once at
 * construction, so ApplicationController.Instance must already hold that controller when the view
 * builds this object.
 */
using UnityEngine;
using Belsavel.Core;
using Belsavel.UI;
using Belsavel.Game.UI;
using Belsavel.LimitedTimeEvents;

namespace Belsavel.Game.LimitedTimeEvents
{
	public class LimitedTimeEventHUDViewController
	{
		private WorldMapController _worldMapController;
		private LimitedTimeEventHUDView _lteView;
		
		private bool _isHiding;
		
		
		public LimitedTimeEventHUDViewController(LimitedTimeEventHUDView lteView)
		{
			_lteView = lteView;
			_worldMapController = ApplicationController.Instance.WorldMapController;
		}
		
		public bool IsInSpecialRegion()
		{
			return _worldMapController.IsInSpecialWorld();
		}
		
		public void EnterSpecialWorldTapped(int eventId)
		{
			LimitedTimeEventManager.Instance.HandleTimerIconViewHudIconTapped(eventId);
		}
		
		/// <summary>
		/// Forwards to the same manager handler as EnterSpecialWorldTapped, passing the same event
		/// id.
		/// </summary>
		public void LeaveSpecialWorldTapped(int eventId)
		{
			LimitedTimeEventManager.Instance.HandleTimerIconViewHudIconTapped(eventId);
		}
		
		public void HandleEventEndTimeReached()
		{
			LimitedTimeEventManager.Instance.HandleTimerIconViewEndTimeReached(_lteView.EventId);
		}
	}
}
