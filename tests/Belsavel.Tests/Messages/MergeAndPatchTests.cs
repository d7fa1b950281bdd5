// M2: merge bytes into an existing message and patch it; GameContextMessage stays frozen and records patched keys.
using System;
using Belsavel.Core;
using Belsavel.Core.GameContext;
using Belsavel.Core.Protobuf;
using Xunit;

namespace Belsavel.Tests.Messages
{
    public class MergeAndPatchTests
    {
        public MergeAndPatchTests()
        {
            ProtobufInit.Initialize();
        }

        /// <summary>
        /// The context is built by reading it from bytes, because a context that came out of
        /// Deserialize is the frozen kind these tests need; sdv1, 5 and cdn1 are the values later
        /// checks expect to survive.
        /// </summary>
        private static GameContextMessage ReceivedContext()
        {
            var sent = new GameContextMessage();
            sent.SystemDataVersion = "sdv1";
            sent.ChangeEventVersion = 5;
            sent.cdnVersion = "cdn1";
            return ProtobufMessage.Deserialize<GameContextMessage>(sent.Serialize());
        }

        [Fact]
        public void PatchedGameContextStaysFrozenAndRecordsThePatchedKeys()
        {
            GameContextMessage context = ReceivedContext();
            Assert.Throws<InvalidOperationException>(() => context.SystemDataVersion = "outside");
            // Empties the record the read filled, so the later check sees only what the patch
            // adds.
            context.ClearDeserializedProperties();

            var patch = new GameContextMessage();
            patch.ChangeEventVersion = 9;
            Assert.True(context.TryPatch(patch));

            Assert.Equal(9u, context.ChangeEventVersion);
            Assert.Equal("sdv1", context.SystemDataVersion);
            // The patch set only ChangeEventVersion, so only that name is recorded, while
            // SystemDataVersion keeps sdv1.
            Assert.Equal(new[] { "ChangeEventVersion" }, context.DeserializedProperties.Keys);
            Assert.Throws<InvalidOperationException>(() => context.SystemDataVersion = "outside");
        }

        [Fact]
        public void DeserializeMergesIntoTheInstanceAndRecordsWhatItRead()
        {
            GameContextMessage context = ReceivedContext();
            var update = new GameContextMessage();
            update.SystemDataPatchId = "p2";

            context.Deserialize(update.Serialize());

            Assert.Equal("p2", context.SystemDataPatchId);
            Assert.Equal("sdv1", context.SystemDataVersion);
            Assert.Equal("cdn1", context.cdnVersion);
            // No clear came before this read, yet only SystemDataPatchId is listed, so the record
            // holds what the latest read set rather than everything read so far.
            Assert.Equal(new[] { "SystemDataPatchId" }, context.DeserializedProperties.Keys);
            // A property set by the merge is frozen just like the ones from the first read.
            Assert.Throws<InvalidOperationException>(() => context.SystemDataPatchId = "outside");
        }

        [Fact]
        public void PatchKeepsUnsetMembersAndPatchesNestedMessagesInPlace()
        {
            var settings = new UserSettingsMessage { notificationSettings = new NotificationSettingsMessage() };
            var user = new UserInfoMessage { name = "ann", level = 4, settings = settings };
            var patch = new UserInfoMessage
            {
                level = 5,
                settings = new UserSettingsMessage { notificationSettings = new NotificationSettingsMessage { isAllLocalNotificationEnabled = true } }
            };

            Assert.True(user.TryPatch(patch));

            Assert.Equal("ann", user.name);
            Assert.Equal(5, user.level);
            // Same reference: the nested settings object is patched where it stands, not swapped
            // for the patch's own instance.
            Assert.Same(settings, user.settings);
            Assert.True(user.settings.notificationSettings.isAllLocalNotificationEnabled);
        }

        [Fact]
        public void TryPatchRefusesNullAndOtherTypes()
        {
            var user = new UserInfoMessage { name = "ann" };
            Assert.False(user.TryPatch(null));
            Assert.False(user.TryPatch(new GameContextMessage()));
            // Both refusals return false and leave name as it was.
            Assert.Equal("ann", user.name);
        }
    }
}
