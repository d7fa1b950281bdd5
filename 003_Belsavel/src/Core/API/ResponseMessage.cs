using Belsavel.Core.GameContext;
using Belsavel.Core.Protobuf;

using System.Collections.Generic;
using ProtoBuf;
namespace Belsavel.Core.API{
    [ProtoContract]
    public class ResponseMessage : ProtobufMessage {

        //All API calls may contain either a serialized games model or a patch of that model.
        //Additionally the server tells us the format it has serialized 'gameContext' with via
        //GameContextSerializationFormat below - the game client then uses this format to
        //deserialize and construct an in memory GameContext. This allows the game client or
        //server to upgrade their formats independently! This allows full backwards compatibility.

        [ProtoMember(1)]public CallResultMessage callResult;
        [ProtoMember(2)]public byte[] gameContext;
        [ProtoMember(3)]public byte[] patchGameContext;

        //a game model is a collection of objects decorated by ProtoMember or 'S8SyncModelAttribute'
        [ProtoMember(4)]public string[] modelKeys;
        /// <summary>
        /// Parallel to modelKeys: entry i holds the serialized value for key i, so both arrays must
        /// stay the same length.
        /// </summary>
        [ProtoMember(5)]public byte[][] modelValues;

        [ProtoMember(6)]public string[] patchedModelKeys;
        [ProtoMember(7)]public byte[][] patchedModelValues;

        /// <summary>
        /// Not a ProtoMember, so it is never serialized and starts null.
        /// </summary>
        public Dictionary<string, ProtobufMessage> deserializedModelMessages = null;

        public ResponseMessage() {
            // callResult starts non-null, but deserialization can replace it; HasError and
            // ErrorMessage dereference it without a check, unlike SessionToken.
            callResult = new CallResultMessage();
        }

        public ResponseMessage(ErrorMessage errorMessage) : this() {
            callResult.error = errorMessage;
            callResult.success = false;
        }

        public string SessionToken {
            get{
                if(callResult == null){
                    return null;
                }
                return callResult.SessionToken;
            }
        }
        

        /// <summary>
        /// True whenever success is false, including the default state before any result is set.
        /// </summary>
        public bool HasError {
            get {
                return !callResult.success;
            }
        }
        
        public bool ForceConnectionErrorDialog {
            get {
                return callResult.forceConnectionErrorDialog;
            }
        }

        public bool IsConnectionError{
            get{
                if(this.ErrorMessage == null){
                    return false;
                }
                return this.ErrorMessage.IsConnectionError;
            }
        }

        public bool IsMaintenanceError{
            get{
                if(this.ErrorMessage == null){
                    return false;
                }
                return this.ErrorMessage.IsMaintenanceError;
            }
        }

        /// <summary>
        /// A failed call with no error attached yields a fresh error with code -1 and
        /// CallResultError type, so failures never read as null; successful calls always return
        /// null.
        /// </summary>
        public ErrorMessage ErrorMessage {
            get {
                if(!callResult.success){
                    if(callResult.error == null){
                        return new ErrorMessage("Unknown Error in API call", -1){errorType = ErrorMessage.ErrorType.CallResultError };
                    } else {
                        return callResult.error;
                    }
                }
                return null;
            }
        }
    }
}
