/*
 * Adapts a Soomla UserProfile to the game's IFBUserProfile interface, reading the wrapped profile
 * on every property access rather than copying its values.
 */
using Soomla.Profile;

namespace Belsavel.Social
{
	public class FBUserProfile : IFBUserProfile
	{
		UserProfile _soomlaProfile;

		public FBUserProfile(UserProfile soomlaProfile)
		{
			_soomlaProfile = soomlaProfile;
		}

		public string Fbuid {
			get	{ return _soomlaProfile.ProfileId; }
		}

		public string TokenForBusiness { 
			get { return _soomlaProfile.TokenForBusiness; }
		}
		
		public string Username {
			get { return _soomlaProfile.Username; }
		}
		
		public string FirstName {
			get { return _soomlaProfile.FirstName; }
		}
		
		public string LastName {
			get { return _soomlaProfile.LastName; }
		}
		
		/// <summary>
		/// Gives Username, not FirstName and LastName joined.
		/// </summary>
		public string Fullname {
			get { return Username; }
		}
		
		public string PictureLink {
			get	{ return _soomlaProfile.AvatarLink; }
		}
		
		public string Gender {
			get { return _soomlaProfile.Gender; }
		}
		
		/// <summary>
		/// Fixed at 1; nothing is read from the wrapped profile.
		/// </summary>
		public int Level {
			get { return 1; }
		}
		
		/// <summary>
		/// Builds a fresh JSON string from the profile on each read.
		/// </summary>
		public string ToJson {
			get { return _soomlaProfile.toJSONObject().ToString(); }
		}
        
        /// <summary>
        /// Same value as PictureLink.
        /// </summary>
        public string ProfileImageLink {
            get { return _soomlaProfile.AvatarLink; }
        }
	}
}
