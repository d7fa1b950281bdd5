/*
 * Protobuf form of a Unity Vector3, stored as three floats.
 */
using System;
using UnityEngine;
using ProtoBuf;
using Belsavel.Core.Protobuf;

namespace Belsavel.Core.Protobuf
{
    [Serializable]
    [ProtoContract]
    public class Vector3Message : ProtobufMessage
    {
        public Vector3Message() : base() { }

        /// <summary>
        /// Builds a new Vector3 on each read; there is no setter, so changes to the result never
        /// reach x, y or z.
        /// </summary>
        public Vector3 Vec3
        {
            get { return new Vector3(x, y, z); }
        }

        [ProtoMember(1)]
        public float x;
        
        [ProtoMember(2)]
        public float y;
        
        [ProtoMember(3)]
        public float z;
    }
}
