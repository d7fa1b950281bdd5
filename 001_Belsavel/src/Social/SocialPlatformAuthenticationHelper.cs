/*
 * Allows automatic sign-in to the social platform only when SharedConstants is available and its
 * AutomaticLoginToSocialPlatform flag is on. Otherwise it returns false. Cleanup does nothing.
 */
using Belsavel.Core;
using Belsavel.Core.AppConstants;

namespace Belsavel.Social
{
    public class SocialPlatformAuthenticationHelper : ISocialPlatformAuthenticationHelper
    {
        public SocialPlatformAuthenticationHelper()
        {
        }
        
        public void Cleanup()
        {
        }
        
        public bool CanAuthenticateAutomatically()
        {
            if(SharedConstants.IsAvailable()) {
                return SharedConstants.Instance.AutomaticLoginToSocialPlatform;
            }
            return false;
        }
    }
}
