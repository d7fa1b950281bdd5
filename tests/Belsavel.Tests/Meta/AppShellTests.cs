// G17 (settings and their help, also for a player without notification settings), G18 (cross-promotion); G19 (no sharing offered) is checked on the narrative after a win (MapTests).
using System;
using Belsavel.Ads;
using Belsavel.Audio;
using Belsavel.Core.ChangeEvents;
using Belsavel.Game;
using Belsavel.Tests.Start;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Belsavel.Tests.Meta
{
    public class AppShellTests : MetaWorld
    {
        [Fact]
        public void G17_C11_TheSettingsShownChangeNothingAToggleTappedChangesItsOptionAndTheServerGetsIt()
        {
            // The map root view's child named "Button" is the one that opens SettingsDialog; the
            // other settings tests reach the dialog the same way.
            Tap(Canvas.GetChildInstance("WorldMapRootView"), "Button");
            GameObject settings = Shown("SettingsDialog");
            // Shown, the player's settings change nothing.
            Assert.Empty(Queued<SoundSettingsChangeEventMessage>());
            Assert.Empty(Queued<NotificationSettingsChangeEventMessage>());
            Assert.Empty(Queued<PuzzleHintsChangeEventMessage>());

            // Each toggle is tapped once from the state the server's settings give it, so the
            // asserts below only hold if music starts on and hints start on.
            Tap(settings, "_musicToggle");
            Tap(settings, "_hintsToggle");

            // The music volume is checked twice: once in the audio controller and once as stored
            // in PlayerPrefs under the same key.
            Assert.Equal(0f, AudioController.Instance.MasterVolumeMusic);
            Assert.Equal(0f, PlayerPrefs.GetFloat("MasterVolumeMusic"));
            Assert.False(AppUserInfo.Instance.HintsEnabled);
            // Only the music toggle queues a sound event; the hints toggle queues its own
            // puzzle-hints event instead.
            Assert.Single(Queued<SoundSettingsChangeEventMessage>());
            Assert.False(Assert.Single(Queued<PuzzleHintsChangeEventMessage>()).hintsEnabled);
            // Run.Send delivers the queued events to the server, so the next line reads player 1's
            // UserInfo as the server stores it, not the client's copy.
            Run.Send();
            Assert.False(Run.Player(1).Model<AppUserInfoMessage>("UserInfo").puzzleUserInfo.isHintsEnabled);
        }

        [Fact]
        public void G17_TheSettingsHelpOpensTheHelpDialogWhoseTermsAndHelpPageOpenOnceConfirmed()
        {
            Tap(Canvas.GetChildInstance("WorldMapRootView"), "Button");
            Tap(Shown("SettingsDialog"), "HelpButton");
            GameObject help = Shown("HelpFAQDialog");
            Tap(help, "TOSButton");
            // The list is cleared after the terms button is tapped but before its confirmation.
            // The terms address can only appear in the final list if it opens on OK, not on the
            // first tap.
            Application.OpenedUrls.Clear();
            Tap(Shown("MessageDialog"), "OkButton");
            // The test waits for the first confirmation to close, so that the next Shown finds the
            // help page's new MessageDialog rather than the closing one.
            Gone("MessageDialog");
            Tap(help, "HelpButton");
            Tap(Shown("MessageDialog"), "OkButton");

            // The help page is the server's own.
            Assert.Equal(new[] { "http://www.puzzlemaker.example/terms", Run.Server.Url + "/help" }, Application.OpenedUrls);
        }

        [Fact]
        public void G18_ThePromotedAppOfTheServersDataHasItsButtonOnTheMapWhichOpensItsDialog()
        {
            // The button is assigned inside the RunUntil condition, so after the wait it holds the
            // button that was found.
            XPromoButton promotion = null;
            // The wait only succeeds once the button exists and its inner "_button" Button
            // component is enabled.
            Assert.True(GameRun.RunUntil(() => (promotion = Canvas.GetChildInstance("WorldMapRootView").GetComponentInChildren<XPromoButton>()) != null
                && promotion.transform.Find("_button").GetComponent<Button>().enabled), "no promotion button");
            // The player looks at it a moment: its dialog's images arrive meanwhile.
            DateTime shown = DateTime.Now;
            // The result is ignored. This call only lets two seconds of real time pass with frames
            // running.
            GameRun.RunUntil(() => DateTime.Now > shown.AddSeconds(2));
            // The list is cleared here, so the single URL asserted below is the one opened by the
            // ad dialog's button.
            Application.OpenedUrls.Clear();

            Tap(promotion.gameObject, "_button");
            Tap(Shown("FullScreenAdDialog"), "_goToAdButton");

            Assert.Equal("market://details?id=com.example.puzzlefriends", Assert.Single(Application.OpenedUrls));
        }
    }

    /// <summary>
    /// The lambda edits the server's new-user data before the world is built, removing the
    /// notification settings.
    /// </summary>
    public class NoNotificationSettingsTests : MetaWorld
    {
        // The server sends the player's settings without notification settings: they show as off.
        public NoNotificationSettingsTests() : base(true, data => ((AppUserInfoMessage)data.NewUser["UserInfo"]).userInfo.settings.notificationSettings = null)
        {
        }

        [Fact]
        public void G17_TheNotificationsToggleTurnsThemOnAndTheServerGetsIt()
        {
            Tap(Canvas.GetChildInstance("WorldMapRootView"), "Button");
            // With the settings shown as off, one tap turns them on. The single queued event must
            // then carry isAllLocalNotificationEnabled as true.
            Tap(Shown("SettingsDialog"), "_notificationsToggle");

            Assert.True(Assert.Single(Queued<NotificationSettingsChangeEventMessage>()).notificationSettings.isAllLocalNotificationEnabled);
        }
    }
}
