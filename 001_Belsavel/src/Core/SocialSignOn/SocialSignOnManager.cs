/*
 * Stores the player's network-name-to-id map and the disabled ids in PlayerPrefs, each as Base64
 * of a serialized dictionary message. Initialize loads both maps and subscribes to login success,
 * which replaces the ids with those the server returns. A sign-in sends a login carrying the
 * current ids plus the new one. The local map changes only after the server answers. A
 * conflicting-profile answer is settled through the view controller: switching to the other
 * account sends a social login, and keeping this account disables the id. Results come back
 * through RequestObserver, which turns the API observer calls into one success/failure callback.
 */
using System;
using System.Collections.Generic;
using Belsavel.Core.API;
using Belsavel.Core.Protobuf;
using UnityEngine;

namespace Belsavel.Core.SocialSignOn
{
    /// <summary>
    /// Keeps the social network ids (network name -> id) the player is signed in with, sends them
    /// with every login, and signs in to and out of networks on the game server. A network the
    /// player signed out of stays disabled for that id until the network's credentials are cleared.
    /// When the server answers a sign-in with the profile of another account that owns the id, the
    /// player picks the profile to keep; picking the other one logs in to it.
    /// </summary>
    public class SocialSignOnManager : Singleton<SocialSignOnManager>
    {
        public delegate void SelectUserProfileCallback(ISocialUserProfile selectedSocialUserProfile);
        public delegate void SocialSignOnResultCallback(bool success, ResponseMessage response);

        public static event Action OnDidChangeUserFromSocialSignIn = delegate {};

        private const string kSocialIdsKey = "SocialSignOn.socialIds";
        private const string kDisabledIdsKey = "SocialSignOn.disabledIds";

        private Dictionary<string, string> _socialIds = new Dictionary<string, string>();
        private Dictionary<string, string> _disabledIds = new Dictionary<string, string>();
        private IConflictingSocialUserViewController _conflictingSocialUserViewController;

        public void Initialize()
        {
            // Replaces the in-memory maps with the stored ones; call before the maps are used, or
            // they stay empty.
            _socialIds = Load(kSocialIdsKey);
            _disabledIds = Load(kDisabledIdsKey);
            // Removing before adding keeps a single subscription when Initialize runs more than
            // once.
            LoginController.OnLoginSuccess -= HandleOnLoginSuccess;
            LoginController.OnLoginSuccess += HandleOnLoginSuccess;
        }

        protected override void OnDestroy()
        {
            LoginController.OnLoginSuccess -= HandleOnLoginSuccess;
            base.OnDestroy();
        }

        public void SetConflictingSocialUserViewController(IConflictingSocialUserViewController controller)
        {
            _conflictingSocialUserViewController = controller;
        }

        public string GetSocialId(string networkName)
        {
            string socialId;
            return _socialIds.TryGetValue(networkName, out socialId) ? socialId : null;
        }

        public List<string> GetListOfSignedInNetworks()
        {
            return new List<string>(_socialIds.Keys);
        }

        public bool DoSignedInSocialIdsContainNetwork(string networkName)
        {
            // A stored empty id counts as not signed in.
            return !string.IsNullOrEmpty(GetSocialId(networkName));
        }

        public bool IsSocialSignOnDisabled(string networkName, string networkId)
        {
            string disabledId;
            // Disabled only for the same id: after a sign-out from id A, signing in with id B on
            // that network is not disabled.
            return _disabledIds.TryGetValue(networkName, out disabledId) && disabledId == networkId;
        }

        public void EnableSocialSignOn(string networkName)
        {
            // Saved at once, so the change lasts past a restart.
            _disabledIds.Remove(networkName);
            Save(kDisabledIdsKey, _disabledIds);
        }

        public void SetSocialSignOnFieldsForLogin(LoginMessage message)
        {
            message.socialIds = ToMessage(_socialIds);
        }

        public void SignInToNetwork(string networkName, string networkId, SocialSignOnResultCallback callback, SocialNetworkSignInParametersMessage signinParameters = null)
        {
            SocialSignInMessage message = new SocialSignInMessage();
            message.loginMessage = new LoginMessage().Initialize();
            // Works on a copy, so _socialIds stays unchanged if the request fails or a conflict is
            // settled the other way.
            Dictionary<string, string> socialIds = new Dictionary<string, string>(_socialIds);
            socialIds[networkName] = networkId;
            message.loginMessage.socialIds = ToMessage(socialIds);
            message.loginMessage.signinParameters = signinParameters;

            StormAPI.Instance.PerformRequest(message, new RequestObserver((success, response) =>
            {
                if (!success)
                {
                    callback(false, response);
                    return;
                }

                SocialUserProfileResponseMessage profileResponse = response.GetSocialUserProfileResponseMessage();
                if (profileResponse != null)
                {
                    // A profile answer means another account owns this id; the conflict handling
                    // calls the callback.
                    ResolveConflict(socialIds, profileResponse, networkName, networkId, callback, response);
                    return;
                }

                // A login response inside the return message means the server switched this device
                // to another user.
                bool userChanged = response.callResult.returnMessage != null && response.callResult.returnMessage.GetContainedMessage() is LoginResponseMessage;
                // The server's list wins when it has entries; otherwise the ids sent are kept. For
                // example, sending {facebook: 42} with an empty list back stores {facebook: 42}.
                Dictionary<string, string> signedInIds = response.GetSocialIdsWithSocialAccountFromSocialSignInResponse();
                SetSocialIds(signedInIds.Count > 0 ? signedInIds : socialIds);
                if (userChanged)
                {
                    OnDidChangeUserFromSocialSignIn();
                }
                callback(true, response);
            }));
        }

        public void SignOutOfNetwork(string networkName, SocialSignOnResultCallback callback)
        {
            string networkId = GetSocialId(networkName);
            SocialSignOutMessage message = new SocialSignOutMessage();
            // A network with no stored id is still sent, with an empty string as its id.
            message.socialIds = ToMessage(new Dictionary<string, string> { { networkName, networkId ?? string.Empty } });

            StormAPI.Instance.PerformRequest(message, new RequestObserver((success, response) =>
            {
                if (success)
                {
                    Dictionary<string, string> socialIds = new Dictionary<string, string>(_socialIds);
                    socialIds.Remove(networkName);
                    SetSocialIds(socialIds);
                    // Only a known id is recorded as disabled, since IsSocialSignOnDisabled
                    // compares against it.
                    if (networkId != null)
                    {
                        _disabledIds[networkName] = networkId;
                        Save(kDisabledIdsKey, _disabledIds);
                    }
                    if (response.UserReloadedFromSocialSignOutResponseMessage())
                    {
                        OnDidChangeUserFromSocialSignIn();
                    }
                }
                // Called on failure as well, after the local state changes on success.
                callback(success, response);
            }));
        }

        private void ResolveConflict(Dictionary<string, string> socialIds, SocialUserProfileResponseMessage profileResponse, string networkName, string networkId, SocialSignOnResultCallback callback, ResponseMessage signInResponse)
        {
            ISocialUserProfileFactory factory = SocialUserProfileFactory.GetSocialUserProfileFactory();
            ProtobufMessage cloudProfileMessage = profileResponse.GetSocialUserProfileProtobufMessage();
            // Without a view, a factory or the other profile, or when the server asks for
            // auto-select, it goes straight to the other account.
            if (profileResponse.autoSelect || factory == null || _conflictingSocialUserViewController == null || cloudProfileMessage == null)
            {
                LoginToSocialAccount(socialIds, callback);
                return;
            }

            // The current profile comes first and the other account's profile second.
            List<ISocialUserProfile> profiles = new List<ISocialUserProfile>
            {
                factory.GetCurrentProfile(),
                factory.GetSocialUserProfileFromMessage(cloudProfileMessage)
            };
            _conflictingSocialUserViewController.ShowView(profiles, selected =>
            {
                // A null selection is treated as keeping the current account.
                if (selected != null && !selected.IsCurrentProfile)
                {
                    LoginToSocialAccount(socialIds, callback);
                    return;
                }
                // The player keeps this device's account; the id stays with the other account.
                _disabledIds[networkName] = networkId;
                Save(kDisabledIdsKey, _disabledIds);
                // Reports failure with the original sign-in response after the id is disabled.
                callback(false, signInResponse);
            });
        }

        private void LoginToSocialAccount(Dictionary<string, string> socialIds, SocialSignOnResultCallback callback)
        {
            SocialLoginMessage message = new SocialLoginMessage();
            // Builds the request by hand, unlike the other messages here, which use the message's
            // own defaults.
            message.RequestMessage = new RequestMessage("socialLogin");
            message.RequestMessage.ct = "b";
            message.loginMessage = new LoginMessage().Initialize();
            message.loginMessage.socialIds = ToMessage(socialIds);

            StormAPI.Instance.PerformRequest(message, new RequestObserver((success, response) =>
            {
                if (success)
                {
                    // Uses the same rule as sign-in: the server's ids if it sends any, otherwise
                    // those sent.
                    Dictionary<string, string> signedInIds = response.GetSocialIdsWithSocialAccountFromLoginResponseMessage();
                    SetSocialIds(signedInIds.Count > 0 ? signedInIds : socialIds);
                    // Raised on every successful social login, since it loads the other account.
                    OnDidChangeUserFromSocialSignIn();
                }
                callback(success, response);
            }));
        }

        private void HandleOnLoginSuccess(IAPIRequest request, ResponseMessage response)
        {
            // A login response without a return message leaves the stored ids unchanged.
            if (response.callResult.returnMessage != null)
            {
                SetSocialIds(response.GetSocialIdsWithSocialAccountFromLoginResponseMessage());
            }
        }

        private void SetSocialIds(Dictionary<string, string> socialIds)
        {
            // Copies the input, so later changes to the caller's dictionary do not reach the
            // stored map.
            _socialIds = new Dictionary<string, string>(socialIds);
            Save(kSocialIdsKey, _socialIds);
        }

        private static StringToStringDictionaryMessage ToMessage(Dictionary<string, string> ids)
        {
            StringToStringDictionaryMessage message = new StringToStringDictionaryMessage();
            foreach (KeyValuePair<string, string> pair in ids)
            {
                // Keys are already unique, so each pair is written once.
                message.data[pair.Key] = pair.Value;
            }
            return message;
        }

        private static Dictionary<string, string> Load(string key)
        {
            // A missing key and an empty string both mean no stored ids.
            string stored = PlayerPrefs.GetString(key, string.Empty);
            if (string.IsNullOrEmpty(stored))
            {
                return new Dictionary<string, string>();
            }
            StringToStringDictionaryMessage message = ProtobufMessage.Deserialize<StringToStringDictionaryMessage>(Convert.FromBase64String(stored));
            // A null message or null data gives an empty map instead of null.
            return message != null && message.data != null ? new Dictionary<string, string>(message.data) : new Dictionary<string, string>();
        }

        private static void Save(string key, Dictionary<string, string> ids)
        {
            PlayerPrefs.SetString(key, Convert.ToBase64String(ToMessage(ids).Serialize()));
            // Writes the prefs to storage at once instead of waiting for the application to quit.
            PlayerPrefs.Save();
        }

        /// <summary>
        /// Adapts the API's two observer methods to one callback with a success flag.
        /// </summary>
        private class RequestObserver : IAPIRequestObserver
        {
            private readonly SocialSignOnResultCallback _callback;

            public RequestObserver(SocialSignOnResultCallback callback)
            {
                _callback = callback;
            }

            public void OnAPIRequestSuccess(IAPIRequest request, ResponseMessage response)
            {
                _callback(true, response);
            }

            public void OnAPIRequestError(IAPIRequest request, ResponseMessage response)
            {
                _callback(false, response);
            }
        }
    }
}
