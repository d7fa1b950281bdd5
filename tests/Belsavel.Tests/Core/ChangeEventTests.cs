// C4: change events numbered from the server's version, sent on applyChanges, requeued when the send
// fails, resynced on a sync error, kept in changeEvents.pb across a restart, and those a caller queues on
// the login's game-context update (scheduled grants) sent after the post-login scene loads.
using System.Linq;
using Belsavel.Core;
using Belsavel.Core.API;
using Belsavel.Core.ChangeEvents;
using Belsavel.Core.GameContext;
using Belsavel.Core.Protobuf;
using Belsavel.Start;
using Belsavel.Tests.Start;
using UnityEngine.SceneManagement;
using Xunit;

namespace Belsavel.Tests.Core
{
    public class ChangeEventTests
    {
        private static uint[] SentVersions(IAPIRequest request)
        {
            // A request with no change events yields an empty array rather than failing.
            SelfDescribingProtobufMessage[] events = request.RequestMessage.changeEvents ?? new SelfDescribingProtobufMessage[0];
            return events.Select(e => ((IChangeEvent)e.GetContainedMessage()).ChangeEventMessage.version).ToArray();
        }

        private static CoreRig LoggedIn(uint serverChangeEventVersion)
        {
            var rig = new CoreRig();
            // Every request gets a login answer whose context holds the given change-event
            // version, so events queued afterwards are numbered from it.
            rig.Answer = request => CoreRig.LoginAnswer(serverChangeEventVersion, new UserInfoMessage { id = 7 });
            LoginController.Instance.Login();
            Assert.True(CoreRig.RunUntil(() => LoginController.Instance.isLoggedIn));
            return rig;
        }

        private static void Queue(int count)
        {
            for (int i = 0; i < count; i++)
            {
                // The kind of event does not matter here; only the versions the queue assigns are
                // checked.
                new SoundSettingsChangeEventMessage(new SoundSettingsMessage()).QueueEvent();
            }
        }

        [Fact]
        public void EventsAreNumberedAfterTheServersVersionAndSentOnApplyChanges()
        {
            using (CoreRig rig = LoggedIn(4))
            {
                Queue(2);
                // With the server at 4, two events become 5 and 6, and the context's version moves
                // to 6 as soon as they are queued.
                Assert.Equal(new uint[] { 5, 6 }, rig.ChangeEvents.ChangeEvents.Select(e => e.ChangeEventMessage.version).ToArray());
                Assert.Equal(6u, rig.GameContext.GetChangeEventVersion());

                rig.Answer = request =>
                {
                    ResponseMessage ack = CoreRig.Success(null);
                    // The acknowledgement patches the version to 6, the last one sent.
                    ack.patchGameContext = new GameContextMessage { ChangeEventVersion = 6 }.Serialize();
                    return ack;
                };
                rig.ChangeEvents.FlushChangeEvents();
                // Request 0 is the login, so the apply call is the second request; waiting for the
                // API to go idle lets the answer be applied before the checks.
                Assert.True(CoreRig.RunUntil(() => rig.Requests.Count == 2 && !StormAPI.Instance.IsSendingRequests));

                Assert.IsType<ApplyChangesMessage>(rig.Requests[1]);
                Assert.Equal(new uint[] { 5, 6 }, SentVersions(rig.Requests[1]));
                Assert.True(rig.ChangeEvents.ChangeEvents.IsEmpty);
                Assert.True(rig.ChangeEvents.PendingChangeEvents.IsEmpty);

                Queue(1);
                // Numbering continues from the acknowledged 6 to 7.
                Assert.Equal(7u, rig.ChangeEvents.ChangeEvents.First().ChangeEventMessage.version);
            }
        }

        [Fact]
        public void AFailedSendRequeuesTheEventsAndTheyAreSentAgain()
        {
            using (CoreRig rig = LoggedIn(4))
            {
                Queue(2);
                rig.HttpStatus = 500;
                rig.ChangeEvents.FlushChangeEvents();
                Assert.True(CoreRig.RunUntil(() => rig.Requests.Count == 2 && !StormAPI.Instance.IsSendingRequests));
                // After the 500, the same events are back in the queue with the same versions
                // rather than renumbered.
                Assert.Equal(new uint[] { 5, 6 }, rig.ChangeEvents.ChangeEvents.Select(e => e.ChangeEventMessage.version).ToArray());

                rig.HttpStatus = 200;
                rig.ChangeEvents.FlushChangeEvents();
                Assert.True(CoreRig.RunUntil(() => rig.Requests.Count == 3 && !StormAPI.Instance.IsSendingRequests));
                // The third request, after the login and the failed send, carries 5 and 6 again.
                Assert.Equal(new uint[] { 5, 6 }, SentVersions(rig.Requests[2]));
            }
        }

        [Fact]
        public void ASyncErrorRestartsTheQueueAfterTheServersVersion()
        {
            using (CoreRig rig = LoggedIn(4))
            {
                bool syncError = false;
                StormAPI.APIRequestCallback listener = (request, response) => syncError = true;
                // OnSyncError is static, so the listener is removed in finally to keep it from
                // outliving the test.
                StormAPI.OnSyncError += listener;
                try
                {
                    Queue(2);
                    rig.Answer = request =>
                    {
                        var refusal = new ResponseMessage(new ErrorMessage("sync error", 409, ErrorMessage.ErrorType.CallResultError));
                        // The 409 refusal carries a full context at version 9.
                        refusal.gameContext = CoreRig.Context("sdv1", 9).Serialize();
                        return refusal;
                    };
                    rig.ChangeEvents.FlushChangeEvents();
                    Assert.True(CoreRig.RunUntil(() => syncError));

                    Queue(1);
                    // Only the new event is queued, numbered 10 after the server's 9, so the
                    // refused 5 and 6 are gone.
                    Assert.Equal(new uint[] { 10 }, rig.ChangeEvents.ChangeEvents.Select(e => e.ChangeEventMessage.version).ToArray());
                }
                finally
                {
                    StormAPI.OnSyncError -= listener;
                }
            }
        }

        [Fact]
        public void EventsQueuedOnTheLoginsUpdateOfANewPlayerReachTheServer()
        {
            using (var run = new GameRun())
            {
                uint last = 0;
                GameContextController.GameContextUpdatedCallback grants = keys =>
                {
                    // The callback runs on every context update; the last == 0 guard queues the
                    // two events once, on the first update that carries UserInfo.
                    if (last == 0 && keys.ContainsKey("UserInfo"))
                    {
                        Queue(2);
                        // last holds the highest version queued, the target the sent events must
                        // reach.
                        last = ChangeEventController.Instance.ChangeEvents.Last().ChangeEventMessage.version;
                    }
                };
                GameContextController.OnGameContextUpdated += grants;
                try
                {
                    run.Boot();
                    // Both the queuing and the switch to the Game scene must happen before the
                    // flush loop starts.
                    Assert.True(GameRun.RunUntil(() => last > 0 && SceneManager.GetActiveScene().name == Scenes.Game));
                    Assert.True(GameRun.RunUntil(() =>
                    {
                        // Flushing on each pass until run.Player(1) reports a changeEventVersion
                        // of at least last shows that both queued events were taken in.
                        ChangeEventController.Instance.FlushChangeEvents();
                        return run.Player(1).changeEventVersion >= last;
                    }));
                }
                finally
                {
                    GameContextController.OnGameContextUpdated -= grants;
                }
            }
        }

        [Fact]
        public void CachedEventsAreRestoredWithTheirVersionsAtTheNextStart()
        {
            string dataPath;
            using (CoreRig rig = LoggedIn(4))
            {
                Queue(2);
                rig.ChangeEvents.CacheChangeEvents();
                // The data folder is kept so that the second rig reads the cache from the same
                // place, as a restart would.
                dataPath = UnityEngine.Application.persistentDataPath;
            }

            using (var restarted = new CoreRig(dataPath))
            {
                // Restoring needs no login here; the events come back as 5 and 6, not renumbered,
                // and the cache file is deleted once read.
                restarted.ChangeEvents.RestoreCachedChangeEvents();
                Assert.Equal(new uint[] { 5, 6 }, restarted.ChangeEvents.ChangeEvents.Select(e => e.ChangeEventMessage.version).ToArray());
                Assert.False(System.IO.File.Exists(dataPath + "/changeEvents.pb"));
            }
        }
    }
}
