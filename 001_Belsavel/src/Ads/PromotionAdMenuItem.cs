/*
 * Copies one promotion menu entry from a PromotionAdMenuItemMessage into properties that only this
 * class can set, wrapping the two platform app ids in AppleAppId and AndroidAppId.
 */
using Belsavel.Core;

namespace Belsavel.Ads
{
  public class PromotionAdMenuItem
  {
    public PromotionAdMenuItem() { }

    public PromotionAdMenuItem(PromotionAdMenuItemMessage message)
    {
      LoadFromMessage(message);
    }

    public AppleAppId AppleAppId { get; private set; }
    public AndroidAppId AndroidAppId { get; private set; }
    public string Title { get; private set; }
    public string Description { get; private set; }
    public string PlayButtonText { get; private set; }
    public string InstallButtonText { get; private set; }
    public string IconImageUrl { get; private set; }
    public string InstallUrl { get; private set; }
    public string AppHandler { get; private set; }
    public bool AppInstalledByUser { get; private set; }

    /// <summary>
    /// Each string property becomes an empty string when its message field is null, so callers can
    /// use them without null checks. AppHandler gets the same treatment here, whereas
    /// PromotionAdDialog copies it as is.
    /// </summary>
    public void LoadFromMessage(PromotionAdMenuItemMessage message)
    {
      AndroidAppId = new AndroidAppId(message.androidAppId);
      AppleAppId = new AppleAppId(message.appleAppId);
      Title = message.title ?? string.Empty;
      Description = message.description ?? string.Empty;
      PlayButtonText = message.playButtonText ?? string.Empty;
      InstallButtonText = message.installButtonText ?? string.Empty;
      IconImageUrl = message.iconImageUrl ?? string.Empty;
      InstallUrl = message.installUrl ?? string.Empty;
      AppInstalledByUser = message.appInstalledByUser;
      AppHandler = message.appHandler ?? string.Empty;
    }
  }
}
