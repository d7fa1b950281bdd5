// Stand-in for the game server and its CDN: the game data of the data folder. server.json holds the versions,
// maintenance.json the notice of the maintenance answer;
// system/<key>.json the system models (one game-context model key a file), user/<key>.json the models a new player
// starts with, cdn.json the asset bundles and the asset manifest. The JSON files hold the project's message objects;
// "$type" names the message type where the field's type doesn't (the root object, object-valued dictionaries).
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using Belsavel.Core.Protobuf;
using Belsavel.Game;
using Belsavel.Levels;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;

namespace Belsavel.GameServer
{
    public class GameData
    {
        public static readonly JsonSerializerSettings JsonSettings = new JsonSerializerSettings
        {
            TypeNameHandling = TypeNameHandling.Auto,
            ObjectCreationHandling = ObjectCreationHandling.Replace,
            MissingMemberHandling = MissingMemberHandling.Error,
            SerializationBinder = new MessageTypeBinder(),
            ContractResolver = new MessageContractResolver()
        };

        public readonly string Folder;
        public readonly Dictionary<string, ProtobufMessage> System = new Dictionary<string, ProtobufMessage>();
        public readonly Dictionary<string, ProtobufMessage> NewUser = new Dictionary<string, ProtobufMessage>();
        public readonly JObject Server;
        public readonly JObject Cdn;
        // The notice shown with the maintenance answer.
        public readonly ProtobufMessage MaintenanceNotice;

        public string SystemDataVersion { get; private set; }

        public GameData(string folder)
        {
            Folder = folder;
            Server = JObject.Parse(File.ReadAllText(Path.Combine(folder, "server.json")));
            Cdn = JObject.Parse(File.ReadAllText(Path.Combine(folder, "cdn.json")));
            MaintenanceNotice = Read(Path.Combine(folder, "maintenance.json"));
            foreach (string file in Directory.GetFiles(Path.Combine(folder, "system"), "*.json"))
            {
                System[Path.GetFileNameWithoutExtension(file)] = Read(file);
            }
            foreach (string file in Directory.GetFiles(Path.Combine(folder, "user"), "*.json"))
            {
                NewUser[Path.GetFileNameWithoutExtension(file)] = Read(file);
            }
            LevelsChanged();
        }

        public static ProtobufMessage Read(string file)
        {
            try
            {
                return JsonConvert.DeserializeObject<ProtobufMessage>(File.ReadAllText(file), JsonSettings);
            }
            catch (JsonException e)
            {
                throw new InvalidDataException(file + ": " + e.Message, e);
            }
        }

        public LevelDataDictionaryMessage Levels
        {
            get { return (LevelDataDictionaryMessage)System["LevelDatas"]; }
        }

        public AppLevelDataMessage Level(int levelId)
        {
            object level;
            return Levels.data.TryGetValue(levelId, out level) ? level as AppLevelDataMessage : null;
        }

        /// <summary>
        /// The client reads a level's board from appLevelRawMessage (the AppLevelMessage's bytes); the data files
        /// give appLevel itself. Then the system data has a new version.
        /// </summary>
        public void LevelsChanged()
        {
            foreach (object value in Levels.data.Values)
            {
                AppLevelDataMessage level = value as AppLevelDataMessage;
                if (level != null && level.appLevelRawMessage == null && level.appLevel != null)
                {
                    level.appLevelRawMessage = level.appLevel.Serialize();
                }
            }
            SystemChanged();
        }

        /// <summary>
        /// The levels as sent to the client: each board as its bytes (appLevelRawMessage) alone, appLevel null. Written
        /// inline, the board's tiles (net objects) nested in the dictionary's net-object values don't read back.
        /// </summary>
        public byte[] LevelsModel()
        {
            Dictionary<AppLevelDataMessage, AppLevelMessage> boards = new Dictionary<AppLevelDataMessage, AppLevelMessage>();
            foreach (object value in Levels.data.Values)
            {
                AppLevelDataMessage level = value as AppLevelDataMessage;
                if (level != null)
                {
                    boards[level] = level.appLevel;
                    level.appLevel = null;
                }
            }
            try
            {
                return new SelfDescribingProtobufMessage(Levels).Serialize();
            }
            finally
            {
                foreach (KeyValuePair<AppLevelDataMessage, AppLevelMessage> board in boards)
                {
                    board.Key.appLevel = board.Value;
                }
            }
        }

        /// <summary>
        /// The system data version: server.json's name for the data and a hash of the system models, so that
        /// every change of the data is a new version (clients then drop their SDV-cached data and manifests).
        /// </summary>
        public void SystemChanged()
        {
            List<string> keys = new List<string>(System.Keys);
            keys.Sort(StringComparer.Ordinal);
            using (SHA1 sha = SHA1.Create())
            using (MemoryStream all = new MemoryStream())
            {
                foreach (string key in keys)
                {
                    byte[] name = Encoding.UTF8.GetBytes(key);
                    all.Write(name, 0, name.Length);
                    byte[] bytes = System[key].Serialize();
                    all.Write(bytes, 0, bytes.Length);
                }
                byte[] hash = sha.ComputeHash(all.ToArray());
                SystemDataVersion = (string)Server["systemData"] + "-" + BitConverter.ToString(hash, 0, 6).Replace("-", "").ToLowerInvariant();
            }
        }

        /// <summary>
        /// Message type names resolve as ProtobufInit resolves them: names within Belsavel.Game to the app
        /// messages (002), the rest to the shared messages (003).
        /// </summary>
        public static Type ResolveMessageType(string formattedName)
        {
            string typeName = formattedName.Split(',')[0].Trim();
            Assembly assembly = typeName.Contains("Belsavel.Game") ? typeof(AppConstantsMessage).Assembly : typeof(ProtobufMessage).Assembly;
            return assembly.GetType(typeName) ?? Type.GetType(formattedName);
        }

        /// <summary>
        /// A dictionary message may be given as its keys and values arrays (for keys that are messages): they go
        /// into its data, as after a protobuf read.
        /// </summary>
        private class MessageContractResolver : DefaultContractResolver
        {
            protected override JsonContract CreateContract(Type objectType)
            {
                JsonContract contract = base.CreateContract(objectType);
                for (Type type = objectType; type != null; type = type.BaseType)
                {
                    if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(ProtobufDictionary<,>))
                    {
                        MethodInfo after = objectType.GetMethod("AfterProtobufDeserialize", Type.EmptyTypes);
                        contract.OnDeserializedCallbacks.Add((o, context) => after.Invoke(o, null));
                        break;
                    }
                }
                return contract;
            }
        }

        private class MessageTypeBinder : ISerializationBinder
        {
            public Type BindToType(string assemblyName, string typeName)
            {
                Type type = ResolveMessageType(typeName);
                if (type == null)
                {
                    throw new JsonSerializationException("Unknown message type " + typeName);
                }
                return type;
            }

            public void BindToName(Type serializedType, out string assemblyName, out string typeName)
            {
                assemblyName = null;
                typeName = serializedType.FullName;
            }
        }
    }
}
