/*
 * Owns the local FPS, server FPS, load-time and connection-error trackers, adding any that are
 * missing to its own object. It switches them on or off together, first from the inspector flag in
 * Awake and later whenever a game-context update includes AppConstants. While enabled, it
 * subscribes to ChangeEventController.OnWillSendChangeEvents. On each send it flushes the server
 * FPS and load-time data into one performance change event and raises OnPerformanceDataFlushed.
 * The static PerfTracker property holds the most recently assigned instance and keeps it across
 * scene loads.
 */
using System;
using Belsavel.Core;
using Belsavel.Core.ChangeEvents;
using Belsavel.Core.GameContext;

namespace Belsavel.PerformanceTracking
{
    using UnityEngine;
    using UnityEngine.SceneManagement;
    
    public class PerformanceTracker : MonoBehaviour
    {
        public FPSTracker FPSLocalTracker { get; private set; }
        public FPSServerTracker FPSServerTracker { get; private set; }
        public LoadTimeTracker LoadTimeTracker { get; private set; }
        public ConnectionErrorTracker ConnectionErrorTracker { get; private set; }

        [SerializeField]
        private bool _enableTrackingOnAwake;
        private bool _isTrackingEnabled;

        private static PerformanceTracker _performanceTracker;
        public static PerformanceTracker PerfTracker
        {
            get
            {
                return _performanceTracker;
            }
            set
            {
                // A second assignment only logs a warning; the new instance still replaces the
                // stored one.
                if(_performanceTracker != null) {
                    // NOTE:
                    // if you see this printed out in console when you are making sure there's only one instance of this 
                    // persistent singleton, and you are switching scenes, then that means there's more than one performanc
                    // e tracker instance in that scene and you should fix
                    // (BUT DONT DESTROY BECAUSE SOMETHING ALWAYS RELIES ON FIRST ONE)
                    Debug.LogWarning("Already assigned PerfTracker, do not create a new one");
                }
                _performanceTracker = value;
                // Unity applies this to the component's whole GameObject, which keeps the tracker
                // and its sibling trackers alive across scene loads.
                DontDestroyOnLoad(_performanceTracker);
            }
        }

        /// <summary>
        /// The empty default handler lets TrackData raise the event without a null check.
        /// </summary>
        public static event Action OnPerformanceDataFlushed = () => {};

        #region Unity
        private void Awake()
        {
            GameContextController.OnGameContextUpdated += HandleOnGameContextUpdated;

            // The trackers must exist before EnablePerformanceTracking runs, because it calls into
            // each of them. Existing components are reused instead of duplicated.
            FPSLocalTracker = this.GetOrAddComponent<FPSTracker>();
            FPSServerTracker = this.GetOrAddComponent<FPSServerTracker>();
            LoadTimeTracker = this.GetOrAddComponent<LoadTimeTracker>();
            ConnectionErrorTracker = this.GetOrAddComponent<ConnectionErrorTracker>();

            EnablePerformanceTracking(_enableTrackingOnAwake);

            // Assigned after setup and whether or not tracking is on, so the static accessor is
            // available even when tracking starts disabled.
            PerfTracker = this;
        }

        private void OnDestroy()
        {
            GameContextController.OnGameContextUpdated -= HandleOnGameContextUpdated;
            // Removing a handler that was never added is a no-op, so this is correct whether
            // tracking was on or off.
            ChangeEventController.OnWillSendChangeEvents -= TrackData;
        }
        #endregion Unity

        #region Configuration Management
        private void HandleOnGameContextUpdated(System.Collections.Generic.Dictionary<string, object> updatedKeys)
        {
            // Ignores updates that do not touch AppConstants, or that arrive before the shared
            // constants can be read.
            if(!updatedKeys.ContainsKey("AppConstants") || !Belsavel.Core.AppConstants.SharedConstants.IsAvailable())
            {
                return;
            }
            EnablePerformanceTracking(GameContextModel<Belsavel.Core.AppConstants.ISharedConstants, Belsavel.Core.AppConstants.SharedConstants>.Instance.IsPerformanceTrackingEnabled);
        }

        public void EnablePerformanceTracking(bool enabled)
        {
            if(_isTrackingEnabled != enabled) {
                // Activation has to happen before the trackers below are enabled, because Unity
                // will not start coroutines on an inactive object. Deactivating the object also
                // stops every coroutine on it.
                gameObject.SetActive(enabled);
                _isTrackingEnabled = enabled;
                if(enabled) {
                    StartTracking();
                }
                else {
                    StopTracking();
                }
            }

            // Runs even when the overall state is unchanged. The FPS trackers ignore repeats,
            // while the load-time tracker clears its data again whenever this is false.
            FPSServerTracker.SetEnableFPSTracking(enabled);
            FPSLocalTracker.SetEnableFPSTracking(enabled);
            LoadTimeTracker.SetEnableLoadTimeTracking(enabled);
        }
        #endregion Configuration Management

        #region Key Track Shortcuts
        /// <summary>
        /// shortcut function to LoadTimeTracker.StartTimer(key)
        /// </summary>
        public bool StartTrackingKey(string key)
        {
            return LoadTimeTracker.StartTimer(key);
        }

        /// <summary>
        /// shortcut function to LoadTimeTracker.EndTimer(key)
        /// </summary>
        public bool EndTrackingKey(string key)
        {
            return LoadTimeTracker.EndTimer(key);
        }
        #endregion Key Track Shortcuts

        #region Flushing
        public void StartTracking()
        {
            // Unsubscribing first prevents TrackData from being attached twice when StartTracking
            // is called repeatedly.
            StopTracking();
            ChangeEventController.OnWillSendChangeEvents += TrackData;
        }

        public void StopTracking()
        {
            ChangeEventController.OnWillSendChangeEvents -= TrackData;
        }

        private bool CanTrackData()
        {
            return FPSServerTracker.HasData() || LoadTimeTracker.HasData();
        }

        private void TrackData()
        {
            // Skips the send entirely when neither tracker has anything, so no empty event is
            // queued.
            if (!CanTrackData()) {
                return;
            }

            // Both flushes clear their trackers. FlushData on the FPS tracker returns null when it
            // has no samples, so an event triggered only by load-time data carries null FPS data.
            var trackedFPSData = FPSServerTracker.FlushData();
            var trackedLoadingData = LoadTimeTracker.FlushData();
            var trackingEvent = new Belsavel.PerformanceTracking.ChangeEvents.PerformanceTrackingChangeEventMessage(trackedFPSData, trackedLoadingData);

            global::Singleton<ChangeEventController>.Instance.AddChangeEvent(trackingEvent);
            OnPerformanceDataFlushed();
        }
        #endregion Flushing
    }
}
