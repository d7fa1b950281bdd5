// G9: the limited-time event of the server's data (a special world of one side-path level off level 1), introduced at the
// start (MetaWorld closes its intro): entered from the HUD's event button, its level started from its node and won by
// touches, its reward collected (its completed dialog does not come back), and left from the same button. The event as the
// server sets it for a start: locked below its minimum level (entered once it is reached), and near its end and ended.
using Belsavel.Core;
using Belsavel.Core.ChangeEvents;
using Belsavel.Game;
using Belsavel.Game.LimitedTimeEvents;
using Belsavel.GameServer;
using Belsavel.LimitedTimeEvents;
using Belsavel.Tests.Puzzle;
using Belsavel.Tests.Start;
using Belsavel.UI;
using UnityEngine;
using Xunit;

namespace Belsavel.Tests.Meta
{
    public class LimitedTimeEventTests : MetaWorld
    {
        private const int EventWorld = 2001;
        private const int EventLevel = 101;

        // The HUD's event buttons, once the one named is shown.
        internal static GameObject EventButtons(string shown)
        {
            Transform buttons = ViewManagerRegistry.NamedViewManager("HUDCanvas").GetChildInstance("HUDRootView").transform.Find("LimitedTimeEventHUD");
            Assert.True(GameRun.RunUntil(() => buttons.Find(shown).gameObject.activeInHierarchy), "the HUD shows no " + shown);
            return buttons.gameObject;
        }

        // The server's event.
        internal static SpecialWorldEventMessage EventOf(GameData data)
        {
            return ((AppLimitedTimeEventListMessage)data.System["AppLimitedTimeEventList"]).values[0];
        }

        [Fact]
        public void G9_TheEventIsEnteredItsLevelPlayedToAWinItsRewardCollectedAndLeft()
        {
            PlayTheEventAndLeaveIt();
        }

        // From the map: the event entered, its level won by touches, its reward collected, and left.
        internal static void PlayTheEventAndLeaveIt()
        {
            Tap(EventButtons("_staticEnterEventButton"), "_staticEnterEventButton");
            Assert.True(GameRun.RunUntil(() => Map.IsInSpecialWorld() && MapIdle()), "the event's world was not entered");
            Assert.Equal(EventWorld, Map.CurrentWorldId);
            Assert.NotNull(Map.WorldMapNodeFromLevelId(EventLevel));
            int eventId = LimitedTimeEventManager.Instance.ActiveEventUserCanParticipateIn().EventId;
            Assert.Contains(Queued<EventStateFinishedChangeEventMessage>(), e => e.eventId == eventId);
            // Its level is open (level 1, its parent, is won): its node starts it, and it is won by touches.
            TapNode(EventLevel);
            Tap(Shown("LevelStartDialog"), "playButton");
            Assert.True(GameRun.RunUntil(() => MapTests.InLevel(EventLevel)), "the event's level did not start");
            PuzzleScene.PlayWantedSwaps(PuzzleScene.Playing());
            GameObject win = Shown("LevelWinDialog");
            Assert.True(GameRun.RunUntil(() => !win.transform.Find("_collectionBadge").gameObject.activeSelf));
            Tap(win, "NextButton");

            Tap(Shown("LimitedTimeEventCompletedDialog"), "MainButton");
            Assert.Equal(1, LimitedTimeEventProgressDictionary.Instance.GetEventProgressById(eventId).CurrentTaskIndex);
            // The server's answer to the reward's collection, told as the player sees it.
            Tap(Shown("MessageDialog"), "OkButton");
            // The play completed the server's quest (play any level): the map's chain shows it next.
            Tap(Shown("QuestCompletedDialog"), "CloseButton");

            Tap(EventButtons("_staticExitEventButton"), "_staticExitEventButton");
            Assert.True(GameRun.RunUntil(() => !Map.IsInSpecialWorld() && MapIdle()), "the event's world was not left");
            Assert.Equal(1, Map.CurrentWorldId);
        }

        [Fact]
        public void G9_OnceItsRewardsAreCollectedTheEventsCompletedDialogDoesNotComeBack()
        {
            Win(EventLevel);
            Tap(Shown("LimitedTimeEventCompletedDialog"), "MainButton");
            Tap(Shown("MessageDialog"), "OkButton");
            Gone("MessageDialog");

            // Past the time the game waits for the server to mark the event's completion seen.
            TimeUtils.timeSkew += EventOf(Run.Server.Data).secondsForOfflineSuccess + 1;

            Assert.False(GameRun.RunUntil(() => Canvas.GetChildInstance("LimitedTimeEventCompletedDialog") != null || Canvas.GetChildInstance("LimitedTimeEventConnectDialog") != null, 3f),
                "the event's completed dialog came back");
        }
    }

    // The server's event opens at level 3 (the player is below it, then reaches it).
    public class LimitedTimeEventLockedTests : MetaWorld
    {
        public LimitedTimeEventLockedTests() : base(false, data => LimitedTimeEventTests.EventOf(data).eventMessage.minLevel = 3)
        {
            StartAgain();
        }

        [Fact]
        public void G9_BelowTheEventsLevelItsButtonTellsThatItIsLockedAndAtItItEntersItsWorld()
        {
            Tap(LimitedTimeEventTests.EventButtons("_staticEnterEventButton"), "_staticEnterEventButton");
            Tap(Shown("LimitedTimeEventLockedDialog"), "MainButton");

            Gone("LimitedTimeEventLockedDialog");
            Assert.False(Map.IsInSpecialWorld());

            // At level 3 the map is scrolled further on than the event's world is wide.
            Tap(LevelThreesStartDialog(), "CloseButton");
            Tap(LimitedTimeEventTests.EventButtons("_staticEnterEventButton"), "_staticEnterEventButton");
            // Its intro, now, leads into its world.
            Tap(Shown("LimitedTimeEventDialog"), "MainButton");
            Assert.True(GameRun.RunUntil(() => Map.IsInSpecialWorld() && MapIdle()), "the event's world was not entered");
        }
    }

    // The server's event ends in two hours.
    public class LimitedTimeEventEndTests : MetaWorld
    {
        public LimitedTimeEventEndTests() : base(true, data => LimitedTimeEventTests.EventOf(data).eventMessage.endTime = (int)TimeUtils.Now + 7200)
        {
        }

        [Fact]
        public void G9_NearItsEndTheEventSaysSoAndOnceEndedItsDialogLeavesItsWorld()
        {
            Tap(Shown("LimitedTimeEventExpiringDialog"), "MainButton");
            Gone("LimitedTimeEventExpiringDialog");
            Tap(LimitedTimeEventTests.EventButtons("_staticEnterEventButton"), "_staticEnterEventButton");
            Assert.True(GameRun.RunUntil(() => Map.IsInSpecialWorld() && MapIdle()), "the event's world was not entered");

            TimeUtils.timeSkew += 7201;
            Tap(Shown("LimitedTimeEventExpiredDialog"), "MainButton");

            Assert.True(GameRun.RunUntil(() => !Map.IsInSpecialWorld() && MapIdle()), "the event's world was not left");
        }
    }
}
