// Stand-in for the Unity engine: the player loop (one frame at a time, for the start program and tests) and Time.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float unscaledTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        public static float realtimeSinceStartup { get { return unscaledTime; } }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float timeScale { get; set; } = 1f;
        public static int frameCount { get; internal set; }
    }

    // Runs the engine's frames: downloads finished, Start, Update, coroutines, animators, LateUpdate, end-of-frame coroutines, destroys, scene loads.
    public static class PlayerLoop
    {
        // Simulated seconds a frame lasts (unscaled).
        public static float FrameDelta = 1f / 60f;
        // When true, each frame waits for the wall clock to reach the simulated time (for a running program).
        public static bool RealTime;

        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
        static readonly List<Action> perFrame = new List<Action>();
        static readonly Stopwatch clock = Stopwatch.StartNew();
        static float fixedAccumulator;
        internal static bool inEndOfFrame;

        // As in the engine, an exception a thread of the game leaves unhandled is logged and ends that thread, not the player.
        static PlayerLoop()
        {
            System.Runtime.ExceptionServices.ExceptionHandling.SetUnhandledExceptionHandler(e => { Debug.LogException(e); return true; });
        }

        class Invocation
        {
            public MonoBehaviour target;
            public string method;
            public float due, repeat;
        }

        public static void RunFrames(int frames)
        {
            for (int i = 0; i < frames; i++)
                RunFrame();
        }

        // Runs frames until the condition holds; false if it still doesn't after maxFrames.
        public static bool RunUntil(Func<bool> condition, int maxFrames)
        {
            for (int i = 0; i < maxFrames; i++)
            {
                if (condition())
                    return true;
                RunFrame();
            }
            return condition();
        }

        public static void RunFrame()
        {
            // What was destroyed between frames (by the start program or a test) is gone before the next frame, as the
            // engine's end of frame would have it.
            ProcessDestroys();
            if (RealTime)
            {
                double wait = Time.unscaledTime + FrameDelta - clock.Elapsed.TotalSeconds;
                if (wait > 0)
                    Thread.Sleep(TimeSpan.FromSeconds(wait));
            }
            Time.frameCount++;
            Time.unscaledDeltaTime = FrameDelta;
            Time.unscaledTime += FrameDelta;
            Time.deltaTime = FrameDelta * Time.timeScale;
            Time.time += Time.deltaTime;
            Input.NextFrame();
            WWW.CompleteArrived();
            SceneManager.ProcessPendingLoads();

            fixedAccumulator += Time.deltaTime;
            while (fixedAccumulator >= Time.fixedDeltaTime && Time.fixedDeltaTime > 0f)
            {
                fixedAccumulator -= Time.fixedDeltaTime;
                CallAll("FixedUpdate");
            }

            RunStarts();
            CallAll("Update");
            RunInvokes();
            StepCoroutines(false);
            foreach (Action a in perFrame.ToArray())
                a();
            CallAll("LateUpdate");
            ProcessDestroys();
            inEndOfFrame = true;
            StepCoroutines(true);
            inEndOfFrame = false;
            ProcessDestroys();
        }

        // Calls OnApplicationPause(paused) on every live script, as the engine does when the app is sent to the background.
        public static void SendApplicationPause(bool paused) { Broadcast("OnApplicationPause", paused); }
        // Quitting, the engine tells the scripts, then unloads the scenes: their objects are disabled and destroyed.
        internal static void SendApplicationQuit()
        {
            Broadcast("OnApplicationQuit");
            DestroyScenes();
        }

        // Destroys the objects of the scenes (registered assets stay), and those their scripts make as they go (a singleton
        // reached from an OnDestroy), so none is left, as in a new process.
        static void DestroyScenes()
        {
            List<GameObject> roots;
            while ((roots = GameObject.LiveObjects().FindAll(go => go.transform.parent == null)).Count > 0)
                GameObject.DestroyTrees(roots);
        }

        // Destroys the objects of the scenes, so the next start finds none; clears the loop and Time (between tests).
        public static void Reset()
        {
            DestroyScenes();
            behaviours.Clear();
            coroutines.Clear();
            invokes.Clear();
            destroys.Clear();
            SceneManager.ClearPendingLoads();
            Time.time = Time.unscaledTime = Time.deltaTime = Time.unscaledDeltaTime = 0f;
            Time.timeScale = 1f;
            Time.frameCount = 0;
            fixedAccumulator = 0f;
            Input.ResetInput();
        }

        internal static void Register(MonoBehaviour mb) { behaviours.Add(mb); }

        // Engine parts that run once a frame (animators).
        internal static void AddPerFrame(Action a) { perFrame.Add(a); }

        static List<MonoBehaviour> LiveBehaviours()
        {
            behaviours.RemoveAll(b => b.destroyed);
            return new List<MonoBehaviour>(behaviours);
        }

        internal static void RunStarts()
        {
            foreach (MonoBehaviour mb in LiveBehaviours())
                if (!mb.destroyed && mb.onEnabled && !mb.started)
                {
                    mb.started = true;
                    mb.Call("Start");
                }
        }

        static void CallAll(string method)
        {
            foreach (MonoBehaviour mb in LiveBehaviours())
                if (!mb.destroyed && mb.onEnabled && mb.started)
                    mb.Call(method);
        }

        static void Broadcast(string method, params object[] args)
        {
            foreach (MonoBehaviour mb in LiveBehaviours())
                if (!mb.destroyed && mb.onEnabled)
                    mb.Call(method, args);
        }

        internal static void AddCoroutine(Coroutine c) { coroutines.Add(c); }
        internal static void RemoveCoroutine(Coroutine c) { coroutines.Remove(c); }

        // A coroutine waiting on one that just finished goes on at once, as in the engine.
        internal static void ResumeWaitersOf(Coroutine finished)
        {
            foreach (Coroutine c in coroutines.ToArray())
                if (!c.finished && c.IsWaitingOn(finished))
                    c.Step();
        }

        static void StepCoroutines(bool endOfFrame)
        {
            foreach (Coroutine c in coroutines.ToArray())
                if (!c.finished && c.IsReady(endOfFrame))
                    c.Step();
        }

        internal static void AddInvoke(MonoBehaviour target, string method, float time, float repeat)
        {
            invokes.Add(new Invocation { target = target, method = method, due = Time.time + time, repeat = repeat });
        }

        internal static void CancelInvokes(MonoBehaviour target, string method)
        {
            invokes.RemoveAll(i => i.target == (object)target && (method == null || i.method == method));
        }

        static void RunInvokes()
        {
            foreach (Invocation i in invokes.ToArray())
            {
                if (i.target.destroyed)
                {
                    invokes.Remove(i);
                    continue;
                }
                if (Time.time < i.due || !invokes.Contains(i) || !i.target.go.activeInHierarchy)
                    continue;
                if (i.repeat > 0f)
                    i.due += i.repeat;
                else
                    invokes.Remove(i);
                i.target.Call(i.method);
            }
        }

        internal static void ScheduleDestroy(Object obj, float delay)
        {
            destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
        }

        static void ProcessDestroys()
        {
            List<KeyValuePair<Object, float>> due = destroys.FindAll(d => d.Value <= Time.time);
            destroys.RemoveAll(d => d.Value <= Time.time);
            foreach (KeyValuePair<Object, float> d in due)
                if (!d.Key.destroyed)
                    d.Key.DestroyNow();
        }
    }
}
