/*
 * Picks a friend's picture URL: profiles whose id parses as a long get a square Graph picture URL,
 * and all other profiles use their stored link.
 */
using Belsavel.Core;

namespace Belsavel.Core.GameContext
{
    public static class IFBUserProfileExtensions
    {

        public static string GetPictureLink(this Belsavel.Social.IFBUserProfile userProfile)
        {
            if (userProfile.IsInGameFriend()) {
                return global::Singleton<Belsavel.Social.FacebookHelper>.Instance.GraphProfilePictureUrlForFbuid(userProfile.Fbuid, "square");
            } else {
                return userProfile.ProfileImageLink;
            }
        }

        public static bool IsInGameFriend(this Belsavel.Social.IFBUserProfile userProfile)
        {
            long dummy;
            // The parsed value is discarded; only whether the parse succeeds matters.
            return long.TryParse(userProfile.Fbuid.Truncate(16), out dummy);
        }
    }
}
