/*
 * Turns the promotion part of the game context into view models: a menu with animation settings
 * and items, an icon, and a dialog. PromotionAdMenu converts a menu message, and each of its ads,
 * into PromotionAdMenuItem objects. PromotionAds listens to the game context controller's update
 * event for its whole lifetime. When an update names its propertyName, it rebuilds whichever of
 * the icon, dialog and menu Data currently provides. The Has flags stay false until a matching
 * update supplies each part.
 */
using System.Collections.Generic;
using UnityEngine;
using Belsavel.Core;

namespace Belsavel.Ads
{
  public class PromotionAdMenu
  {
    public PromotionAdMenu() { }

    public PromotionAdMenu(PromotionAdMenuMessage message)
    {
      LoadFromMessage(message);
    }

    public int AnimationRepeatDelay { get; private set; }
    public float NextFrameInterval { get; private set; }
    public string[] AnimationFrames { get; private set; }
    public PromotionAdMenuItem[] MenuItems { get; private set; }

    public void LoadFromMessage(PromotionAdMenuMessage message)
    {
      AnimationRepeatDelay = message.animationRepeatDelay;
      NextFrameInterval = message.nextFrameInterval;
      // A null frame list becomes an empty array, so consumers can iterate it directly.
      AnimationFrames = message.animationFrames ?? new string[0];
      LoadMenuItems(message);
    }

    private void LoadMenuItems(PromotionAdMenuMessage message)
    {
      // Missing ads yield an empty array rather than null.
      if (message.ads == null)
      {
        MenuItems = new PromotionAdMenuItem[0];
        return;
      }

      // Keeps one item per ad, in the message's order.
      MenuItems = new PromotionAdMenuItem[message.ads.Length];

      for (int i = 0; i < message.ads.Length; ++i)
      {
        MenuItems[i] = new PromotionAdMenuItem(message.ads[i]);
      }
    }
  }

  public class PromotionAds : GameContextModel<PromotionAdsMessage, PromotionAds>
  {
    [SerializeField] PromotionAdIcon _icon;
    PromotionAdDialog _dialog;
    PromotionAdMenu _menu;

    public PromotionAdIcon Icon { get { return _icon; } }
    public PromotionAdDialog Dialog { get { return _dialog; } }
    public PromotionAdMenu Menu { get { return _menu; } }
    public bool HasDialog { get { return _dialog != null; } }
    public bool HasIcon { get { return _icon != null; } }
    public bool HasMenu { get { return _menu != null; } }

    /// <summary>
    /// The event is reached through the type rather than an instance, so OnDestroy must remove this
    /// handler or it keeps firing after the object is gone.
    /// </summary>
    void Awake()
    {
      Belsavel.Core.GameContext.GameContextController.OnGameContextUpdated += HandleOnGameContextUpdated;
    }

    protected override void OnDestroy()
    {
      Belsavel.Core.GameContext.GameContextController.OnGameContextUpdated -= HandleOnGameContextUpdated;
      base.OnDestroy();
    }

    void HandleOnGameContextUpdated(Dictionary<string, object> updatedKeys)
    {
      // Ignores updates that do not touch this model's key.
      if (propertyName == null || !updatedKeys.ContainsKey(propertyName))
        return;

      // Only the first icon ad and the first dialog ad are used. When a part is missing or has no
      // ads, the previous value is kept rather than cleared.
      if (Data != null && Data.newsIcon != null && Data.newsIcon.ads.Length > 0)
        _icon = new PromotionAdIcon(Data.newsIcon.ads.GetFirst());

      if (Data != null && Data.dialog != null && Data.dialog.ads.Length > 0)
        _dialog = new PromotionAdDialog(Data.dialog.ads.GetFirst());

      if (Data != null && Data.menu != null)
        _menu = new PromotionAdMenu(Data.menu);
    }
  }
}
