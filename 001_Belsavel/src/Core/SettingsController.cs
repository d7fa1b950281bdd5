namespace Belsavel.Core
{
    /// <summary>
    /// Keys of the settings the player sets on this device.
    /// </summary>
    public static class SettingsController
    {
        // PlayerPrefs key of the screen rotation setting.
        public const string kRotationPreferenceKey = "RotationEnabled";
    }
}
