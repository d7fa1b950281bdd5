/*
 * Exposes fields of the user-info message, where each setter first writes the message and then
 * raises a change event.
 */
using UnityEngine;

using Pathfinding;

using Belsavel.Core;
using Belsavel.Core.ChangeEvents;
using Belsavel.Core.GameContext;
using Belsavel.Game.ChangeEvents;

namespace Belsavel.Game
{
	public class AppUserInfo:GameContextModel<AppUserInfoMessage, AppUserInfo>
	{
		public bool HintsEnabled
		{
			get 
			{
				return Data.PuzzleUserInfo.isHintsEnabled;
			}
			set
			{
				// The event is queued even when the new value equals the old one, and it carries
				// the stored value that was just written.
				Data.PuzzleUserInfo.isHintsEnabled = value;
				PuzzleHintsChangeEventMessage message = new PuzzleHintsChangeEventMessage();
				message.hintsEnabled = Data.PuzzleUserInfo.isHintsEnabled;
				message.QueueEvent();
			}
		}


		public int NumberOfTimesDeclinedFBConnect
		{
			get {return Data.numberOfTimesDeclinedFBConnect;}
			set
			{
				// This event carries no count, so listeners must read the property. It goes
				// through ChangeEventController rather than QueueEvent.
				Data.numberOfTimesDeclinedFBConnect = value;
				DeclinedFBConnectChangeEventMessage changeEvent = new DeclinedFBConnectChangeEventMessage();
				ChangeEventController.Instance.AddChangeEvent(changeEvent);
			}
		}
	
		public ThirdPartyUserDataMessage ThirdPartyUserData
		{
			get {return Data.thirdPartyUserData;}
		}

		public AppUserInfo()
		{
		}
	}
}
