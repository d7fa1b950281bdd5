using System;
using System.IO;
using System.Reflection;
using ProtoBuf;
using ProtoBuf.Meta;

namespace Belsavel.Core.Protobuf
{
    /// <summary>
    /// Base of every message. Serializes through the installed TypeModel (ProtobufInit installs
    /// the precompiled S8ProtobufTypeModel); instance Deserialize merges the bytes into this object.
    /// </summary>
    [Serializable]
    public class ProtobufMessage : ISerializableByteArray
    {
        public static TypeModel Model { get; private set; }

        public static void SetRuntimeTypeModel(TypeModel model)
        {
            Model = model;
        }

        /// <summary>
        /// Null bytes give null; empty bytes give a new, empty message.
        /// </summary>
        public static T Deserialize<T>(byte[] bytes) where T : ProtobufMessage
        {
            if (bytes == null)
            {
                return null;
            }
            using (MemoryStream stream = new MemoryStream(bytes))
            {
                return (T)Model.Deserialize(stream, null, typeof(T));
            }
        }

        public byte[] Serialize()
        {
            using (MemoryStream stream = new MemoryStream())
            {
                Model.Serialize(stream, this);
                return stream.ToArray();
            }
        }

        public void Deserialize(byte[] bytes)
        {
            using (MemoryStream stream = new MemoryStream(bytes))
            {
                Model.Deserialize(stream, this, GetType());
            }
        }

        /// <summary>
        /// Reads the whole stream content, wherever its position is (the HTTP requests hand over
        /// a stream they have written, and may have closed).
        /// </summary>
        public void Deserialize(MemoryStream stream)
        {
            Deserialize(stream.ToArray());
        }

        public string GetSerializationKey()
        {
            return GetType().FullName;
        }

        /// <summary>
        /// Patches this message with the members set in patchMessage; false when patchMessage is
        /// null or of another type.
        /// </summary>
        public bool TryPatch(ProtobufMessage patchMessage)
        {
            if (patchMessage == null || patchMessage.GetType() != GetType())
            {
                return false;
            }
            Patch(patchMessage);
            return true;
        }

        /// <summary>
        /// Copies every proto member that is set in patchMessage (not null, not the type's
        /// default) onto this message through its setter; a nested message present on both sides
        /// is patched in turn.
        /// </summary>
        protected virtual void Patch(ProtobufMessage patchMessage)
        {
            foreach (MemberInfo member in GetType().GetMembers(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance))
            {
                if (!Attribute.IsDefined(member, typeof(ProtoMemberAttribute)))
                {
                    continue;
                }
                FieldInfo field = member as FieldInfo;
                PropertyInfo property = member as PropertyInfo;
                if (property != null && (!property.CanRead || !property.CanWrite))
                {
                    continue;
                }
                Type type = field != null ? field.FieldType : property.PropertyType;
                object value = field != null ? field.GetValue(patchMessage) : property.GetValue(patchMessage, null);
                if (value == null || (type.IsValueType && value.Equals(Activator.CreateInstance(type))))
                {
                    continue;
                }
                ProtobufMessage current = (field != null ? field.GetValue(this) : property.GetValue(this, null)) as ProtobufMessage;
                if (current != null && current.TryPatch(value as ProtobufMessage))
                {
                    continue;
                }
                if (field != null)
                {
                    field.SetValue(this, value);
                }
                else
                {
                    property.SetValue(this, value, null);
                }
            }
        }

        /// <summary>
        /// Resolves a message type name through the model, so the model's DynamicTypeFormatting
        /// handlers (ProtobufInit: app or shared assembly) pick the assembly; null when unknown.
        /// </summary>
        internal static Type ResolveType(string typeName)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                Model.Serialize(stream, typeName);
                stream.Position = 0;
                using (ProtoReader reader = ProtoReader.Create(stream, Model, null, -1))
                {
                    reader.ReadFieldHeader();
                    return reader.ReadType();
                }
            }
        }
    }
}
