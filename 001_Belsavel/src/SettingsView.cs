using UnityEngine;
using UnityEngine.UI;

using Belsavel.Game;
using Belsavel.UI;
using Belsavel.Core;
using Belsavel.Core.GameContext;
using Belsavel.Social;
using Belsavel.Audio;
using Belsavel.Core.Initialization;

public class SettingsView : MonoBehaviour 
{
	[SerializeField]
	private Toggle _soundsToggle;
	[SerializeField]
	private Toggle _musicToggle;
	[SerializeField]
	private Toggle _notificationsToggle;
	[SerializeField]
	private Toggle _hintsToggle;
	[SerializeField]
	private Toggle _rotationToggle;
	[SerializeField]
	private FontController _userId;
	[SerializeField]
	private Button _googlePlayButton;
	[SerializeField]
	private Button _googlePlayLogoutButton;
	[SerializeField]
	private Button _gameCenterButton;
	[SerializeField]
	private Button _fbConnectButton;
	[SerializeField]
	private Button _fbDisconnectButton;
	[SerializeField]
	private FontController _versionText;
	[SerializeField]
	private GameObject _autoRotateView;

	private Belsavel.Game.SettingsViewController _controller;

    void Awake()
    {
		_googlePlayButton.gameObject.SetActive(false);
		_googlePlayLogoutButton.gameObject.SetActive(false);
		_gameCenterButton.gameObject.SetActive(false);
		UpdateFBButtons();

		FacebookManager.OnLoginSuccess += FBLoginSuccess;
		FacebookManager.OnLogoutSuccess += FBLogoutSuccess;
    }

	void OnDestroy()
	{
		FacebookManager.OnLoginSuccess -= FBLoginSuccess;
		FacebookManager.OnLogoutSuccess -= FBLogoutSuccess;
	}

	void FBLoginSuccess()
	{
		UpdateFBButtons();
	}

	void FBLogoutSuccess()
	{
		UpdateFBButtons();
	}

	public void Configure(SettingsViewController inputController)
	{
		_controller = inputController;

		if (_controller.IsSocialPlatformLoggedIn())
		{
			_googlePlayLogoutButton.gameObject.SetActive(true);
			_googlePlayButton.gameObject.SetActive(true);
		} else
		{
			_googlePlayLogoutButton.gameObject.SetActive(false);
			_googlePlayButton.gameObject.SetActive(true);
		}

		_soundsToggle.SetIsOn (_controller.IsSoundEffectsOn());
		_musicToggle.SetIsOn (_controller.IsMusicSoundOn());
		_hintsToggle.SetIsOn (_controller.IsHintsOn());
		_notificationsToggle.SetIsOn (_controller.IsNotificationsOn());

		if (Singleton<ApplicationController>.Instance.RotationAvailable) 
		{
			_autoRotateView.SetActive(true);
			_rotationToggle.SetIsOn(_controller.IsRotationOn ());
		} 
		else 
		{
			_autoRotateView.SetActive(false);
		}

		_userId.text = "Support ID: " + GameContextModel<IUserInfoMessage, UserInfo>.Instance.MobId;
		_versionText.text = string.Format("v{0}", AppConfig.Instance.Version);
	}

	#region Actions
    public void SoundsToggled(bool enable)
    {
		_controller.SetSoundEffects(enable);
    }

    public void MusicToggled(bool enable)
    {
		_controller.SetMusicSound(enable);
    }

    public void NotificationsToggled(bool enable)
    {
		_controller.SetNotifications(enable);
    }
    
    public void HintsToggled(bool enable)
    {
        _controller.SetHints(enable);
    }

	public void RotationToggled(bool enable)
	{
		_controller.SetRotation(enable);
	}

    public void SocialPlatformButtonPressed()
    {
		_controller.OpenSocialPlatform();
    }
    public void SocialPlatformLogoutButtonPressed()
    {
		var logoutButtonTitle = GameContextModel<AppStringsMessage, AppStrings>.Instance.StringForKey("GOOGLE_PLAY_LOGOUT_DIALOG:BUTTON_TEXT");
		var logoutMessageView = new MessageViewController(GameContextModel<AppStringsMessage, AppStrings>.Instance.StringForKey("GOOGLE_PLAY_LOGOUT_DIALOG:HEADER_TEXT"),
			GameContextModel<AppStringsMessage, AppStrings>.Instance.StringForKey("GOOGLE_PLAY_LOGOUT_DIALOG:BODY_TEXT"), "MessageDialog", logoutButtonTitle, null, () => {
				_controller.OpenSocialPlatformLogout();
				_googlePlayLogoutButton.gameObject.SetActive(false);
			}, null, true);
		MessageViewController.Present(logoutMessageView);
    }

    public void HelpFaqPressed()
    {
		_controller.PresentFAQDialog();
    }

	private void UpdateFBButtons()
	{
		#if !DEBUG_TOUR_OF_FEATURES
		if (FacebookManager.Instance.IsConnected())
		{
			_fbConnectButton.gameObject.SetActive(false);
			_fbDisconnectButton.gameObject.SetActive(true);
		}
		else
		{
			_fbConnectButton.gameObject.SetActive(true);
			_fbDisconnectButton.gameObject.SetActive(false);
		}
		#endif
	}

	public void FacebookConnectButtonPressed()
	{
		_controller.FacebookLogin();
	}

	public void FacebookDisconnectButtonPressed()
	{
		_controller.FacebookLogout();
	}
	#endregion
}
