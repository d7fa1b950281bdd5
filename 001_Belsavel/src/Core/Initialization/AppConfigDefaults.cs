/*
 * Holds compile-time fallback values for build and app settings, with the environment and brand
 * both defaulting to INVALID. Because these are const, each value is copied into the calling code
 * at compile time, so changing one means rebuilding every assembly that reads it.
 */
namespace Belsavel.Core.Initialization
{
    public static class AppConfigDefaults
    {
        // These defaults are inject by the Xcode and Eclipse projects

        // Build specific
        public const BuildEnvironment DEFAULT_ENVIRONMENT = BuildEnvironment.INVALID;
        public const string DEFAULT_GAME_NAME = "hungrybabies";
        public const string DEFAULT_GAME_SUFFIX = "unity";
        public const Brand DEFAULT_GAME_BRAND = Brand.INVALID;
        /// <summary>
        /// Versions are kept as plain strings; nothing here parses or compares them.
        /// </summary>
        public const string DEFAULT_VERSION = "1.9.9";
        public const string DEFAULT_CONTENT_VERSION = "1.1";
        public const string DEFAULT_CONTENT_DIRECTORY = "Assets/Resources/Content";

        // App specific
        public const int DEFAULT_POINTS = 53;
        public const int DEFAULT_APP_INDEX = 66;
        public const bool DEFAULT_USE_UNITY_API = false;
        public const string DEFAULT_UNITY_VERSION = "5.3.4p1";
    }
}
