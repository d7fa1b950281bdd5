// The boot objects the program joins (StormAPI, GameContextController, ChangeEventController and
// LoginController beneath one root, the core models loaded) against a local HTTP listener that
// answers the game's requests with the ResponseMessage the test gives.
using System;
using System.Collections.Generic;
using System.IO;
using Belsavel.Core;
using Belsavel.Core.API;
using Belsavel.Core.ChangeEvents;
using Belsavel.Core.GameContext;
using Belsavel.Core.Initialization;
using Belsavel.Core.Protobuf;
using UnityEngine;

namespace Belsavel.Tests.Core
{
    public sealed class CoreRig : IDisposable
    {
        private readonly LocalHttpServer _server;

        // The requests received, in order; the answer for each comes from Answer.
        public readonly List<IAPIRequest> Requests = new List<IAPIRequest>();
        public Func<IAPIRequest, ResponseMessage> Answer = request => Success(null);
        public int HttpStatus = 200;

        public GameContextController GameContext { get; private set; }
        public ChangeEventController ChangeEvents { get; private set; }

        // dataPath: the persistent data folder of an earlier run (a restart); a new one by default.
        public CoreRig(string dataPath = null)
        {
            PlayerLoop.Reset();
            Application.persistentDataPath = dataPath ?? Path.Combine(Path.GetTempPath(), "coreA-tests", Guid.NewGuid().ToString("N"));
            ProtobufInit.Initialize();
            _server = new LocalHttpServer(Handle);
            AppConfig.Instance.CustomConnectUrl = _server.Url;

            var root = new GameObject("SharedInit");
            root.SetActive(false);
            root.AddComponent<StormAPI>();
            root.AddComponent<LoginController>();
            GameContext = new GameObject("GameContextController").AddComponent<GameContextController>();
            GameContext.transform.SetParent(root.transform);
            ChangeEvents = root.AddComponent<ChangeEventController>();
            ChangeEvents.gameContext = GameContext;
            root.SetActive(true);

            StormAPI.Instance.Init();
            new GameContextModelLoaderCore().LoadModels(GameContext);
            GameContext.Init();
        }

        private byte[] Handle(string path, byte[] body, out int status)
        {
            var request = (IAPIRequest)ProtobufMessage.Deserialize<SelfDescribingProtobufMessage>(body).GetContainedMessage();
            ResponseMessage response;
            lock (Requests)
            {
                Requests.Add(request);
                response = Answer(request);
            }
            status = HttpStatus;
            return response.Serialize();
        }

        public static ResponseMessage Success(GameContextMessage gameContext, params KeyValuePair<string, ProtobufMessage>[] models)
        {
            var response = new ResponseMessage();
            response.callResult.success = true;
            response.callResult.session = new SessionMessage { token = "session" };
            response.gameContext = gameContext == null ? null : gameContext.Serialize();
            response.modelKeys = new string[models.Length];
            response.modelValues = new byte[models.Length][];
            for (int i = 0; i < models.Length; i++)
            {
                response.modelKeys[i] = models[i].Key;
                response.modelValues[i] = new SelfDescribingProtobufMessage(models[i].Value).Serialize();
            }
            return response;
        }

        // A login answer as the server gives it: the context, the user and the constants.
        public static ResponseMessage LoginAnswer(uint changeEventVersion, UserInfoMessage user)
        {
            return Success(Context("sdv1", changeEventVersion), Model("UserInfo", user),
                Model("AppConstants", new Belsavel.Game.AppConstantsMessage { sharedConstants = new Belsavel.Core.AppConstants.SharedConstantsMessage() }));
        }

        public static GameContextMessage Context(string systemDataVersion, uint changeEventVersion)
        {
            return new GameContextMessage { SystemDataVersion = systemDataVersion, ChangeEventVersion = changeEventVersion };
        }

        public static KeyValuePair<string, ProtobufMessage> Model(string key, ProtobufMessage message)
        {
            return new KeyValuePair<string, ProtobufMessage>(key, message);
        }

        // Runs frames until the condition holds (the answers arrive on other threads).
        // A game context and its change-event queue, as SharedInit holds them, without a server.
        public static ChangeEventController LocalChangeEvents()
        {
            var context = new GameObject("GameContext").AddComponent<GameContextController>();
            context.Init();
            var changeEventsObject = new GameObject("ChangeEvents");
            changeEventsObject.SetActive(false);
            var changeEvents = changeEventsObject.AddComponent<ChangeEventController>();
            changeEvents.gameContext = context;
            changeEventsObject.SetActive(true);
            return changeEvents;
        }

        public static bool RunUntil(Func<bool> condition)
        {
            DateTime end = DateTime.Now.AddSeconds(10);
            while (!condition() && DateTime.Now < end)
            {
                PlayerLoop.RunFrame();
                System.Threading.Thread.Sleep(2);
            }
            return condition();
        }

        public void Dispose()
        {
            _server.Dispose();
            PlayerLoop.Reset();
            AppConfig.Instance.CustomConnectUrl = null;
        }
    }
}
