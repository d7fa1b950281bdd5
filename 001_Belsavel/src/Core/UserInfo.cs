/*
 * Exposes the player's record held in Data.UserInfo through typed properties and reports changes
 * through the static OnUserInfoChanged event. Setters for level, experience, cash, energy and
 * notifications write the value and then raise the event with a matching key. The sound setters
 * queue a settings change message instead, and a few setters do neither. Display values pass the
 * real value through a static hook list and clamp the result. Rotation is kept in PlayerPrefs
 * rather than in Data, and the Default key is raised whenever the game context reports the
 * UserInfo key updated.
 */
using System;
using System.Collections.Generic;
using Belsavel.Core.GameContext;
using Belsavel.Core.ChangeEvents;
using UnityEngine;

namespace Belsavel.Core
{

    public class UserInfo : GameContextModel<IUserInfoMessage,UserInfo>
	{
        public UserInfo()
        {
        }
        #region events

        /// <summary>
        /// These are static, so hooks added here affect every instance. The Display properties
        /// clamp whatever the hooks return into the range 0 to the real value.
        /// </summary>
        public static HookList<UserInfo, int> displayCashHooks = new NullHookList<UserInfo, int>();
        public static HookList<UserInfo, int> displayFavorHooks = new NullHookList<UserInfo, int>();
        public static HookList<UserInfo, long> displayExpHooks = new NullHookList<UserInfo, long>();

        public delegate void UserInfoChanged (UserInfoKeyType keyType);
		/// <summary>
		/// Starts with an empty handler, so the invocation list never empties through unsubscribing
		/// and the setters can raise it without a null check.
		/// </summary>
		public static event UserInfoChanged OnUserInfoChanged = (UserInfoKeyType keyType) => {};

        public enum UserInfoKeyType
        {
            Default,
            Level,
            Experience,
            Cash,
            FavorAmount,
            Notifications,
            Energy,
        };

        #endregion

        #region MonoBehaviour 

        void Awake()
        {
            // Subscribed in Awake and removed in OnDestroy, so the Default notification follows
            // this component's lifetime.
            GameContextController.OnGameContextUpdated += HandleOnGameContextUpdated;
        }

        protected override void OnDestroy()
        {
            GameContextController.OnGameContextUpdated -= HandleOnGameContextUpdated;
        }

        #endregion

        #region Accessors

        public bool WasBootstrapped
		{
			get
			{
				// True only when data is present and the id is zero or negative. With no data it
				// returns false rather than reading Data.
				return IsAvailable() && Data.UserInfo.id <= 0;
			}
		}

		public int Id
		{
			get
			{
				// This and the other plain getters read Data.UserInfo directly, without the
				// IsAvailable check that WasBootstrapped makes.
				return Data.UserInfo.id;
			}
		}

		public string MobId
		{
			get
			{
				return Data.UserInfo.mobId;
			}
		}

        public int Level
        {
            get
            {
                return Data.UserInfo.level;
            }
            set
            {
                Data.UserInfo.level = value;
                // Raised after the stored value changes, so a handler that reads Level sees the
                // new value.
                UserInfo.OnUserInfoChanged(UserInfoKeyType.Level);
            }
        }

        public long Experience
        {
            get
            {
                return Data.UserInfo.experience;
            }
            set
            {
                Data.UserInfo.experience = value;
                UserInfo.OnUserInfoChanged(UserInfoKeyType.Experience);
            }
        }

        public long DisplayExperience
        {
            get
            {
                long val = displayExpHooks.Apply(this, Experience);
                // Clamped into the range 0 to the real experience. With Experience 500, a hook
                // result of 700 shows 500, -20 shows 0, and 300 shows 300.
                return Math.Max(Math.Min(val, Experience), 0);
            }
        }

        public int Cash
		{
			get
			{
				return Data.UserInfo.cash;
			}
			set
			{
				Data.UserInfo.cash = value;
                UserInfo.OnUserInfoChanged(UserInfoKeyType.Cash);
            }
		}
        
        public int Energy
        {
            get
            {
                return Data.UserInfo.energy;
            }
            set
            {
                Data.UserInfo.energy = value;
                UserInfo.OnUserInfoChanged(UserInfoKeyType.Energy);
            }
        }

        public int DisplayCash
        {
            get
            {
                int realCash = displayCashHooks.Apply(this, Cash);
                // Same clamp as DisplayExperience. With Cash 100, a hook result of 140 shows 100
                // and -5 shows 0.
                return Math.Max(Math.Min(realCash, Cash), 0);
            }
        }

        public int FavorAmount
        {
            get
            {
                return Data.UserInfo.favorAmount;
            }
            set
            {
                Data.UserInfo.favorAmount = value;
                UserInfo.OnUserInfoChanged(UserInfoKeyType.FavorAmount);
            }
        }

        public int DisplayFavorAmount
        {
            get
            {
                int realFavor = displayFavorHooks.Apply(this, FavorAmount);
                return Math.Max(Math.Min(realFavor, FavorAmount),0);
            }
        }
        
        public bool EffectsSoundEnabled
        {
            get
            {
                return Data.UserInfo.settings.soundSettings.isEffectsSoundEnabled;
            }
            set
            {
                // Writes the setting and queues a message carrying the whole sound settings
                // object, but does not raise OnUserInfoChanged.
                Data.UserInfo.settings.soundSettings.isEffectsSoundEnabled = value;
                
                // send a message to the server to update the user's settings.
                var soundSettings = new SoundSettingsChangeEventMessage(Data.UserInfo.settings.soundSettings);
                soundSettings.QueueEvent();
            }
        }

        public bool MusicSoundEnabled
        {
            get
            {
                return Data.UserInfo.settings.soundSettings.isMusicSoundEnabled;
            }
            set
            {
                Data.UserInfo.settings.soundSettings.isMusicSoundEnabled = value;
                
                // send a message to the server to update the user's settings.
                var soundSettings = new SoundSettingsChangeEventMessage(Data.UserInfo.settings.soundSettings);
                soundSettings.QueueEvent();
            }
        }

        public bool AllLocalNotificationEnabled
        {
            get 
            {
                // Missing notification settings count as disabled.
                if(Data.UserInfo.settings.notificationSettings == null)
                {
                    return false;
                }
                else
                {
                    return Data.UserInfo.settings.notificationSettings.isAllLocalNotificationEnabled;
                }
            }
            set
            {
                if (Data.UserInfo.settings.notificationSettings == null)
                {
                    // Created on first write, so the flag has somewhere to live and the queued
                    // message has a settings object to carry.
                    Data.UserInfo.settings.notificationSettings = new NotificationSettingsMessage();
                }
                Data.UserInfo.settings.notificationSettings.isAllLocalNotificationEnabled = value;
                
                // send a message to the server to update the user's settings.
                var notificationSettings = new NotificationSettingsChangeEventMessage(Data.UserInfo.settings.notificationSettings);
                notificationSettings.QueueEvent();

                if (UserInfo.OnUserInfoChanged != null)
                {
                    UserInfo.OnUserInfoChanged(UserInfoKeyType.Notifications);
                }
            }
        }

        public bool RotationEnabled
        {
            get
            {
                // Read from PlayerPrefs, not Data, so the value is stored locally and is false
                // until it has been set once.
                return (PlayerPrefs.HasKey(SettingsController.kRotationPreferenceKey))
                    ? PlayerPrefsX.GetBool(SettingsController.kRotationPreferenceKey)
                        : false;
            }
            set
            {
                // Snapshots the current orientation and the three autorotate flags only the first
                // time, stored as 0/1 ints in the order orientation, portrait, landscape left,
                // landscape right. Turning rotation off later restores the screen setup from
                // before rotation was first changed.
                if (!PlayerPrefs.HasKey("DefaultOrientations"))
                {
                    PlayerPrefsX.SetIntArray("DefaultOrientations",
                        new int[] {
                        (int)Screen.orientation,
                        Convert.ToInt32(Screen.autorotateToPortrait),
                        Convert.ToInt32(Screen.autorotateToLandscapeLeft),
                        Convert.ToInt32(Screen.autorotateToLandscapeRight)
                    });
                }

                int[] origOrientations = PlayerPrefsX.GetIntArray("DefaultOrientations");

                if (value)
                {
                    Screen.orientation = ScreenOrientation.AutoRotation; // AutoRotation
                    Screen.autorotateToPortrait = true;
                    Screen.autorotateToLandscapeLeft = true;
                    Screen.autorotateToLandscapeRight = true;
                }
                else
                {
                    // Restores each snapshot entry in the same order it was written.
                    Screen.orientation = (ScreenOrientation)origOrientations[0];
                    Screen.autorotateToPortrait = Convert.ToBoolean(origOrientations[1]);
                    Screen.autorotateToLandscapeLeft = Convert.ToBoolean(origOrientations[2]);
                    Screen.autorotateToLandscapeRight = Convert.ToBoolean(origOrientations[3]);
                }

                // Saved after Screen is updated, so the stored flag matches the state just
                // applied.
                PlayerPrefsX.SetBool(SettingsController.kRotationPreferenceKey, value);
               
                //Unity runtime setting doesn't support setting this to true. It will cause the app to crash upon rotating the device to this orientation.
                Screen.autorotateToPortraitUpsideDown = false; 
            }
        }

        public int Happiness
        {
            get
            {
                return Data.UserInfo.happiness;
            }
        }
        
        public List<string> UnlockedItemIds
        {
            get
            {
                return Data.UserInfo.unlockedItemIds;
            }
        }

        public void UnlockItem(string key)
        {
            // Checks first, so an id appears in the list at most once through this method.
            if (!HasUnlockedItem(key))
            {
                Data.UserInfo.unlockedItemIds.Add(key);
            }
        }

        public bool HasUnlockedItem(string key)
        {
            return Data.UserInfo.unlockedItemIds.Contains(key);
        }

        public string Name
        {
            get
            {
                return Data.UserInfo.name;
            }
        }

        public long CashLastCheckpoint
        {
            get
            {
                return Data.UserInfo.cashLastCheckpoint;
            }
            set
            {
                // Unlike Cash, this setter raises no change event, and the FacebookId setter
                // behaves the same.
                Data.UserInfo.cashLastCheckpoint = value;
            }
        }

        public bool IsTestingUser
        {
            get
            {
                return Data.UserInfo.isTestingUser;
            }
        }

        public string FacebookId
        {
            get
            {
                return Data.UserInfo.facebookId;
            }
            set
            {
                Data.UserInfo.facebookId = value;
            }
        }

        public bool ReceivedFbInitialLoginBonus
        {
            get
            {
                return Data.UserInfo.receivedFbInitialLoginBonus;
            }
        }

        public bool LoggedInToFbAtLeastOnce
        {
            get
            {
                return Data.UserInfo.loggedInToFbAtLeastOnce;
            }
        }

        public bool IsPayer
        {
            get
            {
                return Data.UserInfo.isPayer;
            }
        }

        public int Source
        {
            get
            {
                return Data.UserInfo.source;
            }
        }

        public static bool IsAvailable ()
		{
			// Calls IsInstantiated before touching Instance, so callers can test availability
			// before any data exists.
			return UserInfo.IsInstantiated () && UserInfo.Instance.HasData ();
		}

		public override bool HasData ()
		{
			// Requires both the Data object and its UserInfo member.
			return Data != null && Data.UserInfo != null;
		}

		#endregion
		#region event handlers

        private void HandleOnGameContextUpdated (Dictionary<string,object> updatedKeys)
		{
			// Any context update touching the UserInfo key raises the Default key, telling
			// listeners to refresh everything rather than a single value.
			if (updatedKeys.ContainsKey ("UserInfo"))
				UserInfo.OnUserInfoChanged (UserInfoKeyType.Default);
		}

		#endregion
	}
}
