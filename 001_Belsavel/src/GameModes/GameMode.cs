/*
 * Abstract base for game modes that fans each lifecycle step out two ways. First it raises a
 * static event carrying the concrete mode type, shared by all modes. Then it broadcasts to the
 * listener array handed to Subscribe. The private EventHandler turns that array into six multicast
 * delegates and flags each listener as subscribed. IsActive compares against GameModeManager's
 * current mode type.
 */
using System;

namespace Belsavel.GameModes
{
    public abstract class GameMode
    {
        /// <summary>
        /// These events are static, so subscribers hear every mode and filter by the Type argument.
        /// The empty delegate lets them be invoked with no subscribers without a null check.
        /// </summary>
        public static event Action<Type> WillEnterGameModeEvent = delegate { };
        public static event Action<Type> DidEnterGameModeEvent = delegate { };

        public static event Action<Type> WillReenterGameModeEvent = delegate { };
        public static event Action<Type> DidReenterGameModeEvent = delegate { };

        public static event Action<Type> WillLeaveGameModeEvent = delegate { };
        public static event Action<Type> DidLeaveGameModeEvent = delegate { };

        public IGameModeHandler Handler { get; set; }

        private EventHandler _eventHandler = new EventHandler();

        protected GameMode()
        {
        }

        public static bool IsActive<T>()
        {
            return IsActive(typeof (T));
        }

        /// <summary>
        /// Uses exact Type equality, so when a subclass is current, IsActive for its base type is
        /// false.
        /// </summary>
        public static bool IsActive(Type gameModeType)
        {
            return Singleton<GameModeManager>.Instance.CurrentGameModeType == gameModeType;
        }

        /// <summary>
        /// Replaces any earlier listener array; calling it with no argument just drops the current
        /// subscriptions.
        /// </summary>
        public void Subscribe(IGameModeListener[] listeners = null)
        {
            _eventHandler.Subscribe(listeners);
        }

        public void Unsubscribe()
        {
            _eventHandler.Unsubscribe();
        }

        /// <summary>
        /// Raises the global event first, then this instance's listeners. Overrides call base
        /// before their own work, so both run ahead of mode-specific steps.
        /// </summary>
        public virtual void WillEnterGameMode(){
            WillEnterGameModeEvent(GetType());
            _eventHandler.BroadcastWillEnterGameMode();
        }

        public virtual void DidEnterGameMode(){
            DidEnterGameModeEvent(GetType());
            _eventHandler.BroadcastDidEnterGameMode();
        }

        public virtual void WillReenterGameMode()
        {
            WillReenterGameModeEvent(GetType());
            _eventHandler.BroadcastWillReenterGameMode();
        }

        public virtual void DidReenterGameMode()
        {
            DidReenterGameModeEvent(GetType());
            _eventHandler.BroadcastDidReenterGameMode();
        }

        public virtual void WillLeaveGameMode(){
            WillLeaveGameModeEvent(GetType());
            _eventHandler.BroadcastWillLeaveGameMode();
        }

        public virtual void DidLeaveGameMode(){
            DidLeaveGameModeEvent(GetType());
            _eventHandler.BroadcastDidLeaveGameMode();
        }

        private class EventHandler
        {
            /// <summary>
            /// Kept so Unsubscribe can remove exactly the delegates Subscribe added.
            /// </summary>
            private IGameModeListener[] _listeners;

            private event Action WillEnterGameMode = delegate { };
            private event Action DidEnterGameMode = delegate { };
            private event Action WillReenterGameMode = delegate { };
            private event Action DidReenterGameMode = delegate { };
            private event Action WillLeaveGameMode = delegate { };
            private event Action DidLeaveGameMode = delegate { };

            public void Subscribe(IGameModeListener[] listeners)
            {
                // Unsubscribing first keeps repeated Subscribe calls from stacking duplicate
                // delegates. Unsubscribe leaves _listeners in place, so after Subscribe(null) a
                // later Unsubscribe walks the old array again. That removes nothing but sets
                // IsSubscribed to false again.
                Unsubscribe();

                if (listeners == null)
                {
                    return;
                }

                // Stores the caller's array reference, not a copy, so changing its elements later
                // changes which listeners Unsubscribe detaches.
                this._listeners = listeners;

                // A null element throws NullReferenceException when its method group is read,
                // after the earlier elements have already been added.
                for (int i = 0; i < listeners.Length; i++)
                {
                    WillEnterGameMode += _listeners[i].WillEnterGameMode;
                    DidEnterGameMode += _listeners[i].DidEnterGameMode;
                    WillReenterGameMode += _listeners[i].WillReenterGameMode;
                    DidReenterGameMode += _listeners[i].DidReenterGameMode;
                    WillLeaveGameMode += _listeners[i].WillLeaveGameMode;
                    DidLeaveGameMode += _listeners[i].DidLeaveGameMode;

                    _listeners[i].IsSubscribed = true;
                }
            }

            public void Unsubscribe()
            {
                if (_listeners == null)
                {
                    return;
                }

                for (int i = 0; i < _listeners.Length; i++)
                {
                    WillEnterGameMode -= _listeners[i].WillEnterGameMode;
                    DidEnterGameMode -= _listeners[i].DidEnterGameMode;
                    WillReenterGameMode -= _listeners[i].WillReenterGameMode;
                    DidReenterGameMode -= _listeners[i].DidReenterGameMode;
                    WillLeaveGameMode -= _listeners[i].WillLeaveGameMode;
                    DidLeaveGameMode -= _listeners[i].DidLeaveGameMode;

                    _listeners[i].IsSubscribed = false;
                }
            }

            /// <summary>
            /// Invokes the multicast delegate, which runs listeners in the order they were
            /// subscribed, after the empty initial delegate.
            /// </summary>
            public void BroadcastWillEnterGameMode()
            {
                WillEnterGameMode();
            }

            public void BroadcastDidEnterGameMode()
            {
                DidEnterGameMode();
            }

            public void BroadcastWillReenterGameMode()
            {
                WillReenterGameMode();
            }

            public void BroadcastDidReenterGameMode()
            {
                DidReenterGameMode();
            }

            public void BroadcastWillLeaveGameMode()
            {
                WillLeaveGameMode();
            }

            public void BroadcastDidLeaveGameMode()
            {
                DidLeaveGameMode();
            }
        }
    }
}
