/*
 * Settings of the Soomla Profile / Facebook stand-in: the social account this machine is signed in
 * with and what that account holds. A test or the start program sets them; the stand-in answers
 * from them. With no SignedInUser a login fails, and so does every call that needs a session.
 */
using System.Collections.Generic;

namespace Soomla.Profile
{
    public static class SignInSettings
    {
        /// <summary>
        /// The account a login signs in; null: login fails.
        /// </summary>
        public static UserProfile SignedInUser;

        /// <summary>
        /// Access token handed out at login; when null, one is made from the user's ProfileId.
        /// </summary>
        public static string AccessToken;

        /// <summary>
        /// Friends who play the game (GetContacts) and friends who can be invited
        /// (GetInvitableContacts).
        /// </summary>
        public static List<UserProfile> Friends = new List<UserProfile>();
        public static List<UserProfile> InvitableFriends = new List<UserProfile>();

        /// <summary>
        /// App requests waiting for the user, each an object with at least "id" and "from" (an id
        /// text or an object with "id"). Removing a request takes it out of this list.
        /// </summary>
        public static List<JSONObject> AppRequests = new List<JSONObject>();

        /// <summary>
        /// App requests and invites the user sent, in order: requests as objects with "id",
        /// "message", "to", "data" and "title"; invites as their app link.
        /// </summary>
        public static List<JSONObject> SentAppRequests = new List<JSONObject>();
        public static List<System.Uri> SentAppInvites = new List<System.Uri>();

        /// <summary>
        /// Data of the app link the app was opened with (GetAppLink, FetchDeferredAppLinkData);
        /// null: none.
        /// </summary>
        public static IDictionary<string, object> AppLinkData;
    }
}
