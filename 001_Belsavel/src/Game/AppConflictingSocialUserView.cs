/*
 * Shows the two conflicting accounts, one on the device and one in the cloud, each with an icon, a
 * name, a level, a favor count and a toggle. Configure must run first, because it stores the
 * controller and fills both rows from its two profiles. When confirm is pressed, the state of the
 * device toggle picks which confirm method the controller gets.
 */
using UnityEngine;
using Belsavel.Game;
using Belsavel.Core;
using Belsavel.Core.SocialSignOn;
using Image = UnityEngine.UI.Image;
using Toggle = UnityEngine.UI.Toggle;
using FontController = Belsavel.UI.FontController;

namespace Belsavel.Game
{
	public class AppConflictingSocialUserView : MonoBehaviour, IConfigurable<AppConflictingSocialUserViewController>
	{
		[SerializeField] AccountItemView _onDeviceAccountItemView;
		[SerializeField] AccountItemView _inCloudAccountItemView;

		AppConflictingSocialUserViewController _controller;

		public void Configure (AppConflictingSocialUserViewController controller)
		{
			_controller = controller;

			_onDeviceAccountItemView.SetupView (_controller.DeviceSocialUserProfile);
			_inCloudAccountItemView.SetupView (_controller.CloudSocialUserProfile);
		}

		public void OnConfirmSelectionPressed ()
		{
			// Only the device toggle is read. Any state where it is off, including both toggles
			// off, counts as choosing the cloud account.
			if (_onDeviceAccountItemView.toggle.isOn) {
				_controller.ConfirmSelectOnDevice ();
			} else {
				_controller.ConfirmSelectInCloud ();
			}
		}

		public void OnInfoPressed ()
		{
			_controller.OpenInfoDialog ();
		}

		/// <summary>
		/// One row of the dialog, serialized so its fields can be wired in the inspector.
		/// </summary>
		[System.Serializable]
		private struct AccountItemView
		{
			public Image userIcon;
			public FontController nameLabel;
			public FontController levelLabel;
			public FontController favorLabel;
			public Toggle toggle;

			public void SetupView (ISocialUserProfile dataSource)
			{
				// The cast requires an AppSocialUserProfile. Any other ISocialUserProfile
				// implementation throws InvalidCastException here.
				var socialUserProfile = (AppSocialUserProfile)dataSource;
				userIcon.AsyncLoadSprite (socialUserProfile.AvatarImageName);
				nameLabel.text = socialUserProfile.Name;
				// The level is passed as a format argument to the localized string rather than
				// being concatenated.
				levelLabel.text = AppStrings.Instance.StringForKey ("SOCIAL_SIGN_ON:LEVEL_NUMBER", socialUserProfile.Level);
				favorLabel.text = socialUserProfile.FavorAmount.ToString ();
			}
		}
	}
}
