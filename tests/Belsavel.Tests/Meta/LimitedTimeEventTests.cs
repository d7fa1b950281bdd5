// G9: a limited-time event's special world: enter it, beat it, collect its rewards, leave it.
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.Core.GameContext;
using Belsavel.Levels;
using Belsavel.Core.ChangeEvents;
using Belsavel.Game;
using Belsavel.Game.LimitedTimeEvents;
using Belsavel.Game.UI;
using Belsavel.LimitedTimeEvents;
using Belsavel.Puzzle;
using Belsavel.UI;
using UnityEngine;
using Xunit;

namespace Belsavel.Tests.Meta
{
    public class LimitedTimeEventTests : MetaWorld
    {
        private const int EventWorld = 2001;

        public LimitedTimeEventTests()
        {
            GiveLevels(2);
            Beat(1, 3);
            Beat(2, 0);
            // The event's world: one side-path level.
            var level = new AppLevelDataMessage();
            level.levelData.levelId = 101;
            level.levelData.pageId = EventWorld;
            level.levelData.sidePathLevel = true;
            level.levelData.parentIds = new List<int> { 1 };
            level.appLevel.goal = new LevelGoalMessage();
            AppLevelDataDictionary.Instance.Data.data[101] = level;
            Feed(AppLevelDataDictionary.Instance, AppLevelDataDictionary.Instance.Data);
            Feed(PuzzleLevelDataDictionary.Instance, (ILevelDataDictionaryMessage)AppLevelDataDictionary.Instance.Data);
            Worlds.Instance.Data.data[EventWorld] = new MetaWorldMessage { id = EventWorld, worldName = "Event", levels = new[] { 101 } };
            Feed(Worlds.Instance, Worlds.Instance.Data);
            Beat(101, 0);
            FeedUser();
            Constants.eventsEnabled = true;
            PoolWorldPage("worldmap_01", 1, 2);
            PoolWorldPage("worldmap_event", 101);
            PoolDialog("LimitedTimeEventDialog", typeof(AppLimitedTimeEventDialogView));
            PoolDialog("LimitedTimeEventCompletedDialog", typeof(AppLimitedTimeEventCompletedDialogView));
            Pool("LoadingFullScreenDialog", 3, typeof(Popup));
        }

        [Fact]
        public void G9_TheEventIsIntroducedEnteredCompletedCollectedAndLeft()
        {
            ApplicationController app = App();
            WorldMapController map = app.WorldMapController;
            Feed(LimitedTimeEventProgressDictionary.Instance, new LimitedTimeEventProgressListMessage());
            LimitedTimeEventManager.Instance.Configure(new AppLimitedTimeEventDelegate());
            var events = new GameObject("AppLimitedTimeEventList").AddComponent<AppLimitedTimeEventList>();
            var task = new SpecialWorldEventTaskMessage { taskMessage = new LimitedTimeEventTaskMessage(), worldId = EventWorld, prefabName = "worldmap_event" };
            Feed(events, new AppLimitedTimeEventListMessage
            {
                values = new[] { new SpecialWorldEventMessage
                {
                    eventMessage = new LimitedTimeEventMessage { eventId = 7, minLevel = 1, startTime = (int)TimeUtils.Now - 60, endTime = (int)TimeUtils.Now + 86400 },
                    tasks = new List<SpecialWorldEventTaskMessage> { task }, minSecondsToDisplayEvent = 3600, favorRewards = 20
                } }
            });

            Shown("LimitedTimeEventDialog").GetComponent<AppLimitedTimeEventDialogView>().OnMainButtonPressed();
            PlayerLoop.RunUntil(() => map.IsInSpecialWorld() && !map.IsLoadingMap(), 600);
            Assert.True(map.IsInSpecialWorld());
            Assert.Equal(EventWorld, map.CurrentWorldId);
            Assert.Contains(Queued<EventStateFinishedChangeEventMessage>(), e => e.eventId == 7);

            Beat(101, 3);
            FeedUser();
            Shown("LimitedTimeEventCompletedDialog").GetComponent<AppLimitedTimeEventCompletedDialogView>().OnMainButtonPressed();
            Assert.Equal(1, LimitedTimeEventProgressDictionary.Instance.GetEventProgressById(7).CurrentTaskIndex);

            LimitedTimeEventManager.Instance.HandleTimerIconViewHudIconTapped(7);
            PlayerLoop.RunUntil(() => !map.IsInSpecialWorld() && !map.IsLoadingMap(), 600);
            Assert.Equal(1, map.CurrentWorldId);
        }
    }
}
