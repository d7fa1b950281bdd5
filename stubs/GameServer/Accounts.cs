// Stand-in for the game server: the players' accounts (device, session, change-event version, linked social ids,
// device token, the performance data last sent) with their own game-context models, kept in memory and, when a state file is given, in that file.
using System;
using System.Collections.Generic;
using System.IO;
using Belsavel.Core.Protobuf;
using Newtonsoft.Json;

namespace Belsavel.GameServer
{
    public class Account
    {
        public int id;
        public string deviceId;
        public string sessionToken;
        public uint changeEventVersion;
        public string deviceToken;
        public string socialProfile;
        public Dictionary<string, string> socialIds = new Dictionary<string, string>();
        // The Facebook ids of the player's friends who play (as the client last sent them).
        public List<string> friends = new List<string>();
        // The limited-time events whose rewards the player collected.
        public List<int> collectedEvents = new List<int>();
        // The frame rate and the load times (ms, by what was loaded) the game last sent.
        public float fpsAverage;
        public Dictionary<string, long> loadTimes = new Dictionary<string, long>();
        // The player's models by game-context key, as SelfDescribingProtobufMessage bytes.
        public Dictionary<string, byte[]> models = new Dictionary<string, byte[]>();

        public T Model<T>(string key) where T : ProtobufMessage
        {
            byte[] bytes;
            if (!models.TryGetValue(key, out bytes))
            {
                return null;
            }
            return ProtobufMessage.Deserialize<SelfDescribingProtobufMessage>(bytes).GetContainedMessage() as T;
        }

        public void SetModel(string key, ProtobufMessage message)
        {
            models[key] = new SelfDescribingProtobufMessage(message).Serialize();
        }
    }

    public class Accounts
    {
        private readonly string _file;
        private readonly List<Account> _all;

        public Accounts(string file)
        {
            _file = file;
            _all = file != null && File.Exists(file)
                ? JsonConvert.DeserializeObject<List<Account>>(File.ReadAllText(file))
                : new List<Account>();
        }

        public Account Find(Predicate<Account> match)
        {
            return _all.Find(match);
        }

        public Account BySession(string token)
        {
            return string.IsNullOrEmpty(token) ? null : _all.Find(a => a.sessionToken == token);
        }

        public Account BySocialIds(Dictionary<string, string> socialIds)
        {
            foreach (KeyValuePair<string, string> id in socialIds)
            {
                Account owner = _all.Find(a => a.socialIds.ContainsKey(id.Key) && a.socialIds[id.Key] == id.Value);
                if (owner != null && !string.IsNullOrEmpty(id.Value))
                {
                    return owner;
                }
            }
            return null;
        }

        // A new account starts at change event version 1 (its creation): the client takes a login's version 0 as unset
        // (it logs in again, and numbers its queued events from a version it set itself).
        public Account Create(string deviceId)
        {
            Account account = new Account { id = _all.Count + 1, deviceId = deviceId, changeEventVersion = 1 };
            _all.Add(account);
            return account;
        }

        /// <summary>
        /// A login opens a new session on the account.
        /// </summary>
        public void OpenSession(Account account)
        {
            account.sessionToken = Guid.NewGuid().ToString("N");
        }

        public void Save()
        {
            if (_file != null)
            {
                File.WriteAllText(_file, JsonConvert.SerializeObject(_all, Formatting.Indented));
            }
        }
    }
}
