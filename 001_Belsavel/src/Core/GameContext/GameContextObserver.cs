/*
 * A Unity component that watches one named game context property through a controller assigned in
 * the inspector. Subscribe must be called explicitly. It drops any earlier subscription, then
 * registers this component with the provider, and refuses with a warning when the name or the
 * provider is missing. Each OnNext stores the latest value in the public field and raises
 * GameContextUpdated with the name and value, and destroying the component disposes the
 * subscription.
 */
using UnityEngine;
using Belsavel.Core;
using Belsavel.Core.API;
using Belsavel.Core.GameContext;
using System;

namespace Belsavel.Core.GameContext
{
    [AddComponentMenu("")]
    public class GameContextObserver : MonoBehaviour, IPropertyObserver<GameContextMessage>
    {
        [MultiplePropertyDrawer("DefaultGameObjectName", "DisableInspectorOnPlay")]
        public string propertyName;
        /// <summary>
        /// Holds the last pushed value and stays null until the first notification after Subscribe.
        /// </summary>
        public object value;
        [DisableInspectorOnPlay]
        public GameContextController provider;

        private IDisposable _unsubscriber;

        public event Action<string, object> GameContextUpdated = delegate {};

        public virtual void OnNext(GameContextMessage gameContext, object propertyValue)
        {
            value = propertyValue;
            GameContextUpdated(propertyName, value);
        }

        public virtual void OnCompleted()
        {
            // do nothing
        }

        public virtual void OnError(Exception exception)
        {
            Debug.LogWarning(exception.Message);
        }

        public string GetObservedProperty()
        {
            return propertyName;
        }

        protected virtual void OnDestroy()
        {
            if (_unsubscriber != null)
            {
                _unsubscriber.Dispose();
            }
        }

        public void Subscribe()
        {
            // Disposing first means calling Subscribe twice leaves one registration, and a later
            // call that fails its checks leaves none.
            if (_unsubscriber != null)
            {
                _unsubscriber.Dispose();
            }

            if (string.IsNullOrEmpty(propertyName))
            {
                Debug.LogWarning("Key to observe not specified. Will not subscribe for notifications for class: " + GetType(), this);
                return;
            }

            if (provider == null)
            {
                Debug.LogWarning("Provider not specified. Will not subscribe for notifications for class: " + GetType(), this);
                return;
            }

            _unsubscriber = provider.Subscribe(this);
        }
    }
}
