/*
 * Forwards the invite button tap to the controller given in Configure. A tap before Configure
 * throws, because _controller is still null.
 */
using Belsavel.Core;
using Belsavel.UI;
using UnityEngine;

namespace Belsavel.Game
{
	public class InviteIntroDialogView : MonoBehaviour, IConfigurable<InviteIntroDialogController>
	{
		InviteIntroDialogController _controller;

		public void Configure (InviteIntroDialogController controller)
		{
			_controller = controller;
		}

		public void OnInviteButtonTapped ()
		{
			_controller.InviteFriends ();
		}
	}
}
