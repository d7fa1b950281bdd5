/*
 * Summarizes frame-rate samples as an average, a standard deviation and a minimum, plus three
 * bucket arrays. The arrays are separate fields, and nothing here checks their lengths against
 * each other.
 */
namespace Belsavel.PerformanceTracking.ChangeEvents
{
    [ProtoBuf.ProtoContract]
    public class FPSSampleMessage : Belsavel.Core.Protobuf.ProtobufMessage
    {
        [ProtoBuf.ProtoMember(1)]
        public float fpsAvg;
        
        [ProtoBuf.ProtoMember(2)]
        public float fpsStdDeviation;
        
        [ProtoBuf.ProtoMember(3)]
        public float fpsMin;
        
        [ProtoBuf.ProtoMember(4)]
        public int[] fpsBuckets;
        
        [ProtoBuf.ProtoMember(5)]
        public int[] fpsBucketCounts;

        [ProtoBuf.ProtoMember(6)]
        public float[] fpsBucketTimes;
    }
}
