// C10: tutorials loaded from the game context, played step by step, skipped and completed, each change queued as a change event.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Belsavel.Core;
using Belsavel.Core.API;
using Belsavel.Core.ChangeEvents;
using Belsavel.Core.GameContext;
using Belsavel.Core.Protobuf;
using Belsavel.Tutorials;
using UnityEngine;
using Xunit;

namespace Belsavel.Tests.Core
{
    public class TutorialManagerTests : IDisposable
    {
        /// <summary>
        /// A unique folder for each test instance, so bootstrap and persistent files never leak
        /// between tests; Dispose deletes it.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "belsavel-tutorials-" + Guid.NewGuid().ToString("N"));
        private readonly TutorialManager _tutorials;
        private readonly ChangeEventController _changeEvents;

        public TutorialManagerTests()
        {
            PlayerLoop.Reset();
            // Application paths point into the folder, so the bootstrap file written below and any
            // saved progress stay inside it.
            Application.dataPath = _folder;
            Application.persistentDataPath = Path.Combine(_folder, "persistent");
            ProtobufInit.Initialize();

            _changeEvents = CoreRig.LocalChangeEvents();
            // The tutorial manager is added to the context's GameObject and reads its models from
            // this context.
            GameContextController context = _changeEvents.gameContext;

            _tutorials = context.gameObject.AddComponent<TutorialManager>();
            // Hooked up to the context before the bootstrap file is written and read.
            _tutorials.InitGameContextModel(context);

            // The game data the app ships for its first start: two tutorials and no progress yet;
            // tutorial 2 has no checkpoint.
            var tutorialList = new TutorialListMessage { values = new[] { Tutorial(1, 10, 20), Tutorial(2, 30) } };
            // Tutorial(2, 30) has a single step, and the helper makes that step a checkpoint, so
            // it is cleared here to get a tutorial with no checkpoint.
            tutorialList.values[1].steps[0].checkpoint = false;
            var response = new ResponseMessage
            {
                gameContext = new GameContextMessage().Serialize(),
                modelKeys = new[] { "Tutorials", "TutorialProgress" },
                modelValues = new[]
                {
                    new SelfDescribingProtobufMessage(tutorialList).Serialize(),
                    new SelfDescribingProtobufMessage(new UserTutorialProgressDictionaryMessage()).Serialize(),
                },
            };
            Directory.CreateDirectory(Path.Combine(_folder, "Resources"));
            // The serialized ResponseMessage carries both models under the keys "Tutorials" and
            // "TutorialProgress".
            File.WriteAllBytes(Path.Combine(_folder, "Resources", "android_gamedata_bootstrap_en.bytes"), response.Serialize());
            // Resources keeps a loaded file for the whole run; forget it so this one is read.
            Assert.True(context.TryToBootstrap());
        }

        public void Dispose()
        {
            PlayerLoop.Reset();
            // Recursive delete removes the bootstrap file and the persistent folder with it.
            Directory.Delete(_folder, true);
        }

        // A tutorial whose steps (listed out of order) each hold one action of a type no class implements; the first step is a checkpoint.
        private static TutorialMessage Tutorial(int id, params int[] stepIds)
        {
            // Worked example for Tutorial(1, 10, 20). The ids are reversed to [20, 10]. At i=0,
            // step 20 gets order 1 and no checkpoint; at i=1, step 10 gets order 0 and the
            // checkpoint. So the array lists 20 first while order ranks 10 first, and each step's
            // single action reuses the step id.
            return new TutorialMessage
            {
                tutorialId = id,
                steps = stepIds.Reverse().Select((stepId, i) => new TutorialStepMessage
                {
                    stepId = stepId,
                    order = stepIds.Length - 1 - i,
                    checkpoint = i == stepIds.Length - 1,
                    actions = new[] { new TutorialActionMessage { actionId = stepId, type = "Unknown" } },
                }).ToArray(),
                actions = new TutorialActionMessage[0],
            };
        }

        private List<ProtobufMessage> QueuedEvents()
        {
            // A queued event that is not a ProtobufMessage becomes null instead of throwing.
            return _changeEvents.ChangeEvents.Select(e => e as ProtobufMessage).ToList();
        }

        [Fact]
        public void PlayAdvancesThroughTheStepsAndQueuesProgressAndCompletion()
        {
            var steps = new List<int>();
            Action<int, int> onStep = (tutorialId, stepId) => steps.Add(stepId);
            // The event is static, so the handler is removed in finally. Otherwise it would
            // outlive this test and collect steps from later ones.
            TutorialManager.TutorialAdvancedToStep += onStep;
            try
            {
                Assert.True(_tutorials.PlayTutorial(1));
                Assert.True(_tutorials.IsUserInTutorial());
                // A second tutorial cannot start while one is already playing.
                Assert.False(_tutorials.PlayTutorial(2));

                // Steps advance on frames; RunUntil gives up after 120 frames and returns false.
                Assert.True(PlayerLoop.RunUntil(() => !_tutorials.IsUserInTutorial(), 120));
            }
            finally
            {
                TutorialManager.TutorialAdvancedToStep -= onStep;
            }

            // Steps arrive by their order field (10, then 20), not by their position in the array.
            Assert.Equal(new[] { 10, 20 }, steps);
            Assert.True(_tutorials.IsTutorialComplete(1));
            // A completed tutorial is refused if played again.
            Assert.False(_tutorials.PlayTutorial(1));
            List<ProtobufMessage> queued = QueuedEvents();
            // Three events are queued: index 1 is the progress at step 20 and index 2 the
            // completion. Index 0 is not inspected.
            Assert.Equal(3, queued.Count);
            Assert.Equal(20, ((TutorialProgressUpdatedChangeEventMessage)queued[1]).progressMessage.stepId);
            Assert.Equal(1, ((TutorialCompletedChangeEventMessage)queued[2]).tutorialId);
        }

        [Fact]
        public void SkippingQueuesASkipAndTheTutorialIsNotOfferedAgain()
        {
            Assert.True(_tutorials.PlayTutorial(2));
            // Skipping ends the tutorial at once, with no frames run.
            _tutorials.SkipCurrentTutorial();

            Assert.False(_tutorials.IsUserInTutorial());
            // A skipped tutorial counts as complete.
            Assert.True(_tutorials.IsTutorialComplete(2));
            Assert.False(_tutorials.PlayTutorial(2));
            Assert.IsType<TutorialSkippedChangeEventMessage>(QueuedEvents().Last());
        }

        [Fact]
        public void ProgressResumesFromTheLastCheckpointOrSkipsWithoutOne()
        {
            // An id absent from the loaded list is refused.
            Assert.False(_tutorials.PlayTutorial(99));
            var steps = new List<int>();
            Action<int, int> onStep = (tutorialId, stepId) => steps.Add(stepId);
            TutorialManager.TutorialAdvancedToStep += onStep;
            try
            {
                // Progress saved at step 20 replays from the checkpoint before it, step 10.
                _tutorials.DebugPlayTutorial(1, 20);
                // DebugPlayTutorial starts the tutorial at once, before any frame runs.
                Assert.True(_tutorials.IsUserInTutorial());
                Assert.True(PlayerLoop.RunUntil(() => _tutorials.IsTutorialComplete(1), 120));
            }
            finally
            {
                TutorialManager.TutorialAdvancedToStep -= onStep;
            }

            Assert.Equal(new[] { 10, 20 }, steps);
            Assert.IsType<TutorialCompletedChangeEventMessage>(QueuedEvents().Last());

            // Progress in a tutorial without a checkpoint cannot be resumed: it is skipped.
            _tutorials.DebugPlayTutorial(2, 30);
            // Checked with no frames run, so the skip happens inside DebugPlayTutorial itself.
            Assert.False(_tutorials.IsUserInTutorial());
            Assert.True(_tutorials.IsTutorialComplete(2));
            Assert.IsType<TutorialSkippedChangeEventMessage>(QueuedEvents().Last());
        }
    }
}
