/*
 * Reports one load-time measurement: an identifier, the load time in milliseconds, whether it
 * timed out, and whether it happened on first launch.
 */
using System;
using ProtoBuf;
using Belsavel.Core.Protobuf;


namespace Belsavel.PerformanceTracking.ChangeEvents
{
    [ProtoContract()]
	[Serializable]
    public class LoadTimeEventMessage: ProtobufMessage
    {
        public LoadTimeEventMessage() {}
        /// <summary>
        /// The id argument is stored in identifier and loadTime in loadTimeMS, so callers pass
        /// milliseconds.
        /// </summary>
        public LoadTimeEventMessage(string id, long loadTime, bool timedOut, bool isFirstLaunch)
        {
            this.identifier = id;
            this.loadTimeMS = loadTime;
            this.timedOut = timedOut;
            this.isFirstLaunch = isFirstLaunch;
        }

        [ProtoMember(1)]
        public string identifier;
        
        [ProtoMember(2)]
        public long loadTimeMS;

        [ProtoMember(3)]
        public bool timedOut;

        [ProtoMember(4)]
        public bool isFirstLaunch;
    }
}
