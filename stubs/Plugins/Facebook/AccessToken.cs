/*
 * Stand-in for the Facebook SDK's AccessToken (Facebook.Unity): the token of the current session.
 * The Soomla Profile stand-in sets it at login, restores the one kept on the device at its start
 * and clears it at logout.
 */
namespace Facebook.Unity
{
    public class AccessToken
    {
        internal AccessToken(string tokenString, string userId)
        {
            TokenString = tokenString;
            UserId = userId;
        }

        public static AccessToken CurrentAccessToken { get; internal set; }

        public string TokenString { get; private set; }

        public string UserId { get; private set; }
    }
}
