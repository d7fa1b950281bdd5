/*
 * Change event reporting client performance as one FPS sample and an array of load-time events,
 * with a ChangeEventMessage header created by the parameterless constructor.
 */
using ProtoBuf;
using Belsavel.Core;
using Belsavel.Core.ChangeEvents;
using Belsavel.Core.Protobuf;

namespace Belsavel.PerformanceTracking.ChangeEvents
{
    [ProtoContract]
    public class PerformanceTrackingChangeEventMessage : ProtobufMessage, IChangeEvent, ISerializableByteArray
    {
        [ProtoMember(1, IsRequired = true, Name = "changeEventMessage")]
        public ChangeEventMessage ChangeEventMessage { get; set; }

        [ProtoMember(2)]
        public FPSSampleMessage fpsSample;

        [ProtoMember(3)]
        public LoadTimeEventMessage[] loadTimes;

        public PerformanceTrackingChangeEventMessage()
        {
            this.ChangeEventMessage = new ChangeEventMessage();
        }

        /// <summary>
        /// Chains to the parameterless constructor so the header exists before the two payload
        /// references are stored exactly as passed.
        /// </summary>
        public PerformanceTrackingChangeEventMessage(FPSSampleMessage fpsSample, LoadTimeEventMessage[] loadTimes) : this()
        {
            this.fpsSample = fpsSample;
            this.loadTimes = loadTimes;
        }
    }
}
