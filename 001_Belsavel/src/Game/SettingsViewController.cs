using UnityEngine;
using Belsavel.UI;

using Belsavel.Audio;
using Belsavel.Core;
using Belsavel.Core.GameContext;
using Belsavel.Core.SocialSignOn;
using Belsavel.Core.Initialization;
using System.Collections.Generic;
using Belsavel.Game.UI;
using Belsavel.Social;

namespace Belsavel.Game
{
	public class SettingsViewController : IViewEventSubscriber, IViewDismissSubscriber {

		// Cached controller objects 
		private SettingsView _settingsView;
		
		private bool _userInitiatedSocialPlatformAuthentication = false;	
		
		public static void Present(SettingsViewController controller) 
		{
			controller.ShowView();
		}
		
		private void ShowView()
		{
			Snapshotter.MainCanvasSnapshotter.PauseAndDisplay();
			
			var views = ViewManagerRegistry.MainViewManager;
			views.Create<Dialog>("SettingsDialog", (dialog)=>
			{
				_settingsView = dialog.gameObject.GetComponent<SettingsView>();
				_settingsView.Configure(this);
				
				dialog.GetOrAddComponent<AndroidBackDefaultHideBehavior>();
				dialog.GetOrAddComponent<SnapshotRemovalBehavior>();
				dialog.SubscribeToViewEvents(this);
				dialog.Show();
				
				AddListeners();
			});
		}

		public void OnViewDismiss(GameObject view)
		{
			RemoveListeners();
			
			view.GetComponent<Dialog>().UnsubscribeToViewEvents(this);
		}
		
		private void AddListeners()
		{
			GameContextController.OnGameContextUpdated += HandleOnGameContextUpdated;
			
			FacebookManager.OnLoginSuccess += RefreshView;
            FacebookManager.OnLogoutSuccess += RefreshView;
			
			SocialPlatformUtils.OnSocialPlatformAuthenticationSuccess += HandleOnSocialPlatformAuthenticationSuccess;
			SocialPlatformUtils.OnSocialPlatformAuthenticationFailure += HandleOnSocialPlatformAuthenticationFailure;
			
			SocialPlatformUtils.OnSocialPlatformSignOutSuccess += RefreshView;
			SocialPlatformUtils.OnSocialPlatformSignOutFailure += RefreshView;
		}

		private void RemoveListeners()
		{
			GameContextController.OnGameContextUpdated -= HandleOnGameContextUpdated;

			FacebookManager.OnLoginSuccess -= RefreshView;
			FacebookManager.OnLogoutSuccess -= RefreshView;
			
			SocialPlatformUtils.OnSocialPlatformAuthenticationSuccess -= HandleOnSocialPlatformAuthenticationSuccess;
			SocialPlatformUtils.OnSocialPlatformAuthenticationFailure -= HandleOnSocialPlatformAuthenticationFailure;
			
			SocialPlatformUtils.OnSocialPlatformSignOutSuccess -= RefreshView;
			SocialPlatformUtils.OnSocialPlatformSignOutFailure -= RefreshView;
		}

		void HandleOnGameContextUpdated(Dictionary<string, object> updatedKeys)
		{
			RefreshView ();
		}

		void HandleOnSocialPlatformAuthenticationSuccess()
		{
			if(_userInitiatedSocialPlatformAuthentication) {
				SocialPlatformUtils.Instance.ShowAchievementUI();
				_userInitiatedSocialPlatformAuthentication = false;
			}

			RefreshView();
		}
		
		void HandleOnSocialPlatformAuthenticationFailure(bool userCancelled)
		{
			if(_userInitiatedSocialPlatformAuthentication && !userCancelled) {
				string msg = string.Empty;
				
				#if UNITY_ANDROID && !UNITY_EDITOR
				msg = GameContextModel<AppStringsMessage, AppStrings>.Instance.StringForKey("GOOGLE_PLAY:LOGIN_ERROR");
				#elif (UNITY_IPHONE || UNITY_WP8) && !UNITY_EDITOR
				msg = GameContextModel<AppStringsMessage, AppStrings>.Instance.StringForKey("GAME_CENTER:LOGIN_ERROR");
				#elif DEBUG_FORCE_BLOOM
				msg = @"SocialPlatformUtils error";
				#endif
				
				MessageViewController.Present(
					new MessageViewController(GameContextModel<AppStringsMessage, AppStrings>.Instance.StringForKey("DIALOG:HEADER_FAILURE"), msg, "MessageDialog", null, null, null, null, false),
					ViewPresentation.Immediate
				);
			}
			
			_userInitiatedSocialPlatformAuthentication = false;
			RefreshView();
		}
		
		#region Helper Methods
		void RefreshView()
		{
			if(_settingsView != null) 
			{
				_settingsView.Configure(this);
			}
		}
		#endregion

		#region State Queries
        public bool IsSoundEffectsOn()
        {
            return GameContextModel<IUserInfoMessage, UserInfo>.Instance.EffectsSoundEnabled;
        }

        public bool IsMusicSoundOn()
        {
            return GameContextModel<IUserInfoMessage, UserInfo>.Instance.MusicSoundEnabled;
        }

        public bool IsHintsOn()
        {
            return GameContextModel<AppUserInfoMessage, AppUserInfo>.Instance.HintsEnabled;
        }

        public bool IsNotificationsOn()
        {
            return GameContextModel<IUserInfoMessage, UserInfo>.Instance.AllLocalNotificationEnabled;
        }

        public bool IsRotationOn()
        {
			return GameContextModel<IUserInfoMessage, UserInfo>.Instance.RotationEnabled;
        }

		public bool IsRotationAvailable()
		{
			return Singleton<ApplicationController>.Instance.RotationAvailable;
		}
		#endregion

		#region Setters
        public void SetNotifications(bool newValue)
        {
            GameContextModel<IUserInfoMessage, UserInfo>.Instance.AllLocalNotificationEnabled = newValue;
        }

        public void SetSoundEffects(bool newValue)
        {
            GameContextModel<IUserInfoMessage, UserInfo>.Instance.EffectsSoundEnabled = newValue;
            AudioController.Instance.SetMasterVolumeSFX(newValue ? 1 : 0);
        }

        public void SetMusicSound(bool newValue)
        {
            GameContextModel<IUserInfoMessage, UserInfo>.Instance.MusicSoundEnabled = newValue;
            AudioController.Instance.SetMasterVolumeMusic(newValue ? 1 : 0);
        }

        public void SetHints(bool newValue)
        {
            GameContextModel<AppUserInfoMessage, AppUserInfo>.Instance.HintsEnabled = newValue;
        }

		public void SetRotation(bool newValue)
        {
			GameContextModel<IUserInfoMessage, UserInfo>.Instance.RotationEnabled = newValue;
        }
		#endregion

		#region Dialog Actions

        public void PresentFAQDialog()
        {
            FAQViewController.Present(new FAQViewController());
        }

		public void OpenSocialPlatform()
        {
			#if UNITY_ANDROID && !UNITY_EDITOR
            if(SocialPlatformUtils.Instance.Authenticated()) {
       		    SocialPlatformUtils.Instance.ShowAchievementUI();
       		} else {
       			_userInitiatedSocialPlatformAuthentication = true;
       			SocialPlatformUtils.Instance.Authenticate(false);
       		}
			#elif (UNITY_IPHONE || UNITY_WP8) && !UNITY_EDITOR
			if(SocialPlatformUtils.Instance.Authenticated()) {
				SocialPlatformUtils.Instance.ShowAchievementUI();
			} else {
				_userInitiatedSocialPlatformAuthentication = true;
				SocialPlatformUtils.Instance.Authenticate(false);
			}
			#elif DEBUG_FORCE_BLOOM
			if(SocialPlatformUtils.Instance.Authenticated()) {
				SocialPlatformUtils.Instance.ShowAchievementUI();
			} else {
				_userInitiatedSocialPlatformAuthentication = true;
				SocialPlatformUtils.Instance.Authenticate(false);
			}
			#endif
        }
        
        public void OpenSocialPlatformLogout()
        {
			#if UNITY_ANDROID && !UNITY_EDITOR
            SocialPlatformUtils.Instance.SignOut(false);
            #elif (UNITY_IPHONE || UNITY_WP8) && !UNITY_EDITOR
			SocialPlatformUtils.Instance.SignOut(false);
			#elif DEBUG_FORCE_BLOOM
			SocialPlatformUtils.Instance.SignOut(false);
			#endif
        }

        public bool IsSocialPlatformLoggedIn() 
        {
			#if UNITY_ANDROID && !UNITY_EDITOR
            return SocialPlatformUtils.Instance.Authenticated();
			#elif (UNITY_IPHONE || UNITY_WP8) && !UNITY_EDITOR
			return SocialPlatformUtils.Instance.Authenticated();
			#elif DEBUG_FORCE_BLOOM
			return SocialPlatformUtils.Instance.Authenticated();
			#else
			return true;
			#endif
        }
        
        public void FacebookLogin()
        {
			AppFacebookManager.Instance.Login(null, null);
        }

        public void FacebookLogout()
        {
			AppFacebookManager.Instance.Logout();
        }
		#endregion
	}

}
