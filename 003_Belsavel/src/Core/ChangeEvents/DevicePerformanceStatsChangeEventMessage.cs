/*
 * Change event reporting an average frame rate, its deviation, a zoom level and a sample count as
 * four int fields after the required header.
 */
using ProtoBuf;
using Belsavel.Core.Protobuf;

namespace Belsavel.Core.ChangeEvents
{
    [ProtoContract]
    public class DevicePerformanceStatsChangeEventMessage : ProtobufMessage, IChangeEvent, ISerializableByteArray
    {
        [ProtoMember(1, IsRequired = true, Name = "changeEventMessage")]
        public ChangeEventMessage ChangeEventMessage { get; set; }

        /// <summary>
        /// Only the parameterless constructor exists, so callers assign these public fields after
        /// construction; each is 0 until set.
        /// </summary>
        [ProtoMember(2)]
        public int averageFrameRate;

        [ProtoMember(3)]
        public int frameRateDeviation;

        [ProtoMember(4)]
        public int zoomLevel;

        [ProtoMember(5)]
        public int numberOfSamples;

        public DevicePerformanceStatsChangeEventMessage()
        {
            this.ChangeEventMessage = new ChangeEventMessage();
        }
    }
}
