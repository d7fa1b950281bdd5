namespace Belsavel.Core.SocialSignOn
{
    /// <summary>
    /// Holds the app's factory of social user profiles.
    /// </summary>
    public static class SocialUserProfileFactory
    {
        private static ISocialUserProfileFactory _factory;

        public static void SetSocialUserProfileFactory(ISocialUserProfileFactory factory)
        {
            _factory = factory;
        }

        public static ISocialUserProfileFactory GetSocialUserProfileFactory()
        {
            return _factory;
        }
    }
}
