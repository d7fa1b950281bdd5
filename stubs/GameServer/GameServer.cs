// Stand-in for the game server and its CDN: an HTTP listener on 127.0.0.1. A game call
// is POST /<method> with a SelfDescribingProtobufMessage of the request and is answered with a ResponseMessage; the CDN
// is GET /cdn/<os>/... (CdnFile); GET /help is the help page (the data's help.html). Answers come from the request,
// the data folder (GameData) and the players' state (Accounts).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using Belsavel.Core.API;
using Belsavel.Core.ChangeEvents;
using Belsavel.Core.GameContext;
using Belsavel.Core.Protobuf;
using Belsavel.DisplayNotice;
using ProtoBuf;

namespace Belsavel.GameServer
{
    public partial class GameServer : IDisposable
    {
        private static readonly object _modelLock = new object();

        private readonly HttpListener _listener = new HttpListener();
        private readonly object _lock = new object();

        public readonly GameData Data;
        public readonly Accounts Accounts;

        public string Url { get; private set; }

        // When set, every game call answers the maintenance error with this message.
        public string MaintenanceMessage { get; set; }

        public GameServer(string dataFolder, string stateFile = null)
        {
            InstallModel();
            Data = new GameData(dataFolder);
            Accounts = new Accounts(stateFile);
        }

        /// <summary>
        /// The precompiled model, with message type names resolved as the client's ProtobufInit resolves them.
        /// </summary>
        private static void InstallModel()
        {
            lock (_modelLock)
            {
                if (ProtobufMessage.Model != null)
                {
                    return;
                }
                ProtobufMessage.SetRuntimeTypeModel(new Belsavel.Core.Protobuf.S8ProtobufTypeModel());
                ProtobufMessage.Model.DynamicTypeFormatting += (sender, args) =>
                {
                    if (args.Type == null && !string.IsNullOrEmpty(args.FormattedName))
                    {
                        args.Type = GameData.ResolveMessageType(args.FormattedName);
                    }
                };
            }
        }

        /// <summary>
        /// Listens on 127.0.0.1 at the port (0: a free one).
        /// </summary>
        public void Start(int port)
        {
            if (port == 0)
            {
                TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }
            Url = "http://127.0.0.1:" + port;
            // The help page's address in the data is relative to the server: made whole with its URL.
            Belsavel.Game.AppConstantsMessage constants = (Belsavel.Game.AppConstantsMessage)Data.System["AppConstants"];
            constants.sharedConstants.helpUrl = Url + "/" + constants.sharedConstants.helpUrl;
            Data.SystemChanged();
            _listener.Prefixes.Add(Url + "/");
            _listener.Start();
            new Thread(Serve) { IsBackground = true, Name = "GameServer" }.Start();
        }

        public void Dispose()
        {
            _listener.Close();
        }

        private void Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = _listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                ThreadPool.QueueUserWorkItem(_ => Answer(context));
            }
        }

        private void Answer(HttpListenerContext context)
        {
            string path = context.Request.Url.AbsolutePath.TrimStart('/');
            int status = 200;
            byte[] answer;
            try
            {
                if (context.Request.HttpMethod == "POST")
                {
                    MemoryStream body = new MemoryStream();
                    context.Request.InputStream.CopyTo(body);
                    lock (_lock)
                    {
                        answer = Call(path, body.ToArray()).Serialize();
                    }
                }
                else
                {
                    answer = path == "help" ? File.ReadAllBytes(Path.Combine(Data.Folder, "help.html")) : CdnFile(path);
                    if (answer == null)
                    {
                        status = 404;
                        answer = Encoding.UTF8.GetBytes("Not found: " + path);
                    }
                    Log("GET /" + path + ": " + status);
                }
            }
            catch (Exception e)
            {
                status = 500;
                answer = Encoding.UTF8.GetBytes(e.ToString());
                Log("/" + path + ": " + e);
            }
            try
            {
                context.Response.StatusCode = status;
                context.Response.ContentType = status == 200 && path.StartsWith("cdn/") ? "application/octet-stream" : path == "help" ? "text/html" : "application/x-protobuf";
                context.Response.OutputStream.Write(answer, 0, answer.Length);
                context.Response.Close();
            }
            catch (Exception)
            {
                // The client went away.
            }
        }

        private static void Log(string line)
        {
            Console.WriteLine("[server] " + line);
        }

        /// <summary>
        /// One game call: the request's method, its session, its change events, then the method's answer.
        /// </summary>
        public ResponseMessage Call(string method, byte[] body)
        {
            IAPIRequest request = null;
            try
            {
                request = ReadRequest(ProtobufMessage.Deserialize<SelfDescribingProtobufMessage>(body));
            }
            catch (Exception e)
            {
                Log(method + ": unreadable request (" + e.Message + ")");
            }
            if (request == null || request.RequestMessage == null)
            {
                return Error(null, "Not a game request", 400);
            }
            if (MaintenanceMessage != null)
            {
                Log(method + ": maintenance");
                return Maintenance();
            }

            Account account;
            ResponseMessage response;
            if (method == "login" || method == "socialLogin")
            {
                LoginMessage login = method == "login" ? request as LoginMessage : ((Belsavel.Core.SocialSignOn.SocialLoginMessage)request).loginMessage;
                account = LoginAccount(login, method == "socialLogin");
                response = ApplyChangeEvents(account, request.RequestMessage) ?? Login(account, request.RequestMessage.st);
            }
            else
            {
                account = Accounts.BySession(request.RequestMessage.st);
                if (account == null)
                {
                    response = Error(null, "No session: log in first", 401);
                }
                else
                {
                    response = ApplyChangeEvents(account, request.RequestMessage) ?? Method(method, request, account);
                }
            }
            Accounts.Save();
            Log(method + (account != null ? " (player " + account.id + ")" : "") + ": "
                + (response.callResult.success ? "ok" : "error " + response.callResult.error.code + " " + response.callResult.error.message)
                + (account != null ? ", changeEventVersion " + account.changeEventVersion : ""));
            return response;
        }

        /// <summary>
        /// The request inside the wrapper. Some requests have no parameterless constructor (the client only writes
        /// them, and the precompiled model creates none): they are read into an instance made without a constructor.
        /// </summary>
        private static IAPIRequest ReadRequest(SelfDescribingProtobufMessage wrapped)
        {
            Type type = wrapped == null ? null : GameData.ResolveMessageType(wrapped.messageType);
            if (type == null)
            {
                return null;
            }
            object instance = type.GetConstructor(Type.EmptyTypes) == null ? RuntimeHelpers.GetUninitializedObject(type) : null;
            using (MemoryStream stream = new MemoryStream(wrapped.messageData))
            {
                return ProtobufMessage.Model.Deserialize(stream, instance, type) as IAPIRequest;
            }
        }

        /// <summary>
        /// Change events come in version order, following the account's version; those at or below it were applied
        /// before (a request sent again) and are skipped. A gap or a step back is a sync error, and nothing of the
        /// request is applied.
        /// </summary>
        private ResponseMessage ApplyChangeEvents(Account account, RequestMessage envelope)
        {
            if (!envelope.ContainsChangeEvents)
            {
                return null;
            }
            List<IChangeEvent> events = new List<IChangeEvent>();
            uint expected = account.changeEventVersion + 1;
            foreach (SelfDescribingProtobufMessage wrapped in envelope.changeEvents)
            {
                IChangeEvent changeEvent = wrapped.GetContainedMessage() as IChangeEvent;
                if (changeEvent != null && changeEvent.ChangeEventMessage == null)
                {
                    ReadChangeEventMessage(changeEvent, wrapped.messageData);
                }
                if (changeEvent == null || changeEvent.ChangeEventMessage == null)
                {
                    return Error(account, "Not a change event: " + wrapped.messageType, 400);
                }
                uint version = changeEvent.ChangeEventMessage.version;
                if (version <= account.changeEventVersion && events.Count == 0)
                {
                    continue;
                }
                if (version != expected)
                {
                    ResponseMessage error = Error(account, "Sync error: change event version " + version + ", expected " + expected, SyncErrorCode);
                    GameContextMessage context = new GameContextMessage();
                    context.ChangeEventVersion = account.changeEventVersion;
                    error.gameContext = context.Serialize();
                    return error;
                }
                events.Add(changeEvent);
                expected++;
            }
            foreach (IChangeEvent changeEvent in events)
            {
                Apply(account, changeEvent);
                account.changeEventVersion = changeEvent.ChangeEventMessage.version;
            }
            return null;
        }

        public const int SyncErrorCode = 409;

        /// <summary>
        /// Some change events declare their ChangeEventMessage (field 1) with a private setter, which the precompiled
        /// model reads but cannot set: the field is read here from the event's bytes and set on the event.
        /// </summary>
        private static void ReadChangeEventMessage(IChangeEvent changeEvent, byte[] data)
        {
            using (MemoryStream stream = new MemoryStream(data))
            using (ProtoReader reader = ProtoReader.Create(stream, ProtobufMessage.Model, null, data.Length))
            {
                int field;
                while ((field = reader.ReadFieldHeader()) > 0)
                {
                    if (field != 1 || reader.WireType != WireType.String)
                    {
                        reader.SkipField();
                        continue;
                    }
                    ChangeEventMessage message = ProtobufMessage.Deserialize<ChangeEventMessage>(ProtoReader.AppendBytes(null, reader));
                    changeEvent.GetType().GetProperty("ChangeEventMessage").SetValue(changeEvent, message);
                }
            }
        }

        /// <summary>
        /// The maintenance error, with the notice (the data's, with the maintenance message) that the client shows.
        /// </summary>
        private ResponseMessage Maintenance()
        {
            ResponseMessage response = Error(null, MaintenanceMessage, (int)ErrorMessage.ErrorCode.MaintenanceErrorCode);
            MandatoryNoticeMessage notice = ProtobufMessage.Deserialize<MandatoryNoticeMessage>(Data.MaintenanceNotice.Serialize());
            notice.text = MaintenanceMessage;
            DisplayNoticesMessage notices = new DisplayNoticesMessage { displayNotices = new List<object> { notice } };
            response.modelKeys = new[] { "DisplayNotices" };
            response.modelValues = new[] { new SelfDescribingProtobufMessage(notices).Serialize() };
            return response;
        }

        private ResponseMessage Error(Account account, string message, int code)
        {
            ResponseMessage response = new ResponseMessage(new ErrorMessage(message, code, ErrorMessage.ErrorType.CallResultError));
            response.callResult.serverTime = ServerTime;
            if (account != null)
            {
                response.callResult.session = new SessionMessage { token = account.sessionToken };
            }
            return response;
        }

        private static int ServerTime
        {
            get { return (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds(); }
        }

        private ResponseMessage Success(Account account, ProtobufMessage returnMessage)
        {
            ResponseMessage response = new ResponseMessage();
            response.callResult.success = true;
            response.callResult.serverTime = ServerTime;
            response.callResult.session = new SessionMessage { token = account.sessionToken };
            if (returnMessage != null)
            {
                response.callResult.returnMessage = new SelfDescribingProtobufMessage(returnMessage);
            }
            return response;
        }

        /// <summary>
        /// The whole game context: the versions, the system models and the player's own.
        /// </summary>
        private ResponseMessage Full(Account account, ProtobufMessage returnMessage)
        {
            ResponseMessage response = Success(account, returnMessage);
            response.gameContext = Context(account, true).Serialize();
            List<string> keys = new List<string>(Data.System.Keys);
            // A model of the player's own in place of the system's (their BundlePacksInfo) is sent once.
            keys.AddRange(account.models.Keys.Where(key => !Data.System.ContainsKey(key)));
            SetModels(response, account, keys);
            return response;
        }

        /// <summary>
        /// A patch of the game context (the change-event version, and the system data version when the call changed
        /// the data, not a player's own copy of it) with the models the call changed.
        /// </summary>
        private ResponseMessage Patch(Account account, ProtobufMessage returnMessage, params string[] changedModels)
        {
            ResponseMessage response = Success(account, returnMessage);
            bool systemChanged = false;
            foreach (string key in changedModels)
            {
                systemChanged |= Data.System.ContainsKey(key) && !account.models.ContainsKey(key);
            }
            response.patchGameContext = Context(account, systemChanged).Serialize();
            SetModels(response, account, changedModels);
            return response;
        }

        private GameContextMessage Context(Account account, bool withSystemData)
        {
            GameContextMessage context = new GameContextMessage();
            if (withSystemData)
            {
                context.SystemDataVersion = Data.SystemDataVersion;
                context.contentCdnVersion = (string)Data.Server["contentCdnVersion"];
                context.cdnVersion = (string)Data.Server["cdnVersion"];
            }
            context.ChangeEventVersion = account.changeEventVersion;
            return context;
        }

        private void SetModels(ResponseMessage response, Account account, ICollection<string> keys)
        {
            List<string> modelKeys = new List<string>();
            List<byte[]> modelValues = new List<byte[]>();
            foreach (string key in keys)
            {
                byte[] value;
                if (!account.models.TryGetValue(key, out value))
                {
                    value = key == "LevelDatas" ? Data.LevelsModel() : new SelfDescribingProtobufMessage(Data.System[key]).Serialize();
                }
                modelKeys.Add(key);
                modelValues.Add(value);
            }
            response.modelKeys = modelKeys.ToArray();
            response.modelValues = modelValues.ToArray();
        }
    }
}
