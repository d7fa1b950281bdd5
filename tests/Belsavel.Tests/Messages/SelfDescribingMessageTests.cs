// M3: self-describing messages wrap and unwrap types of both assemblies; ProtobufInit resolves the names.
using Belsavel.Core;
using Belsavel.Core.ChangeEvents;
using Belsavel.Core.Protobuf;
using Belsavel.Game.ChangeEvents;
using Xunit;

namespace Belsavel.Tests.Messages
{
    public class SelfDescribingMessageTests
    {
        public SelfDescribingMessageTests()
        {
            ProtobufInit.Initialize();
        }

        /// <summary>
        /// Wraps the message, reads a new wrapper back from the wrapper's bytes, and returns the
        /// message rebuilt from the type name the wrapper stored.
        /// </summary>
        private static ProtobufMessage RoundTrip(ISerializableByteArray message)
        {
            byte[] wire = new SelfDescribingProtobufMessage(message).Serialize();
            return ProtobufMessage.Deserialize<SelfDescribingProtobufMessage>(wire).GetContainedMessage();
        }

        [Fact]
        public void WrapsAndUnwrapsSharedAndAppMessages()
        {
            var shared = new AddCellChangeEventMessage(77, 3, 4, 90, 12);
            // The version is set on the nested message after construction, so the round trip must
            // carry that nested part as well.
            shared.ChangeEventMessage.version = 6;
            var app = new AppUseItemChangeEventMessage { itemId = 8, quantity = 2 };

            // IsType fails unless the unwrapped message has exactly the type that was wrapped.
            var sharedBack = Assert.IsType<AddCellChangeEventMessage>(RoundTrip(shared));
            var appBack = Assert.IsType<AppUseItemChangeEventMessage>(RoundTrip(app));

            Assert.Equal(77ul, sharedBack.cellChangeEventMessage.cellId);
            Assert.Equal(6u, sharedBack.ChangeEventMessage.version);
            Assert.Equal(90, sharedBack.targetRotation);
            Assert.Equal(2, appBack.quantity);
        }

        [Fact]
        public void UnknownTypeNameUnwrapsToNull()
        {
            var wrapper = new SelfDescribingProtobufMessage { messageType = "Belsavel.Game.NoSuchMessage", messageData = new byte[0] };
            // A type name that resolves to nothing makes GetContainedMessage return null instead
            // of throwing.
            Assert.Null(ProtobufMessage.Deserialize<SelfDescribingProtobufMessage>(wrapper.Serialize()).GetContainedMessage());
        }
    }
}
