/*
 * Holds the game context's version identifiers and locks its three property-backed values once
 * protobuf-net finishes deserializing. Before deserialization the record is reset and the lock
 * lifted. Each guarded setter then writes its field and records the name and value, and afterwards
 * the lock makes any later assignment throw. The public fields contentCdnVersion and cdnVersion
 * bypass setProperty, so they are neither locked nor recorded.
 */
namespace Belsavel.Core.GameContext
{
    [System.Serializable]
    [ProtoBuf.ProtoContract]
    public class GameContextMessage : Belsavel.Core.Protobuf.ProtobufMessage
    {
        /// <summary>
        /// Unused for now. Was used to identify a composite data from systemData+contentData.
        /// </summary>
        /// <value>The system data version.</value>
        [UnityEngine.SerializeField]
        string _systemDataVersion;
        
        [ProtoBuf.ProtoMember(1, Name = "systemDataVersion")]
        public string SystemDataVersion
        {
            get { return _systemDataVersion; }
            set 
            { 
                setProperty("SystemDataVersion",
                    () => 
                    {
                        _systemDataVersion = value;
                    }, value);
            }
        }

        [ProtoBuf.ProtoMember(2)]
        public string contentCdnVersion;

        [ProtoBuf.ProtoMember(3)]
        public string cdnVersion;

        [UnityEngine.SerializeField]
        uint _changeEventVersion;
        
        /// <summary>
        /// A timestamp for the changeEvents in sessionData
        /// We currently rely on the server's go2core calls to return this value.
        /// </summary>
        [ProtoBuf.ProtoMember(4, Name = "changeEventVersion")]
        [System.ComponentModel.DefaultValue(0)]
        public uint ChangeEventVersion
        {
            get { return _changeEventVersion; }
            set 
            { 
                // Because DefaultValue is 0, a version of 0 is left off the wire, so deserializing
                // it never runs this setter and records no entry.
                setProperty("ChangeEventVersion",
                    () => 
                    {
                        _changeEventVersion = value;
                    }, value );
            }
        }    

        [UnityEngine.SerializeField]
        string _systemDataPatchId;
        
        [ProtoBuf.ProtoMember(13, Name = "systemDataPatchId")]
        public string SystemDataPatchId
        {
            get { return _systemDataPatchId; }
            set 
            { 
                setProperty("SystemDataPatchId",
                    () => 
                    {
                        _systemDataPatchId = value;
                    }, value);
            }
        }
        
        /// <summary>
        /// Data that is stored based on the deserialization callbacks.
        /// </summary>
        /// <value>The deserialized properties.</value>
        public System.Collections.Generic.Dictionary<string, object> DeserializedProperties { get; private set; }
        
        /// <summary>
        /// Starts false, so a context built in code can be set freely until a deserialization or a
        /// Patch leaves it locked.
        /// </summary>
        bool _frozen;
        
        public GameContextMessage() : base()
        {
            this.DeserializedProperties = new System.Collections.Generic.Dictionary<string, object>();
        }
        
        /// <summary>
        /// Example: after deserializing changeEventVersion 42, DeserializedProperties maps
        /// "ChangeEventVersion" to 42, and a later set throws InvalidOperationException before the
        /// field changes.
        /// </summary>
        void setProperty(string propertyName, System.Action setter, object value)
        {
            if (_frozen) 
            {
                throw new System.InvalidOperationException("External modification of GameContext is not allowed.");
            }
            
            setter();
            this.DeserializedProperties[propertyName] = value;
        }


        [ProtoBuf.ProtoBeforeDeserialization]
        public void BeforeDeserialization()
        {
            // A new dictionary for each deserialization, so entries from an earlier payload do not
            // mix into this one's record.
            this.DeserializedProperties = new System.Collections.Generic.Dictionary<string, object>();
            _frozen = false;
        }
        
        [ProtoBuf.ProtoAfterDeserialization]
        public void AfterDeserialization()
        {
            _frozen = true;
        }

        
        protected override void Patch(Belsavel.Core.Protobuf.ProtobufMessage patchMessage)
        {
            // Sets the lock afterwards whatever its prior state, so even a never-deserialized
            // instance is locked after Patch.
            _frozen = false;
            base.Patch(patchMessage);
            _frozen = true;
        }

        public void ClearDeserializedProperties()
        {
            // Empties the record but leaves the lock as it is.
            this.DeserializedProperties.Clear();
        }
    }
}
