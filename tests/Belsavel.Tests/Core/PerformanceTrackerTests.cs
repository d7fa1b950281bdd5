// C12 (the start test sends them to the server): nothing goes out while tracking is off.
using System;
using System.Linq;
using Belsavel.Core;
using Belsavel.Core.API;
using Belsavel.Core.ChangeEvents;
using Belsavel.Core.GameContext;
using Belsavel.PerformanceTracking;
using Belsavel.PerformanceTracking.ChangeEvents;
using Belsavel.Tutorials;
using UnityEngine;
using Xunit;

namespace Belsavel.Tests.Core
{
    public class PerformanceTrackerTests : IDisposable
    {
        private readonly ChangeEventController _changeEvents;
        private readonly PerformanceTracker _tracker;

        public PerformanceTrackerTests()
        {
            PlayerLoop.Reset();
            ProtobufInit.Initialize();
            _changeEvents = CoreRig.LocalChangeEvents();
            _tracker = new GameObject("PerformanceTracker").AddComponent<PerformanceTracker>();
        }

        public void Dispose()
        {
            PlayerLoop.Reset();
        }

        // Queues a change event and lets a blocking request take the queue, as StormAPI does before each request.
        private PerformanceTrackingChangeEventMessage SendChangeEvents()
        {
            _changeEvents.AddChangeEvent(new TutorialSkippedChangeEventMessage(1));
            _changeEvents.PiggybackChangeEventsOntoRequestMessage(new GetNewsMessage());
            return _changeEvents.PendingChangeEvents.OfType<PerformanceTrackingChangeEventMessage>().SingleOrDefault();
        }

        [Fact]
        public void NothingIsSentWhileTrackingIsOff()
        {
            Assert.False(_tracker.StartTrackingKey("LoadWorld"));
            PlayerLoop.RunFrames(90);

            Assert.Null(SendChangeEvents());
        }
    }
}
