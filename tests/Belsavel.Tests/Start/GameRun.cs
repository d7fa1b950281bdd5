// The game run from its start (start/'s scenes, the player loop) against the game-server stand-in, both in this
// process; each run has its own device folder (persistentDataPath) and players.
using System;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using Belsavel.Core.ChangeEvents;
using Belsavel.Core.GameContext;
using Belsavel.GameServer;
using Belsavel.Start;
using UnityEngine;
using Xunit;

namespace Belsavel.Tests.Start
{
    public sealed class GameRun : IDisposable
    {
        public readonly GameServer.GameServer Server;
        public readonly string Folder;

        public GameRun()
        {
            PlayerLoop.Reset();
            Folder = Path.Combine(Parent, Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Folder);
            Application.persistentDataPath = Path.Combine(Folder, "device");
            Server = new GameServer.GameServer(Path.Combine(AppContext.BaseDirectory, "data"));
            Server.Start(0);
        }

        /// <summary>
        /// Starts the game as the engine does: the boot scene, against the given server (this one by default).
        /// </summary>
        public void Boot(string serverUrl = null)
        {
            PlayerLoop.Reset();
            DropTheLastRunsListeners();
            // A start is a new process: the Facebook SDK is not started yet (the game starts it once a process).
            typeof(Belsavel.Social.FacebookHelper).GetField("initialized", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
            // Nor does it hold a session in memory: it reads the one kept on the device when it starts.
            typeof(Soomla.Profile.SoomlaProfile).GetField("_user", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            typeof(Facebook.Unity.AccessToken).GetProperty("CurrentAccessToken").SetValue(null, null);
            Scenes.Install(serverUrl ?? Server.Url, Scenes.Game);
            Scenes.Boot();
        }

        /// <summary>
        /// A start after a stop is a new process's: the plain objects of the last run (the managers it set up once its
        /// login was done) no longer hear the game context's updates, so none queues a change event on the cached game
        /// context's load, before the change events cached at the stop are restored.
        /// </summary>
        private static void DropTheLastRunsListeners()
        {
            FieldInfo field = typeof(GameContextController).GetField("OnGameContextUpdated", BindingFlags.Static | BindingFlags.NonPublic);
            Delegate listeners = (Delegate)field.GetValue(null);
            foreach (Delegate listener in listeners.GetInvocationList())
            {
                Type owner = listener.Target == null ? null : listener.Target.GetType();
                if (owner != null && owner.Assembly == field.DeclaringType.Assembly && !(listener.Target is UnityEngine.Object)
                    && !owner.IsDefined(typeof(CompilerGeneratedAttribute), false))
                {
                    listeners = Delegate.Remove(listeners, listener);
                }
            }
            field.SetValue(null, listeners);
        }

        /// <summary>
        /// The server can be reached again (after a boot against another address): the build's settings point at it.
        /// </summary>
        public void Reconnect()
        {
            Scenes.Install(Server.Url, Scenes.Game);
        }

        /// <summary>
        /// Runs frames (the server answers in real time) until the condition holds; false after the time limit.
        /// </summary>
        public static bool RunUntil(Func<bool> condition, float seconds = 20f)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!condition())
            {
                if (DateTime.Now > end)
                {
                    return false;
                }
                PlayerLoop.RunFrame();
                Thread.Sleep(1);
            }
            return true;
        }

        /// <summary>
        /// The change events queued so far, sent and applied by the server (as the game's timer sends them); waits for
        /// the game to have the server's answer too.
        /// </summary>
        public void Send()
        {
            ChangeEventController changeEvents = ChangeEventController.Instance;
            changeEvents.FlushChangeEvents();
            Assert.True(RunUntil(() => changeEvents.PendingChangeEvents.IsEmpty && changeEvents.ChangeEvents.IsEmpty
                && Player(1).changeEventVersion == changeEvents.ChangeEvents.NextChangeEventVersion - 1), "the server did not apply the change events");
        }

        public Account Player(int id)
        {
            return Server.Accounts.Find(a => a.id == id);
        }

        public void Dispose()
        {
            PlayerLoop.Reset();
            Server.Dispose();
        }

        // The runs' folders. The game writes its cache on threads of its own that may outlast a run, so a run's folder
        // is only removed by a later run, once it is old.
        private static readonly string Parent = Path.Combine(Path.GetTempPath(), "belsavel-start");

        static GameRun()
        {
            foreach (string folder in Directory.Exists(Parent) ? Directory.GetDirectories(Parent) : new string[0])
            {
                if (Directory.GetLastWriteTimeUtc(folder) < DateTime.UtcNow.AddMinutes(-10))
                {
                    Directory.Delete(folder, true);
                }
            }
        }
    }
}
