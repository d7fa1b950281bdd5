using System;
using TypeReferences;
using UnityEngine;

namespace Belsavel.GameModes
{
    /// <summary>
    /// Holds the current game mode. Enabling another mode leaves the current one (will/did leave)
    /// and enters the new one with the given listeners (will/did enter); enabling the current mode
    /// again re-enters it (with the new listeners, if any are given). Disabling the current mode
    /// returns to the initial mode.
    /// </summary>
    public class GameModeManager : Singleton<GameModeManager>
    {
        [ClassExtends(typeof(GameMode))]
        public ClassTypeReference initialGameMode;

        private GameMode _currentGameMode;

        public Type CurrentGameModeType
        {
            get { return _currentGameMode == null ? null : _currentGameMode.GetType(); }
        }

        public Type InitialGameModeType
        {
            get
            {
                return initialGameMode != null && initialGameMode.Type != null ? initialGameMode.Type : typeof(LocalBoardMode);
            }
        }

        public void EnableInitialGameMode()
        {
            EnableGameMode(InitialGameModeType);
        }

        public T EnableGameMode<T>(IGameModeListener[] listeners = null) where T : GameMode
        {
            return (T)EnableGameMode(typeof(T), listeners);
        }

        public GameMode EnableGameMode(Type gameModeType, IGameModeListener[] listeners = null)
        {
            if (_currentGameMode != null && _currentGameMode.GetType() == gameModeType)
            {
                if (listeners != null)
                {
                    _currentGameMode.Subscribe(listeners);
                }
                _currentGameMode.WillReenterGameMode();
                _currentGameMode.DidReenterGameMode();
                return _currentGameMode;
            }

            LeaveCurrentGameMode();

            _currentGameMode = (GameMode)Activator.CreateInstance(gameModeType);
            _currentGameMode.Subscribe(listeners);
            _currentGameMode.WillEnterGameMode();
            _currentGameMode.DidEnterGameMode();
            return _currentGameMode;
        }

        public void DisableGameMode<T>() where T : GameMode
        {
            if (_currentGameMode is T)
            {
                EnableInitialGameMode();
            }
        }

        private void LeaveCurrentGameMode()
        {
            if (_currentGameMode == null)
            {
                return;
            }

            GameMode leaving = _currentGameMode;
            leaving.WillLeaveGameMode();
            leaving.DidLeaveGameMode();
            leaving.Unsubscribe();
        }
    }
}
