/*
 * Builds a serializable promotion dialog model from a PromotionAdDialogItemMessage, copying the
 * app ids and URLs and deriving image URLs for both orientations. The message's width and height
 * decide whether its own image URLs are landscape or portrait. The other orientation's URLs are
 * made by swapping the "WxH" text inside each URL to "HxW". The extension methods at the end
 * supply the orientation test and that swap, and LoadImages depends on both.
 */
using Belsavel.Core;
using System;

namespace Belsavel.Ads
{
  [Serializable]
  public class PromotionAdDialog
  {
    public PromotionAdDialog() { }

    /// <summary>
    /// Fills every property at construction, while the parameterless constructor leaves them null
    /// until LoadFromMessage is called.
    /// </summary>
    public PromotionAdDialog(PromotionAdDialogItemMessage message)
    {
      LoadFromMessage(message);
    }

    public AppleAppId AppleAppId { get; private set; }
    public AndroidAppId AndroidAppId { get; private set; }
    public string InstallUrl { get; private set; }
    public string AppHandler { get; private set; }

    public string BackgroundImageUrlLandscape { get; private set; }
    public string CloseButtonImageUrlLandscape { get; private set; }
    public string BackgroundImageUrlPortrait { get; private set; }
    public string CloseButtonImageUrlPortrait { get; private set; }

    public void LoadFromMessage(PromotionAdDialogItemMessage message)
    {
      AndroidAppId = new AndroidAppId(message.androidAppId);
      AppleAppId = new AppleAppId(message.appleAppId);
      AppHandler = message.appHandler;
      InstallUrl = message.installUrl;
      LoadImages(message);
    }

    public void LoadImages(PromotionAdDialogItemMessage message)
    {
      // A square message, where width equals height, counts as portrait because IsLandscape needs
      // width strictly greater.
      if (message.IsLandscape())
      {
        BackgroundImageUrlLandscape = message.backgroundImageUrl;
        CloseButtonImageUrlLandscape = message.closeButtonImageUrl;

        BackgroundImageUrlPortrait = message.FlipImageUrlOrientation(message.backgroundImageUrl);
        CloseButtonImageUrlPortrait = message.FlipImageUrlOrientation(message.closeButtonImageUrl);
      }
      else
      {
        BackgroundImageUrlPortrait = message.backgroundImageUrl;
        CloseButtonImageUrlPortrait = message.closeButtonImageUrl;

        BackgroundImageUrlLandscape = message.FlipImageUrlOrientation(message.backgroundImageUrl);
        CloseButtonImageUrlLandscape = message.FlipImageUrlOrientation(message.closeButtonImageUrl);
      }
    }
  }

  public static class PromotionAdDialogExtensions
  {
    public static bool IsLandscape(this PromotionAdDialogItemMessage message)
    {
      // For width 1024 and height 768 this is true, while 768 by 1024 or 512 by 512 gives false.
      return message.width > message.height;
    }

    public static bool IsPortrait(this PromotionAdDialogItemMessage message)
    {
      return !message.IsLandscape();
    }

    public static string FlipImageUrlOrientation(this PromotionAdDialogItemMessage message, string landscapeUrl)
    {
      // Example: width 1024 and height 768 turn "bg_1024x768.png" into "bg_768x1024.png". A URL
      // without the "WxH" text comes back unchanged, and for a square message the swap changes
      // nothing.
      return landscapeUrl.Replace(string.Format("{0}x{1}", message.width, message.height), string.Format("{0}x{1}", message.height, message.width));
    }
  }
}
