// M1: every type registered in S8ProtobufTypeModel serializes and deserializes back through ProtobufMessage.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Belsavel.Core;
using Belsavel.Core.Protobuf;
using ProtoBuf;
using Xunit;

namespace Belsavel.Tests.Messages
{
    public class TypeModelRoundTripTests
    {
        /// <summary>
        /// Reads the model's private static knownTypes table by reflection; each registered type
        /// maps to an int key.
        /// </summary>
        private static readonly Dictionary<Type, int> KnownTypes = (Dictionary<Type, int>)typeof(S8ProtobufTypeModel)
            .GetField("knownTypes", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);

        public static IEnumerable<object[]> Keys()
        {
            // Each key becomes its own theory case, in ascending order, so every registered type
            // is tested separately and a failure shows its key.
            return KnownTypes.Values.OrderBy(k => k).Select(k => new object[] { k });
        }

        [Theory]
        [MemberData(nameof(Keys))]
        public void RegisteredTypeRoundTrips(int key)
        {
            // This class has no constructor, so each case initializes the model itself before
            // using it.
            ProtobufInit.Initialize();
            // Finds the type again from its key, which relies on no two types sharing a key.
            Type type = KnownTypes.First(k => k.Value == key).Key;
            if (type.IsEnum)
            {
                // Enums have no members to fill, so every declared value is written through the
                // model and read back on its own, and the method then returns.
                foreach (object value in Enum.GetValues(type))
                {
                    var stream = new MemoryStream();
                    ProtobufMessage.Model.Serialize(stream, value);
                    stream.Position = 0;
                    Assert.Equal(value, ProtobufMessage.Model.Deserialize(stream, null, type));
                }
                return;
            }

            var message = (ProtobufMessage)Fill(type, 0);
            // AppLevelDataMessage rebuilds appLevel from the raw bytes it carries once it is read.
            FieldInfo raw = type.GetField("appLevelRawMessage");
            if (raw != null)
            {
                // The raw bytes are set to the serialized filled appLevel, so the appLevel rebuilt
                // on read matches the one being compared.
                raw.SetValue(message, ((ProtobufMessage)type.GetField("appLevel").GetValue(message)).Serialize());
            }
            byte[] bytes = message.Serialize();

            ProtobufMessage back;
            // Types with a parameterless constructor that the model can create go through the
            // static Deserialize<T>; the others are built by New and then read into.
            if (type.GetConstructor(Type.EmptyTypes) != null && !Uncreatable.Contains(type.Name))
            {
                back = (ProtobufMessage)typeof(ProtobufMessage).GetMethods().Single(m => m.Name == "Deserialize" && m.IsGenericMethodDefinition)
                    .MakeGenericMethod(type).Invoke(null, new object[] { bytes });
            }
            else
            {
                back = New(type);
                back.Deserialize(bytes);
            }

            // Diff returns null when everything matches and otherwise a path to the first
            // difference, which becomes the failure message.
            Assert.Null(Diff(type, message, back, type.Name));
            // Writing the read-back message must give the same bytes, so a member that is read but
            // written differently shows up here.
            Assert.Equal(bytes, back.Serialize());
            // Every enum member of an enum-typed field goes over the wire and back.
            foreach (MemberInfo member in Members(type).Where(m => MemberType(m).IsEnum))
            {
                foreach (object value in Enum.GetValues(MemberType(member)))
                {
                    // Changes the filled message itself; each value is read into a fresh instance,
                    // so earlier values cannot linger.
                    SetValue(member, message, value);
                    ProtobufMessage copy = New(type);
                    copy.Deserialize(message.Serialize());
                    Assert.Equal(value, GetValue(member, copy));
                }
            }
        }

        // The model's Read never creates these (it throws ThrowCannotCreateInstance), so they are read into an instance.
        private static readonly string[] Uncreatable = { "OrderBoardDiscardTicketChangeEventMessage", "OrderBoardUpdateTicketsMessage" };

        /// <summary>
        /// Shared by every Fill call and never reset, so each primitive or string gets a new value;
        /// two keys filled one after another, such as 12 and 13, never collide.
        /// </summary>
        private static int counter;

        private static ProtobufMessage New(Type type)
        {
            // Without a parameterless constructor, the first public one is called with default
            // value types and null references.
            ConstructorInfo ctor = type.GetConstructor(Type.EmptyTypes) ?? type.GetConstructors()[0];
            return (ProtobufMessage)ctor.Invoke(ctor.GetParameters().Select(p => p.ParameterType.IsValueType ? Activator.CreateInstance(p.ParameterType) : null).ToArray());
        }

        private static Type Generic(Type type, string name)
        {
            // Walks the base chain and matches by name prefix, because a generic definition's name
            // carries its arity, as in ProtobufDictionary`2; returns null when no base matches.
            for (Type t = type; t != null; t = t.BaseType)
            {
                if (t.IsGenericType && t.GetGenericTypeDefinition().Name.StartsWith(name))
                {
                    return t;
                }
            }
            return null;
        }

        // Members the model writes: [ProtoMember] fields and properties the caller can set, or the data of a dictionary / list message.
        private static IEnumerable<MemberInfo> Members(Type type)
        {
            if (Generic(type, "ProtobufDictionary") != null)
            {
                return new MemberInfo[] { Generic(type, "ProtobufDictionary").GetField("data") };
            }
            if (Generic(type, "ProtobufList") != null)
            {
                return new MemberInfo[] { Generic(type, "ProtobufList").GetField("values") };
            }
            // Only public instance members marked ProtoMember that the test can both read and set;
            // get-only properties are skipped.
            return type.GetMembers(BindingFlags.Public | BindingFlags.Instance)
                .Where(m => m.IsDefined(typeof(ProtoMemberAttribute), true))
                .Where(m => m is FieldInfo || (m is PropertyInfo && ((PropertyInfo)m).GetSetMethod() != null));
        }

        private static Type MemberType(MemberInfo member)
        {
            return member is FieldInfo ? ((FieldInfo)member).FieldType : ((PropertyInfo)member).PropertyType;
        }

        private static object GetValue(MemberInfo member, object target)
        {
            return member is FieldInfo ? ((FieldInfo)member).GetValue(target) : ((PropertyInfo)member).GetValue(target);
        }

        private static void SetValue(MemberInfo member, object target, object value)
        {
            if (member is FieldInfo) ((FieldInfo)member).SetValue(target, value);
            else ((PropertyInfo)member).SetValue(target, value);
        }

        // A non-default value for every member, two entries for every collection; nesting stops after a few levels.
        private static object Fill(Type type, int depth)
        {
            counter++;
            // Enums take the last value Enum.GetValues returns.
            if (type.IsEnum) { Array values = Enum.GetValues(type); return values.GetValue(values.Length - 1); }
            if (type == typeof(string)) return "s" + counter;
            if (type == typeof(bool)) return true;
            if (type == typeof(byte[])) return new byte[] { 1, 2, (byte)counter };
            if (type.IsPrimitive) return Convert.ChangeType(counter, type);
            // Members typed object get an IntArrayMessage, a concrete message the model can write.
            if (type == typeof(object)) return Fill(typeof(IntArrayMessage), depth + 1);
            // Leaves are handled above this check, so they fill at any depth; deeper messages and
            // collections return null, and their member stays unset.
            if (depth > 4) return null;
            // The element is the array's element type or the last generic argument: the value of a
            // Dictionary or the item of a List.
            Type element = type.IsArray ? type.GetElementType() : type.IsGenericType ? type.GetGenericArguments().Last() : null;
            // If the element or the key cannot be filled, the whole collection stays null; a List
            // of messages at depth 4, for example, asks for a message at depth 5, gets null and
            // returns null.
            if (element != null && (Fill(element, depth + 1) == null || Fill(type.GetGenericArguments().FirstOrDefault() ?? element, depth + 1) == null))
            {
                return null;
            }
            if (type.IsArray)
            {
                Array array = Array.CreateInstance(element, 2);
                array.SetValue(Fill(element, depth + 1), 0);
                array.SetValue(Fill(element, depth + 1), 1);
                return array;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                var list = (IList)Activator.CreateInstance(type);
                list.Add(Fill(element, depth + 1));
                list.Add(Fill(element, depth + 1));
                return list;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Dictionary<,>))
            {
                var dictionary = (IDictionary)Activator.CreateInstance(type);
                // Indexer assignment would overwrite a repeated key rather than throw, but the
                // counter keeps the two keys distinct.
                dictionary[Fill(type.GetGenericArguments()[0], depth + 1)] = Fill(element, depth + 1);
                dictionary[Fill(type.GetGenericArguments()[0], depth + 1)] = Fill(element, depth + 1);
                return dictionary;
            }
            // Any other type is taken to be a message, and each of its members is filled one level
            // deeper.
            ProtobufMessage message = New(type);
            foreach (MemberInfo member in Members(type))
            {
                object value = Fill(MemberType(member), depth + 1);
                if (value != null) SetValue(member, message, value);
            }
            return message;
        }

        private static string Diff(Type type, object expected, object actual, string path)
        {
            // A null expected value is a member Fill left unset, so whatever came back is
            // accepted.
            if (expected == null) return null;
            if (actual == null) return path + " lost";
            // Object-typed members are compared by the runtime type of the expected value.
            if (type == typeof(object)) type = expected.GetType();
            if (type.IsPrimitive || type.IsEnum || type == typeof(string)) return expected.Equals(actual) ? null : path + ": " + expected + " != " + actual;
            if (expected is IDictionary)
            {
                // Keys may be messages without value equality, so entries are compared in order.
                var e = (IDictionary)expected;
                var a = (IDictionary)actual;
                Type[] kv = type.GetGenericArguments();
                // The keys and values of both sides become arrays of the declared key and value
                // types and go through the list branch below.
                return Diff(kv[0].MakeArrayType(), e.Keys.Cast<object>().ToArray(), a.Keys.Cast<object>().ToArray(), path + ".Keys")
                    ?? Diff(kv[1].MakeArrayType(), e.Values.Cast<object>().ToArray(), a.Values.Cast<object>().ToArray(), path + ".Values");
            }
            if (expected is IList)
            {
                var e = (IList)expected;
                var a = (IList)actual;
                // Counts are compared first, so the element loop never indexes past the shorter
                // list.
                if (e.Count != a.Count) return path + " count " + e.Count + " != " + a.Count;
                Type element = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
                for (int i = 0; i < e.Count; i++)
                {
                    string d = Diff(element, e[i], a[i], path + "[" + i + "]");
                    if (d != null) return d;
                }
                return null;
            }
            // A message read back as another type, such as its base, is reported here before its
            // members are walked.
            if (expected.GetType() != actual.GetType()) return path + " read as " + actual.GetType();
            foreach (MemberInfo member in Members(expected.GetType()))
            {
                // Recurses with the member name added to the path, and the first difference found
                // ends the walk.
                string d = Diff(MemberType(member), GetValue(member, expected), GetValue(member, actual), path + "." + member.Name);
                if (d != null) return d;
            }
            return null;
        }
    }
}
