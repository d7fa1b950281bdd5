/*
 * Protobuf request envelope for API calls. It carries the method name, a context string, several
 * short string fields and any change events, each event wrapped as a
 * SelfDescribingProtobufMessage. The constructors chain, so every instance gets rf "protobuf" and
 * vsdrf "patch" before method and context are set. Two read-only properties derive flags from the
 * fields: IsBlockingCall is true only when ct is exactly "b", and ContainsChangeEvents is true
 * only for a non-empty array.
 */
using System;

using Belsavel.Core.ChangeEvents;
using Belsavel.Core.Protobuf;

using ProtoBuf;
namespace Belsavel.Core.API{
    [ProtoContract]
    public class RequestMessage : ProtobufMessage {
        [ProtoMember(1)]public string cv; //client protocol version
        [ProtoMember(2)]public string method;
        [ProtoMember(3)]public string ctx;
        [ProtoMember(4)]public string st;
        [ProtoMember(5)]public string sh;

        /* Semantics: controls serialization of:
        - gameContextMessage; patchMessage
        - modelMap; updatedModelMap
        */
        [ProtoMember(6)]public string rf;
        [ProtoMember(7)]public string vsdrf;

        [ProtoMember(8)]public string nflrt; // NON FATAL LOGIC ERROR RECOVERY TYPE
        [ProtoMember(9)]public string ct; // CALLING TYPE b:BLOCKING n:NON-BLOCKING u:UNIQUE

        [ProtoMember(10)]public SelfDescribingProtobufMessage[] changeEvents;

        [ProtoMember(11)]public string osName;


        /// <summary>
        /// The defaults set here reach every constructor, because the other two chain through
        /// this().
        /// </summary>
        public RequestMessage() {
            rf = "protobuf";
            vsdrf = "patch";
        }

        public RequestMessage(string method) : this() {
            this.method = method;
        }

        public RequestMessage(string method, string context) : this(method) {
            this.ctx = context;
        }

        public bool IsBlockingCall{
            get{
                if(string.IsNullOrEmpty(ct)){
                    return false;
                }
                // The comparison is ordinal and case-sensitive, so "B" yields false.
                return ct.Equals("b");
            }
        }
        
        public bool ContainsChangeEvents{
            get{
                // Both a null array and a zero-length array give false.
                return changeEvents != null && changeEvents.Length > 0; 
            }
        }

    }
}
