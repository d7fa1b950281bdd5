using Belsavel.Core.API;
using Belsavel.Core.AppConstants;
using Belsavel.Core.GameContext;
using Belsavel.Core.Initialization;
using UnityEngine;

namespace Belsavel.Core
{
    /// <summary>
    /// Logs the player in to the game server. With async login the game runs from the cached game
    /// context while the login goes on in the background: a non-blocking login is sent once
    /// SharedInit has gone on to the game (or failed to). A login that gets no answer within the
    /// shared constants' TimedOutLoginDelay, or that is forced (forceTimedOutLogin), is sent again.
    /// </summary>
    public class LoginController : Singleton<LoginController>, IAPIRequestObserver
    {
        public static event StormAPI.APIRequestCallback OnLoginSuccess = delegate {};
        public static event StormAPI.APIRequestCallback OnLoginError = delegate {};

        public bool supportsAsyncLogin;
        public bool dontUseBootstrap;
        public bool isLoggedIn;
        public bool forceTimedOutLogin;

        private bool _isLoggingIn;
        private bool _isBlockingLogin = true;
        private float _loginRequestTime;
        private bool _gameStarted;
        private bool _sendWhenGameStarts;

        public bool UseAsyncLogin()
        {
            return supportsAsyncLogin;
        }

        /// <summary>
        /// isBlocking: the game waits for this login; a non-blocking login runs behind a game
        /// already started from the cache.
        /// </summary>
        public void Login(bool isBlocking = true)
        {
            _isBlockingLogin = isBlocking;
            _isLoggingIn = true;
            forceTimedOutLogin = false;
            _loginRequestTime = Time.realtimeSinceStartup;
            _sendWhenGameStarts = !isBlocking && !_gameStarted;
            if (!_sendWhenGameStarts)
            {
                Send();
            }
        }

        private void Send()
        {
            LoginMessage message = new LoginMessage().Initialize();
            if (SystemDataVersion.IsInstantiated())
            {
                message.systemDataVersion = SystemDataVersion.Instance.SDV;
            }
            StormAPI.Instance.PerformRequest(message, this);
        }

        private void Awake()
        {
            SharedInit.OnAdvancedToGame += HandleGameStarted;
            SharedInit.OnFailedToAdvancedToGame += HandleFailedToStartGame;
        }

        protected override void OnDestroy()
        {
            SharedInit.OnAdvancedToGame -= HandleGameStarted;
            SharedInit.OnFailedToAdvancedToGame -= HandleFailedToStartGame;
            base.OnDestroy();
        }

        private void HandleGameStarted()
        {
            _gameStarted = true;
            if (_sendWhenGameStarts)
            {
                _sendWhenGameStarts = false;
                Send();
            }
        }

        private void HandleFailedToStartGame(string reason, int code)
        {
            HandleGameStarted();
        }

        private void Update()
        {
            if (isLoggedIn || !UseAsyncLogin())
            {
                return;
            }

            if (forceTimedOutLogin || (_isLoggingIn && HasLoginTimedOut()))
            {
                Login(_isBlockingLogin);
            }
        }

        private bool HasLoginTimedOut()
        {
            if (!SharedConstants.IsAvailable() || SharedConstants.Instance.TimedOutLoginDelay <= 0)
            {
                return false;
            }
            return Time.realtimeSinceStartup - _loginRequestTime > SharedConstants.Instance.TimedOutLoginDelay;
        }

        public void OnAPIRequestSuccess(IAPIRequest request, ResponseMessage response)
        {
            // The game context asked for the login again (it sent a stale change event version).
            if (forceTimedOutLogin)
            {
                return;
            }
            _isLoggingIn = false;
            isLoggedIn = true;
            OnLoginSuccess(request, response);
        }

        public void OnAPIRequestError(IAPIRequest request, ResponseMessage response)
        {
            _isLoggingIn = false;
            isLoggedIn = false;
            OnLoginError(request, response);
        }
    }
}
