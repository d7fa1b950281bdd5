// C10 rules: a tutorial built from its message steps on once its actions are done, and resumes only from a checkpoint.
using System;
using System.Collections.Generic;
using System.Linq;
using Belsavel.Tutorials;
using UnityEngine;
using Xunit;

namespace Belsavel.Tests.Core
{
    public class TutorialTests : IDisposable
    {
        private readonly List<int> _steps = new List<int>();
        private bool _completed;
        private bool _skipped;

        public TutorialTests()
        {
            PlayerLoop.Reset();
        }

        public void Dispose()
        {
            PlayerLoop.Reset();
        }

        // Steps listed out of order; each holds one action of a type no class implements.
        private Tutorial Make(params TutorialStepMessage[] steps)
        {
            var message = new TutorialMessage { tutorialId = 7, steps = steps, actions = new TutorialActionMessage[0] };
            Tutorial tutorial = message.MakeTutorial();
            tutorial.TutorialAdvancedToStep += (t, step) => _steps.Add(step.StepId);
            tutorial.TutorialComplete += t => _completed = true;
            tutorial.TutorialSkipped += t => _skipped = true;
            return tutorial;
        }

        private static TutorialStepMessage Step(int id, int order, bool checkpoint = false)
        {
            return new TutorialStepMessage
            {
                stepId = id,
                order = order,
                checkpoint = checkpoint,
                actions = new[] { new TutorialActionMessage { actionId = id, type = "Unknown" } },
            };
        }

        [Fact]
        public void StepsPlayInOrderAndTheTutorialCompletes()
        {
            Tutorial tutorial = Make(Step(2, 1), Step(1, 0));
            tutorial.Play();

            Assert.True(tutorial.IsPlaying());
            Assert.Equal(new[] { 1 }, _steps);
            Assert.True(PlayerLoop.RunUntil(() => _completed, 60));
            Assert.Equal(new[] { 1, 2 }, _steps);
            Assert.False(tutorial.IsPlaying());
            Assert.False(_skipped);
        }

        [Fact]
        public void ResumingReplaysFromTheCheckpointOrSkipsWithoutOne()
        {
            Tutorial tutorial = Make(Step(1, 0), Step(2, 1, checkpoint: true), Step(3, 2));

            Assert.False(tutorial.PlayFromStep(1));
            Assert.True(_skipped);
            Assert.False(tutorial.PlayFromStep(99));
            Assert.False(tutorial.IsPlaying());

            _skipped = false;
            Assert.True(tutorial.PlayFromStep(3));
            Assert.True(PlayerLoop.RunUntil(() => _completed, 60));
            Assert.Equal(new[] { 2, 3 }, _steps);
            Assert.False(_skipped);
        }
    }
}
