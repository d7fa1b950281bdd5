/*
 * Wraps a promotion icon message: it stores the image URL and builds the nested PromotionAdDialog
 * from the message's dialogAd, so loading an icon also loads its dialog.
 */
using System;

namespace Belsavel.Ads
{
  [Serializable]
  public class PromotionAdIcon
  {
    public PromotionAdIcon() { }

    public PromotionAdIcon(PromotionAdIconItemMessage message)
    {
      LoadFromMessage(message);
    }

    public string ImageUrl { get; private set; }
    public PromotionAdDialog Dialog { get; private set; }

    public void LoadFromMessage(PromotionAdIconItemMessage message)
    {
      ImageUrl = message.imageUrl;
      Dialog = new PromotionAdDialog(message.dialogAd);
    }
  }
}
