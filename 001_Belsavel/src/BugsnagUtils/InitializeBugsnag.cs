/*
 * Sets Bugsnag's endpoint and release stage on Start. Whenever the game context reports updated
 * keys, it copies the player's id and level into the "user" tab and turns this object on or off
 * from the shared DisableBugsnag setting.
 */
using System.Collections.Generic;
using Belsavel.Core.GameContext;
using UnityEngine;

namespace BugsnagUtils
{
	class InitializeBugsnag : MonoBehaviour
	{
		void Awake()
		{
			GameContextController.OnGameContextUpdated += HandleOnGameContextUpdated;
		}

		void Start ()
		{
			InitializeDefaultSettings ();
		}

		void OnDestroy()
		{
			GameContextController.OnGameContextUpdated -= HandleOnGameContextUpdated;
		}

		void InitializeDefaultSettings ()
		{
			Bugsnag.NotifyUrl = "http://bugsnag.reports.example:49000";
			Bugsnag.ReleaseStage = Belsavel.Core.Initialization.AppConfig.Instance.Environment.ToString ();
		}

		void HandleOnGameContextUpdated(Dictionary<string, object> updatedKeys)
		{
			// Updates that arrive before Bugsnag is initialized are dropped, not replayed later.
			if (!Bugsnag.isInitialized) return;

			if(updatedKeys.ContainsKey("UserInfo") && Belsavel.Core.UserInfo.IsAvailable())
			{
				Bugsnag.AddToTab ("user", "id", Belsavel.Core.UserInfo.Instance.Id.ToString ());
				Bugsnag.AddToTab ("user", "userId", Belsavel.Core.UserInfo.Instance.Id.ToString ());
				Bugsnag.AddToTab ("user", "level", Belsavel.Core.UserInfo.Instance.Level.ToString ());
			}

			if (updatedKeys.ContainsKey("AppConstants") && Belsavel.Core.AppConstants.SharedConstants.IsAvailable ())
			{
				bool enabled = !Belsavel.Core.AppConstants.SharedConstants.Instance.DisableBugsnag;
				if (gameObject.activeSelf != enabled)
				{
					// Deactivating does not run OnDestroy, so the handler stays subscribed and a
					// later update can turn the object back on.
					gameObject.SetActive (enabled);
				}
			}
		}
	}
}
