// G17 (settings), G18 (cross-promotion), G19 (screenshot share).
using Belsavel.Ads;
using Belsavel.Ads.UI;
using Belsavel.Audio;
using Belsavel.Core;
using Belsavel.Core.ChangeEvents;
using Belsavel.Core.GameContext;
using Belsavel.Game;
using Belsavel.Game.UI;
using Belsavel.Social;
using UnityEngine;
using Xunit;

namespace Belsavel.Tests.Meta
{
    public class AppShellTests : MetaWorld
    {
        [Fact]
        public void G17_SettingsChangeTheUsersOptionsAndTellTheServer()
        {
            User.userInfo.settings = new UserSettingsMessage
            {
                soundSettings = new SoundSettingsMessage { isEffectsSoundEnabled = true, isMusicSoundEnabled = true },
                notificationSettings = new NotificationSettingsMessage { isAllLocalNotificationEnabled = true }
            };
            User.puzzleUserInfo.isHintsEnabled = true;
            var settings = new SettingsViewController();

            settings.SetSoundEffects(false);
            settings.SetMusicSound(false);
            settings.SetHints(false);
            settings.SetNotifications(false);
            settings.SetRotation(true);

            Assert.False(settings.IsSoundEffectsOn());
            Assert.False(settings.IsMusicSoundOn());
            Assert.False(settings.IsHintsOn());
            Assert.False(settings.IsNotificationsOn());
            Assert.True(settings.IsRotationOn());
            Assert.Equal(0f, AudioController.Instance.MasterVolumeSFX);
            Assert.Equal(2, Queued<SoundSettingsChangeEventMessage>().Count);
            Assert.False(Assert.Single(Queued<PuzzleHintsChangeEventMessage>()).hintsEnabled);
            Assert.Single(Queued<NotificationSettingsChangeEventMessage>());
        }

        [Fact]
        public void G18_APromotedAppNotInstalledOpensItsStorePageFromTheLoadedDialog()
        {
            string images = System.IO.Directory.CreateTempSubdirectory().FullName;
            System.IO.File.WriteAllBytes(System.IO.Path.Combine(images, "bg_640x960.png"), new byte[] { 1 });
            System.IO.File.WriteAllBytes(System.IO.Path.Combine(images, "close_640x960.png"), new byte[] { 1 });
            Singleton<DownloadManager>.Instance.BaseUrl = images;
            GameObject dialog = PoolDialog("FullScreenAdDialog", typeof(FullScreenPromotionAdsView));
            dialog.transform.Find("_closeButton").GetComponent<UnityEngine.UI.Button>().image = dialog.transform.Find("_closeButton").gameObject.AddComponent<UnityEngine.UI.Image>();
            var message = new PromotionAdDialogItemMessage
            {
                width = 640, height = 960, backgroundImageUrl = "bg_640x960.png", closeButtonImageUrl = "close_640x960.png",
                appHandler = "com.other.game", installUrl = "market://details?id=com.other.game"
            };
            var presenter = new PromotionAdDialogPresenter(new PromotionAdDialog(message)) { Orientation = PromotionAdDialogPresenter.DialogOrientation.Portrait };
            Application.OpenedUrls.Clear();

            presenter.ShowAdDialog();
            Shown("FullScreenAdDialog").GetComponent<FullScreenPromotionAdsView>().GoToApp();

            Assert.Equal("market://details?id=com.other.game", Assert.Single(Application.OpenedUrls));
        }

        [Fact]
        public void G19_ScreenshotSharingIsNotOfferedOnThisPlatform()
        {
            GiveLevels(2);
            Beat(1, 3);
            FeedUser();
            ShareSheetHelper.Instance.Initialize(new AppShareSheetHelperDelegate());
            Assert.False(ShareSheetHelper.Instance.IsAvailable(2));
            GameObject narrative = PoolDialog("NarrativeDialog", typeof(NarrativeView));
            narrative.SetActive(true);
            Assert.False(narrative.transform.Find("_shareSheetObject").gameObject.activeSelf);
        }
    }
}
