// C2: a server response (full context, then a patch) applied to the game context through StormAPI and
// GameContextController, and the models and observers told.
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.Core.API;
using Belsavel.Core.GameContext;
using Xunit;

namespace Belsavel.Tests.Core
{
    public class GameContextTests
    {
        [Fact]
        public void LoginAppliesTheContextAndItsModelsThenAPatchUpdatesThem()
        {
            using (var rig = new CoreRig())
            {
                var updatedKeys = new List<string>();
                // The listener collects the keys of every context update; the event is static, so
                // the listener is removed in finally.
                GameContextController.GameContextUpdatedCallback listener = keys => updatedKeys.AddRange(keys.Keys);
                GameContextController.OnGameContextUpdated += listener;
                try
                {
                    rig.Answer = request => CoreRig.LoginAnswer(3, new UserInfoMessage { id = 7, cash = 100, name = "Ann" });
                    LoginController.Instance.Login();
                    Assert.True(CoreRig.RunUntil(() => LoginController.Instance.isLoggedIn));

                    Assert.IsType<LoginMessage>(rig.Requests[0]);
                    Assert.Equal(7, UserInfo.Instance.Id);
                    Assert.Equal(100, UserInfo.Instance.Cash);
                    Assert.Equal("sdv1", SystemDataVersion.Instance.SDV);
                    // The change-event version 3 comes from the login answer's context, and the
                    // UserInfo key is reported to observers.
                    Assert.Equal(3u, rig.GameContext.GetChangeEventVersion());
                    Assert.Contains("UserInfo", updatedKeys);

                    ResponseMessage patch = CoreRig.Success(null);
                    patch.patchGameContext = new GameContextMessage { ChangeEventVersion = 4 }.Serialize();
                    // The patched UserInfo sets only cash, so the name still reading Ann below
                    // shows that a patch merges into the model rather than replacing it.
                    patch.patchedModelKeys = new[] { "UserInfo" };
                    patch.patchedModelValues = new[] { new Belsavel.Core.Protobuf.SelfDescribingProtobufMessage(new UserInfoMessage { cash = 250 }).Serialize() };
                    rig.Answer = request => patch;
                    // Clearing the keys leaves only those reported by the patch.
                    updatedKeys.Clear();
                    StormAPI.Instance.PerformRequest(new ApplyChangesMessage());
                    // The answer arrives on another thread and is applied on a later frame, so the
                    // test waits for the patched version 4 before checking.
                    Assert.True(CoreRig.RunUntil(() => rig.GameContext.GetChangeEventVersion() == 4));

                    Assert.Equal(250, UserInfo.Instance.Cash);
                    Assert.Equal("Ann", UserInfo.Instance.Name);
                    Assert.Contains("ChangeEventVersion", updatedKeys);
                }
                finally
                {
                    GameContextController.OnGameContextUpdated -= listener;
                }
            }
        }

        [Fact]
        public void AFailedLoginLeavesTheContextAloneAndReportsTheError()
        {
            using (var rig = new CoreRig())
            {
                ResponseMessage failure = null;
                StormAPI.APIRequestCallback listener = (request, response) => failure = response;
                LoginController.OnLoginError += listener;
                try
                {
                    // The body is a valid login answer, but the 500 status alone makes it a
                    // connection error, and none of the answer is applied.
                    rig.HttpStatus = 500;
                    rig.Answer = request => CoreRig.LoginAnswer(3, new UserInfoMessage { id = 7 });
                    LoginController.Instance.Login();
                    Assert.True(CoreRig.RunUntil(() => failure != null));

                    Assert.False(LoginController.Instance.isLoggedIn);
                    Assert.True(failure.IsConnectionError);
                    // No user model is available, so nothing from the refused answer reached the
                    // context.
                    Assert.False(UserInfo.IsAvailable());
                }
                finally
                {
                    LoginController.OnLoginError -= listener;
                }
            }
        }
    }
}
