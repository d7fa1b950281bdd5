namespace Belsavel.Core.API
{
    [ProtoBuf.ProtoContract]
    public class ErrorMessage : Belsavel.Core.Protobuf.ProtobufMessage
    {
        public enum ErrorCode
        {
            /// <summary>
            /// A server code, not an enum tag; IsMaintenanceError compares the int code field
            /// against it.
            /// </summary>
            MaintenanceErrorCode = -1999,
        }

        /// <summary>
        /// An internal grouping for helping to handle various error types.
        /// </summary>
        public enum ErrorType
        {
            /// Default type
            UnknownResponse,
        
            /// Internet Connection issues
            HTTPError,
        
            /// Server response contains a non-zero result
            CallResultError,

            /// The server refused the change events and sent its own game context to resync with
            /// (StormAPI also marks such a refusal so)
            SyncError,
        }

        [ProtoBuf.ProtoMember(1)]
        public string message;

        [ProtoBuf.ProtoMember(2)]
        public int code;

        /// <summary>
        /// A missing field deserializes to UnknownResponse, the first member, which
        /// IsConnectionError counts as a connection error.
        /// </summary>
        [ProtoBuf.ProtoMember(3)]
        public ErrorType errorType;


        public ErrorMessage() : base()
        {
        }

        public ErrorMessage(string message) : this()
        {
            this.message = message;
        }

        public ErrorMessage(string message, int code) : this(message)
        {
            this.code = code;
        }

        public ErrorMessage(string message, int code, ErrorType errorType) : this(message, code)
        {
            this.errorType = errorType;
        }
        
        /// <summary>
        /// An error of unknown type is treated as a connection problem as well as an HTTP failure.
        /// </summary>
        public bool IsConnectionError { get { return errorType == ErrorType.HTTPError || errorType == ErrorType.UnknownResponse; } }
        
        public bool IsMaintenanceError { get { return code == (int)ErrorCode.MaintenanceErrorCode; } }
    }
}
