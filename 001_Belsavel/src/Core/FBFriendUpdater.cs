/*
 * Keeps the server's list of Facebook friends who play the game up to date. It asks FacebookHelper
 * for those friends in two cases: after a server-side Facebook login, or when the Soomla profile
 * initializes while Facebook is connected. It turns them into a JSON object keyed by Facebook id,
 * URL-escapes it, and sends it as a FacebookUpdateGameFriendsMessage through StormAPI, with itself
 * as the observer. Results are reported through three static events: failure to fetch friends,
 * server success and server failure.
 */
using System.Collections.Generic;
using System.Text;
using Soomla.Profile;
using Belsavel.Core.API;
using Belsavel.Social;
using UnityEngine;

namespace Belsavel.Core
{
    public class FBFriendUpdater : MonoBehaviour, IAPIRequestObserver
    {
        public delegate void FBFriendsUpdatedEventCallback();
        public delegate void FBFriendsUpdatedFailedCallback(ErrorMessage message);
        public delegate void FBGetFriendsFailedCallback(string message);

        /// <summary>
        /// Empty default delegates let these events be raised with no subscribers.
        /// </summary>
        public static event FBGetFriendsFailedCallback OnFBGetFriendsFailed = delegate { };
        public static event FBFriendsUpdatedEventCallback OnServerFBFriendsUpdatedSuccess = delegate { };
        public static event FBFriendsUpdatedFailedCallback OnServerFBFriendsUpdatedFailed = delegate { };

        private FBUserProfile _fbProfile;

        void Awake()
        {
            FBLoginLinker.OnServerFBLoginSuccess += HandleOnServerFBLoginSuccess;
            ProfileEvents.OnSoomlaProfileInitialized += CheckIfConnected;
        }

        void OnDestroy()
        {
            FBLoginLinker.OnServerFBLoginSuccess -= HandleOnServerFBLoginSuccess;
            ProfileEvents.OnSoomlaProfileInitialized -= CheckIfConnected;
        }

        void CheckIfConnected()
        {
            // At profile start-up only a connected session fetches friends; otherwise the update
            // waits for FBLoginLinker's success event.
            if (FacebookManager.Instance.IsConnected())
            {
                FacebookHelper.Instance.GetFriendsPlayingGame(DidGetFriendsPlayingGameSuccess, DidGetFriendsPlayingGameFailure);
            }
        }

        public void HandleOnServerFBLoginSuccess()
        {
            FacebookHelper.Instance.GetFriendsPlayingGame(DidGetFriendsPlayingGameSuccess, DidGetFriendsPlayingGameFailure);
        }

        void DidGetFriendsPlayingGameSuccess(List<FBUserProfile> fbFriends)
        {
            string serializedFriends = SerializeFbFriendsIntoJSON(fbFriends);
            SendFBFriendListToServer(serializedFriends);
        }

        void DidGetFriendsPlayingGameFailure(string message)
        {
            OnFBGetFriendsFailed(message);
        }

        string SerializeFbFriendsIntoJSON(List<FBUserProfile> fbFriends)
        {
            // The object is built by hand: friends with ids 11 and 22 named Ann and Bo give
            // {"11":{"displayName": "Ann"},"22":{"displayName": "Bo"}}, and an empty list gives
            // {}.
            string json = "{";
            int count = 0;

            foreach (FBUserProfile friend in fbFriends)
            {
                json += "\"" + friend.Fbuid + "\":{\"displayName\": \"" + EscapeJsonString(friend.Username) + "\"}";

                count++;
                // A comma follows every entry except the last, so no trailing comma reaches the
                // server.
                if (count < fbFriends.Count)
                    json += ",";
            }

            json += "}";

            return json;
        }

        private static string EscapeJsonString(string value)
        {
            // A null name becomes an empty display name instead of failing.
            if (value == null)
                return "";

            StringBuilder sb = new StringBuilder(value.Length);
            foreach (char c in value)
            {
                switch (c)
                {
                    case '"': sb.Append("\\\""); break;
                    case '\\': sb.Append("\\\\"); break;
                    case '\n': sb.Append("\\n"); break;
                    case '\r': sb.Append("\\r"); break;
                    case '\t': sb.Append("\\t"); break;
                    case '\b': sb.Append("\\b"); break;
                    case '\f': sb.Append("\\f"); break;
                    default:
                        if (c < ' ')
                            sb.Append("\\u").Append(((int)c).ToString("x4"));
                        else
                            sb.Append(c);
                        break;
                }
            }
            return sb.ToString();
        }

        void SendFBFriendListToServer(string json)
        {
            string escapedJson = WWW.EscapeURL(json);
            FacebookUpdateGameFriendsMessage message = new FacebookUpdateGameFriendsMessage(escapedJson);
            StormAPI.Instance.PerformRequest(message, this);
        }

        #region IAPIRequestObserver implementation

        /// <summary>
        /// Any successful response counts as an update; its content is not read.
        /// </summary>
        public void OnAPIRequestSuccess(IAPIRequest request, ResponseMessage response)
        {
            OnServerFBFriendsUpdatedSuccess();
        }

        public void OnAPIRequestError(IAPIRequest request, ResponseMessage response)
        {
            OnServerFBFriendsUpdatedFailed(response.ErrorMessage);
        }

        #endregion
    }
}
