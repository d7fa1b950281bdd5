// G17 (settings), G18 (cross-promotion); G19 (no sharing offered) is checked on the narrative after a win (MapTests).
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
            var message = new PromotionAdDialogItemMessage
            {
                width = 640, height = 960, backgroundImageUrl = "bg_640x960.png", closeButtonImageUrl = "close_640x960.png",
                appHandler = "com.other.game", installUrl = "market://details?id=com.other.game"
            };
            var presenter = new PromotionAdDialogPresenter(new PromotionAdDialog(message)) { Orientation = PromotionAdDialogPresenter.DialogOrientation.Portrait };
            Application.OpenedUrls.Clear();

            presenter.ShowAdDialog();
            Tap(Shown("FullScreenAdDialog"), "_goToAdButton");

            Assert.Equal("market://details?id=com.other.game", Assert.Single(Application.OpenedUrls));
        }
    }
}
