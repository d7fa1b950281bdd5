// G9: a limited-time event of the server's data (a special world of one side-path level off level 1): introduced at the
// start, entered, its level won, its rewards collected, and left from the HUD's event button.
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.Core.ChangeEvents;
using Belsavel.Game;
using Belsavel.Game.LimitedTimeEvents;
using Belsavel.GameServer;
using Belsavel.LimitedTimeEvents;
using Belsavel.Puzzle;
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

        public LimitedTimeEventTests()
        {
            GameData data = Run.Server.Data;
            AppLevelDataMessage level = new AppLevelDataMessage();
            level.levelData.levelId = EventLevel;
            level.levelData.regionId = EventWorld;
            level.levelData.pageId = EventWorld;
            level.levelData.sidePathLevel = true;
            level.levelData.parentIds = new List<int> { 1 };
            level.levelData.displayString = "E1";
            level.appLevel = data.Level(1).appLevel;
            data.Levels.data[EventLevel] = level;
            ((WorldsMessage)data.System["Worlds"]).data[EventWorld] = new MetaWorldMessage { id = EventWorld, worldName = "Event", levels = new[] { EventLevel } };
            ((AppConstantsMessage)data.System["AppConstants"]).eventsEnabled = true;
            var task = new SpecialWorldEventTaskMessage { taskMessage = new LimitedTimeEventTaskMessage(), worldId = EventWorld, prefabName = "worldmap_event" };
            data.System["AppLimitedTimeEventList"] = new AppLimitedTimeEventListMessage
            {
                values = new[] { new SpecialWorldEventMessage
                {
                    eventMessage = new LimitedTimeEventMessage { eventId = 7, minLevel = 1, startTime = (int)TimeUtils.Now - 60, endTime = (int)TimeUtils.Now + 86400 },
                    tasks = new List<SpecialWorldEventTaskMessage> { task }, minSecondsToDisplayEvent = 3600, favorRewards = 20
                } }
            };
            data.LevelsChanged();
            StartAgain();
        }

        private static GameObject EventButtons()
        {
            return ViewManagerRegistry.NamedViewManager("HUDCanvas").GetChildInstance("HUDRootView").transform.Find("LimitedTimeEventHUD").gameObject;
        }

        [Fact]
        public void G9_TheEventIsIntroducedEnteredCompletedCollectedAndLeft()
        {
            Tap(Shown("LimitedTimeEventDialog"), "MainButton");
            Assert.True(GameRun.RunUntil(() => Map.IsInSpecialWorld() && MapIdle()), "the event's world was not entered");
            Assert.Equal(EventWorld, Map.CurrentWorldId);
            Assert.NotNull(Map.WorldMapNodeFromLevelId(EventLevel));
            Assert.Contains(Queued<EventStateFinishedChangeEventMessage>(), e => e.eventId == 7);

            Win(EventLevel, 3);
            Tap(Shown("LimitedTimeEventCompletedDialog"), "MainButton");
            Assert.Equal(1, LimitedTimeEventProgressDictionary.Instance.GetEventProgressById(7).CurrentTaskIndex);

            Assert.True(GameRun.RunUntil(() => EventButtons().activeInHierarchy), "the HUD shows no event button");
            Tap(EventButtons(), "_staticExitEventButton");
            Assert.True(GameRun.RunUntil(() => !Map.IsInSpecialWorld() && MapIdle(), 20f), "the event's world was not left");
            Assert.Equal(1, Map.CurrentWorldId);
        }
    }
}
