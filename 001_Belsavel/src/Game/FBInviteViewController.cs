/*
 * Forwards Invite calls straight to the app Facebook manager's invite flow.
 */
using Belsavel.Core;
using Belsavel.UI;

namespace Belsavel.Game
{
	public class FBInviteViewController
	{
		public FBInviteViewController ()
		{
		}
		public void Invite()
		{
			AppFacebookManager.Instance.Invite();
		}
	}
}
