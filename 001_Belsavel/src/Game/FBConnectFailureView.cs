/*
 * Unity view that holds its controller from Configure and forwards a retry press to the
 * controller's Facebook login.
 */
using Belsavel.Core;
using UnityEngine;

namespace Belsavel.Game
{
	public class FBConnectFailureView : MonoBehaviour, IConfigurable<FBConnectFailureViewController>
	{
		private FBConnectFailureViewController _controller;

		public void Configure(FBConnectFailureViewController controller)
		{
			_controller = controller;
		}

		public void Retry()
		{
			_controller.ShowFBLogin();
		}
	}
}
