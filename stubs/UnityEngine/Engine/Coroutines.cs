// Stand-in for the Unity engine: coroutines and yield instructions (Coroutine, WaitForSeconds, WaitUntil, AsyncOperation, ...).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        internal readonly IEnumerator routine;
        internal string methodName;
        internal bool finished;
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        object waitFor;
        int waitFrame;
        bool waitInEndOfFrame;
        float resumeAt;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            this.routine = routine;
            stack.Push(routine);
        }

        internal bool IsReady(bool endOfFrame)
        {
            if (owner.destroyed)
            {
                Stop();
                return false;
            }
            bool nextFrame = Time.frameCount > waitFrame;
            if (waitFor is WaitForEndOfFrame)
                return endOfFrame && (nextFrame || !waitInEndOfFrame);
            if (endOfFrame || !nextFrame)
                return false;
            if (waitFor is WaitForSeconds)
                return Time.time >= resumeAt;
            if (waitFor is AsyncOperation)
                return ((AsyncOperation)waitFor).isDone;
            if (waitFor is Coroutine)
                return ((Coroutine)waitFor).finished;
            return true;
        }

        internal bool IsWaitingOn(object instruction) { return ReferenceEquals(waitFor, instruction); }

        // Runs the routine to its next yield; a yielded IEnumerator runs nested, at once.
        internal void Step()
        {
            while (!finished)
            {
                IEnumerator top = stack.Peek();
                bool more;
                try
                {
                    more = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e, owner);
                    Stop();
                    return;
                }
                if (finished)
                    return;
                if (!more)
                {
                    stack.Pop();
                    if (stack.Count == 0)
                    {
                        Stop();
                        PlayerLoop.ResumeWaitersOf(this);
                    }
                    continue;
                }
                object current = top.Current;
                if (current is IEnumerator)
                {
                    stack.Push((IEnumerator)current);
                    continue;
                }
                // Resumed after those that yielded before it, as the engine queues them (a routine that starts
                // another goes on after it).
                PlayerLoop.RemoveCoroutine(this);
                PlayerLoop.AddCoroutine(this);
                waitFor = current;
                waitFrame = Time.frameCount;
                waitInEndOfFrame = PlayerLoop.inEndOfFrame;
                if (current is WaitForSeconds)
                    resumeAt = Time.time + ((WaitForSeconds)current).seconds;
                return;
            }
        }

        internal void Stop()
        {
            finished = true;
            owner.coroutines.Remove(this);
            PlayerLoop.RemoveCoroutine(this);
        }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    /// <summary>
    /// The stub has no fixed physics step, so a coroutine that yields this resumes on the next
    /// frame like any value IsReady does not recognise; Unity resumes it after the next
    /// FixedUpdate.
    /// </summary>
    public sealed class WaitForFixedUpdate : YieldInstruction { }

    // Waits while keepWaiting holds; run as a nested IEnumerator, as the engine does.
    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current { get { return null; } }
        public bool MoveNext() { return keepWaiting; }
        public virtual void Reset() { }
    }

    public sealed class WaitForSecondsRealtime : CustomYieldInstruction
    {
        readonly float until;
        public WaitForSecondsRealtime(float time) { until = Time.realtimeSinceStartup + time; }
        public override bool keepWaiting { get { return Time.realtimeSinceStartup < until; } }
    }

    public sealed class WaitUntil : CustomYieldInstruction
    {
        readonly Func<bool> predicate;
        public WaitUntil(Func<bool> predicate) { this.predicate = predicate; }
        public override bool keepWaiting { get { return !predicate(); } }
    }

    public sealed class WaitWhile : CustomYieldInstruction
    {
        readonly Func<bool> predicate;
        public WaitWhile(Func<bool> predicate) { this.predicate = predicate; }
        public override bool keepWaiting { get { return predicate(); } }
    }

    public class AsyncOperation : YieldInstruction
    {
        Action<AsyncOperation> completedHandlers;

        public bool isDone { get; private set; }
        public float progress { get; internal set; }
        public int priority { get; set; }
        public bool allowSceneActivation { get; set; } = true;

        // Added after completion, a handler is called at once.
        public event Action<AsyncOperation> completed
        {
            add
            {
                if (isDone)
                    value(this);
                else
                    completedHandlers += value;
            }
            remove { completedHandlers -= value; }
        }

        /// <summary>
        /// Marks the operation done and sets progress to 1 whatever allowSceneActivation holds; in
        /// Unity a scene load with allowSceneActivation false stops at progress 0.9 and stays not
        /// done until it is set true.
        /// </summary>
        internal void SetDone()
        {
            if (isDone)
                return;
            progress = 1f;
            isDone = true;
            if (completedHandlers != null)
                completedHandlers(this);
        }
    }

    public class ResourceRequest : AsyncOperation
    {
        internal Object loaded;
        public Object asset { get { return loaded; } }
    }
}
