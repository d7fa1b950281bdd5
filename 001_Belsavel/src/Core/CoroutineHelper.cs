using System;
using System.Collections;
using UnityEngine;

namespace Belsavel.Core
{
    /// <summary>
    /// Runs a coroutine on an object of its own, so it goes on whatever object started it. The
    /// helper destroys itself when the coroutine ends or is stopped; a coroutine can wait for it
    /// by yielding it.
    /// </summary>
    public class CoroutineHelper : MonoBehaviour, IEnumerator
    {
        private bool _isRunning;
        private Action _onComplete;

        // Raised when the coroutine ends; true when it was stopped.
        public event Action<bool> CoroutineFinished = delegate {};

        public static new CoroutineHelper StartCoroutine(IEnumerator routine)
        {
            return StartCoroutine(routine, null);
        }

        /// <summary>
        /// dontDestroyOnLoad: the coroutine goes on across scene loads.
        /// </summary>
        public static CoroutineHelper StartCoroutine(IEnumerator routine, Action onComplete, bool dontDestroyOnLoad = true)
        {
            GameObject helperObject = new GameObject("CoroutineHelper");
            if (dontDestroyOnLoad)
            {
                DontDestroyOnLoad(helperObject);
            }
            CoroutineHelper helper = helperObject.AddComponent<CoroutineHelper>();
            helper._isRunning = true;
            helper._onComplete = onComplete;
            ((MonoBehaviour)helper).StartCoroutine(helper.Run(routine));
            return helper;
        }

        public static CoroutineHelper WaitOneFrame(Action action)
        {
            return StartCoroutine(OneFrame(), action);
        }

        private static IEnumerator OneFrame()
        {
            yield return null;
        }

        private IEnumerator Run(IEnumerator routine)
        {
            yield return routine;
            _isRunning = false;
            if (_onComplete != null)
            {
                _onComplete();
            }
            CoroutineFinished(false);
            Destroy(gameObject);
        }

        public bool IsRunning()
        {
            return _isRunning;
        }

        public void Stop()
        {
            StopAllCoroutines();
            if (_isRunning)
            {
                _isRunning = false;
                CoroutineFinished(true);
            }
            Destroy(gameObject);
        }

        public object Current
        {
            get { return null; }
        }

        public bool MoveNext()
        {
            return _isRunning;
        }

        public void Reset()
        {
        }
    }
}
