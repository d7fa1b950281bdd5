/*
 * Stand-in for Soomla Profile's data types: the social provider, a user's profile (with the
 * TokenForBusiness and OriginalJSON fields the game's fork adds), the empty profile used when no one
 * is signed in, and a page of contacts.
 */
using System.Collections.Generic;

namespace Soomla.Profile
{
    public enum Provider
    {
        FACEBOOK
    }

    public class UserProfile
    {
        public Provider Provider { get; set; }
        public string ProfileId { get; set; }
        public string TokenForBusiness { get; set; }
        public string Username { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string AvatarLink { get; set; }
        public string Gender { get; set; }

        /// <summary>
        /// The profile as JSON, the form the provider hands it over in.
        /// </summary>
        public string OriginalJSON
        {
            get { return toJSONObject().ToString(); }
        }

        public JSONObject toJSONObject()
        {
            JSONObject json = JSONObject.Create("{}");
            json["provider"] = Text(Provider.ToString().ToLowerInvariant());
            json["profileId"] = Text(ProfileId);
            json["tokenForBusiness"] = Text(TokenForBusiness);
            json["username"] = Text(Username);
            json["firstName"] = Text(FirstName);
            json["lastName"] = Text(LastName);
            json["avatarLink"] = Text(AvatarLink);
            json["gender"] = Text(Gender);
            return json;
        }

        static JSONObject Text(string value)
        {
            JSONObject json = new JSONObject();
            if (value != null)
            {
                json.type = JSONObject.Type.STRING;
                json.str = value;
            }
            return json;
        }
    }

    /// <summary>
    /// Profile of nobody: every text is empty.
    /// </summary>
    public class NullUserProfile : UserProfile
    {
        public NullUserProfile(Provider provider)
        {
            Provider = provider;
            ProfileId = TokenForBusiness = Username = FirstName = LastName = AvatarLink = Gender = string.Empty;
        }
    }

    public class SocialPageData<T>
    {
        public List<T> PageData;
    }
}
