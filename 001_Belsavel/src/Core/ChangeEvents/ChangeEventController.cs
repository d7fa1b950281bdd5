using System.Collections.Generic;

using Belsavel.Core.API;
using Belsavel.Core.GameContext;
using Belsavel.Core.Protobuf;

using UnityEngine;

namespace Belsavel.Core.ChangeEvents
{
	public class ChangeEventController : Singleton<ChangeEventController>
	{
		#region Properties

		public GameContextController gameContext;
		public bool disableCECache; // Used by test to disable Change Event Cache
		public bool cantSendOnTimer;
		public OfflineCacheUpdateMode offlineCacheUpdateMode;
		public float changeEventTimerInterval = 20; // 20 seconds approximately
		
		public ChangeEventQueue ChangeEvents { get; private set; }
		public ChangeEventQueue PendingChangeEvents { get; private set; }

		private string CachePath { get { return Application.persistentDataPath + "/changeEvents.pb"; } }

		public List<IChangeEventPreCommitHook> preSubmitHooks;

		#endregion

		#region Private
		private ProtobufCache<ChangeEventMessageList> _changeEventCache;

		private bool _hasBeenInitialized;

		private bool _hasLoggedIn; // Technically, the server session timer doesn't reset until AFTER login happens, but we'll do this for practical reasons
	
		private float _lastSendChangeEventTime;
		#endregion

		#region Events

		/// <summary>
		/// Gets triggered when a sync error happened.
		/// Subscribe to this event if you are requesting a dialog
		/// to tell the user to refresh.
		/// </summary>
		public static event StormAPI.APIRequestCallback OnSyncError = delegate {};
		
		/// <summary>
		/// Gets triggered when a change event is about to get sent to the server.
		/// Can be used to give one last chance to put change events in the pipeline. 
		/// </summary>
		public static event System.Action OnWillSendChangeEvents = delegate {};
		#endregion

    	private GameContextObserver _observer;

		#region MonoBehaviour Callbacks
		
		private void Awake()
		{
			if (gameContext == null)
			{
				Debug.LogWarning("Game Context not attached to Change Event Controller", this);
				return;
			}
			
			_observer = gameObject.AddComponent<GameContextObserver>();
			_observer.propertyName = "ChangeEventVersion"; 
			_observer.provider = gameContext;	
			_observer.GameContextUpdated += HandleObserverGameContextUpdated;
			_observer.Subscribe();
			
			ChangeEvents = new ChangeEventQueue(1);
			PendingChangeEvents = new ChangeEventQueue(1);
			_changeEventCache = new ProtobufCache<ChangeEventMessageList>(CachePath);
			preSubmitHooks = new List<IChangeEventPreCommitHook>();
            
			GameContextController.OnGameContextUpdatedFromServer += GameContextUpdatedFromServer;
			StormAPI.OnAPIRequestSuccess += HandleAPIRequestSuccess;
			StormAPI.OnAPIRequestError += HandleAPIRequestError;
            LoginController.OnLoginSuccess += HandleLoginRequestSuccess;
		}
        
		private void Update()
		{
			SendChangeEventOnTimerInterval();
		}
    	
		protected override void OnDestroy()
		{
			GameContextController.OnGameContextUpdatedFromServer -= GameContextUpdatedFromServer;
			StormAPI.OnAPIRequestSuccess -= HandleAPIRequestSuccess;
       		StormAPI.OnAPIRequestError -= HandleAPIRequestError;
       		LoginController.OnLoginSuccess -= HandleLoginRequestSuccess;
			if (_observer != null)
				_observer.GameContextUpdated -= HandleObserverGameContextUpdated;
			
			CacheChangeEvents(); // cache the cache in case something goes wrong before Application.Quit is called
			
			base.OnDestroy();
		}

		private void OnApplicationPause(bool pause)
		{
			if (pause)
			{
				// On the iPhone, cache change events while the app is in the background
				if (offlineCacheUpdateMode != OfflineCacheUpdateMode.UpdateOnFlush || !ShouldFlushChangeEvents()) // Only cache when not flushing since flushing will cache
				{
					CacheChangeEvents();
				}
				FlushChangeEvents(synchronousFlush: false, updateTimeSkew: false); // may get some events before fully quit	
			}
		}

		#endregion

		#region Change Event Management

		/// <summary>
		/// Add a change event to be sent to the server. 
		/// No commit or pipelining is done here. The change
		/// event will get pipelined the next time the server 
		/// gets a request. If in doubt, use
		/// "ChangeEventController.FlushChangeEvent" to force
		/// the pipeline.
		/// </summary>
		public void AddChangeEvent(IChangeEvent changeEvent)
		{
			IChangeEvent changeEventWrapper = ChangeEventFactory.MakeChangeEventWrapper(changeEvent);
			
			if (changeEventWrapper.ChangeEventMessage.time == 0)
			{
				changeEventWrapper.ChangeEventMessage.time = TimeUtils.Now;
			}
			
			foreach (var preSubmitHook in preSubmitHooks)
			{
				changeEventWrapper = preSubmitHook.EditChangeEventBeforeSubmit(changeEventWrapper, ChangeEvents.NextChangeEventVersion);
			}
			
			ChangeEvents.AddChangeEvent(changeEventWrapper);
			gameContext.UpdateChangeEventVersion(changeEventWrapper.ChangeEventMessage.version);

			if (offlineCacheUpdateMode == OfflineCacheUpdateMode.UpdateOnAdd)
			{
				GameContextController.SaveUserToOfflineCache();
				CacheChangeEvents();
			}
		}
		
		/// <summary>
		/// Piggybacks the change events onto request message.
		/// If there isn't anything to send, do NOT include
		/// a change events on this request.
		/// </summary>
		public void PiggybackChangeEventsOntoRequestMessage<T>(T requestMessage) where T : IAPIRequest 
		{
			_lastSendChangeEventTime = Time.time;
			
			if (ChangeEvents.IsEmpty)
				return;
			
			// If we've already made a request with change events in flight, we can't send more yet.
			if (!PendingChangeEvents.IsEmpty)
				return;

			// IMPORTANT: We do not want to send change events with ping requests.
			// Some requests should not really send any
			// change events. Now we only pipeline change 
			// events on blocking call.
			if (!requestMessage.RequestMessage.IsBlockingCall)
				return;
			
        	OnWillSendChangeEvents();
        	
			PendingChangeEvents = new ChangeEventQueue(ChangeEvents);
			ChangeEvents = new ChangeEventQueue(ChangeEvents.NextChangeEventVersion);
			requestMessage.RequestMessage.changeEvents = PendingChangeEvents.GetSelfDescribedMessageList();
		}
		
		/// <summary>
		/// Caches the change events. This is necessary to make sure
		/// that in the event that the player doesn't sync OR that the
		/// app quits without syncing the queue, none of the changes is
		/// lost. When the app is restarted, simply restore.
		/// </summary>
		public void CacheChangeEvents()
		{
			if (!_hasBeenInitialized)
				return;
			
	        ChangeEventQueue unifiedQueue = new ChangeEventQueue(PendingChangeEvents.BaseChangeEventVersion);
	        unifiedQueue.AddEventsFromQueue(PendingChangeEvents);
	        unifiedQueue.AddEventsFromQueue(ChangeEvents);
	        ChangeEventMessageList messageList = new ChangeEventMessageList(unifiedQueue.ToArray());
	        if (!disableCECache)
	        {
	        	_changeEventCache.WriteToCache(messageList);
	        }
		}

		/// <summary>
		/// Restores the cached change events.
		/// See "CacheChangeEvents".
		/// </summary>
		public void RestoreCachedChangeEvents()
		{
			if (!_changeEventCache.CacheExists())
				return;

			ChangeEventMessageList changeEventMessageList = _changeEventCache.ReadFromCache();
			if (changeEventMessageList != null)
			{
				IChangeEvent[] changeEventList = changeEventMessageList.GetChangeEventList();
				
				if (changeEventList.Length > 0)
				{
					ResetQueuesWithChangeEventVersion(changeEventList[0].ChangeEventMessage.version);
					uint lastVersion = 0;
					foreach (IChangeEvent changeEvent in changeEventList)
					{
						ChangeEvents.AddChangeEventWithoutVersionChange(changeEvent);
						lastVersion = changeEvent.ChangeEventMessage.version;
					}
					gameContext.UpdateChangeEventVersion(lastVersion);
				}
			}
			
        	ClearChangeEventCache(); // once we've read from the change event cache, we need to clear it to prevent old events from getting sent. 
		}
		
		/// <summary>
		/// Clears the changes in the cache. This is needed in the logout process.
		/// Only clear of they exist
		/// </summary>
		public void ClearChangeEventCache()
		{
			if (_changeEventCache.CacheExists())
				_changeEventCache.DeleteCache();
		}
		
		/// <summary>
		/// Resets the change event controller.
		/// It resets the queue and cache.
		/// </summary>
        public void ResetChangeEventController()
        {
            ClearChangeEventCache();
    		ChangeEvents = new ChangeEventQueue(1);
            PendingChangeEvents = new ChangeEventQueue(1);
			_hasBeenInitialized = false;
        }

		#endregion

		#region Callback Handlers

		/// <summary>
		/// Handles API request success!
		/// When a blocking call's response is got,
		/// reset all pending change events.
		/// </summary>
		public void HandleAPIRequestSuccess(IAPIRequest request, ResponseMessage response)
		{
			ResetPendingChangeEvents();
		}
		
		/// <summary>
		/// Handles API request error.
		/// If it is a sync error, reset everything.
		/// Otherwise retry the request.
		/// </summary>
		public void HandleAPIRequestError(IAPIRequest request, ResponseMessage response)
		{
			bool syncError = response.ErrorMessage.errorType == ErrorMessage.ErrorType.SyncError && request.RequestMessage.IsBlockingCall;
			if (syncError)
			{
				GameContextMessage gameContextMessage = ProtobufMessage.Deserialize<GameContextMessage>(response.gameContext);
				ResetQueuesWithServerChangeEventVersion(gameContextMessage.ChangeEventVersion);
				Debug.LogWarning("TODO: Sync Error Dialog");
				OnSyncError(request, response);
			}
			else
			{
				// In the event that change events failed to go through, resend them the next time instead of dropping them
				RequeuePendingEventsBeforeLastRequest();
			}
		}
		
		/// <summary>
		/// On a login request success, set a flag
		/// that this controller has logged in and
		/// can send timer based change event requests.
		/// </summary>
		public void HandleLoginRequestSuccess(IAPIRequest request, ResponseMessage response)
		{
			_hasLoggedIn = true;
			_lastSendChangeEventTime = Time.time;
		}
		
		#endregion

		#region Private Displatching Methods

		/// <summary>
		/// Applied when pending events didn't go through.
		/// Requeue events before last request.
		/// </summary>
		private void RequeuePendingEventsBeforeLastRequest()
		{
			ChangeEventQueue queueCopy = new ChangeEventQueue(ChangeEvents);
			ChangeEvents = new ChangeEventQueue(PendingChangeEvents);
			
			ChangeEvents.AddEventsFromQueue(queueCopy);
			
			ResetPendingChangeEvents();
		}
		
		/// <summary>
		/// After sending pending change events, set the pending
		/// events queue to one with current version.
		/// </summary>
		private void ResetPendingChangeEvents()
		{
			PendingChangeEvents = new ChangeEventQueue(ChangeEvents.BaseChangeEventVersion);
			
			// We have to backtrack the GameContextVersion in the case that a 
			// request has been rolled back
			gameContext.UpdateChangeEventVersion(ChangeEvents.BaseChangeEventVersion - 1);
		}

		/// <summary>
		/// This callback gets called when the 
		/// GameContext.ChangeEventVerion gets set for the first time.
		/// We use this to set the base change event queue verion.
		/// 
		/// We are doing this instead of depending on the event message because it
		/// it has foriegn dependencies on login being successful.
		/// </summary>
		private void HandleObserverGameContextUpdated(string propertyName, object value)
		{
			uint serverChangeEventVersion = (uint)value;
			ResetQueuesWithServerChangeEventVersion(serverChangeEventVersion);

			Destroy(_observer);
			_observer = null;
			_hasBeenInitialized = true;
		}

		/// <summary>
		/// This method gets called only on ApplyChanges
		/// to check if the change event versions on server
		/// and client are the same. If there is a mismatch, 
		/// get rid of the change events that the server already
		/// processed but just didn't get the chance to send 
		/// the client the good news.
		/// </summary>
		private void GameContextUpdatedFromServer(Dictionary<string, object> gameContextData)
		{
			if (gameContextData.ContainsKey("ChangeEventVersion"))
			{
				CheckForServerVersionMismatch((uint)gameContextData["ChangeEventVersion"]);
			}
		}
		
		/// <summary>
		/// This method resets the queues manually. This is 
		/// a callback that gets used when the queues gets
		/// initialized, or when we've restored the queues
		/// from cache.
		/// </summary>
		private void ResetQueuesWithChangeEventVersion(uint changeEventVersion)
		{
            PendingChangeEvents = new ChangeEventQueue(changeEventVersion);
            ChangeEvents = new ChangeEventQueue(changeEventVersion);
			_hasBeenInitialized = true;
		}

		private void ResetQueuesWithServerChangeEventVersion(uint serverChangeEventVersion)
		{
			if (serverChangeEventVersion <= 0) // an unset value
				return;
			
			uint nextChangeEventVersion = serverChangeEventVersion + 1;
			ResetQueuesWithChangeEventVersion(nextChangeEventVersion);
		}
		
		/// <summary>
		/// Since change events are always sent in order,
		/// if the client contains change events that the server
		/// already processed, all change event before the given
		/// version should be discarded.
		/// 
		/// Only called when ApplyChanges is called. 
		/// For help with change event versions, see "SetGameContext" 
		/// and "GameContextController's _addChangeEventVersion HashSet". 
		/// </summary>
		private void CheckForServerVersionMismatch(uint serverChangeEventVersion)
		{
			uint firstValidVersionForClient = serverChangeEventVersion + 1; // the server version is what the server had before it processed the changes. What the client gets is AFTER the server has processed
			ChangeEvents.DiscardChangeEventsBeforeVersion(firstValidVersionForClient);
		}
		
		private void SendChangeEventOnTimerInterval()
		{
			if (!_hasLoggedIn)
				return;
			
			if (cantSendOnTimer == true)
				return;
			
			if (Time.time - _lastSendChangeEventTime > changeEventTimerInterval)
			{
				// Note, we don't need to wait until the prevous API call is done because that'll 
				// return an api in progress
				FlushChangeEvents();
			}
		}
		#endregion
		
		#region External Methods

		public enum OfflineCacheUpdateMode
		{
			UpdateOnAdd,
			UpdateOnFlush,
			NeverUpdate,
		}
		
		/// <summary>
		/// If we are going to save the offline cache, 
		/// we need to check first to see if we have any pending
		/// change events to send first
		/// </summary>
		public bool ShouldFlushChangeEvents()
		{
			return !ChangeEvents.IsEmpty && PendingChangeEvents.IsEmpty;
		}

		/// <summary>
		/// Send all stored up change events. This is useful
		/// if you need the change events to go through 
		/// immediately. Usually we pipeline change
		/// events onto the next request, but in the
		/// event where there aren't any more requests
		/// in the near future, flush change events
		/// to manually send them.
		///
		/// If no new events, the request won't be
		/// sent.
		/// </summary>
		public void FlushChangeEvents(bool updateTimeSkew = true)
		{
			FlushChangeEvents(false, updateTimeSkew);
		}

		public void FlushChangeEvents(bool synchronousFlush, bool updateTimeSkew = true)
		{
			if (!ShouldFlushChangeEvents())
				return;
            
			if (offlineCacheUpdateMode == OfflineCacheUpdateMode.UpdateOnFlush)
			{
				GameContextController.SaveUserToOfflineCache();
				CacheChangeEvents();
			}
			
			if (_hasLoggedIn == false)
				return;
			
			_lastSendChangeEventTime = Time.time;
			StormAPI.Instance.PerformRequest<ApplyChangesMessage>(synchronousFlush, updateTimeSkew);
		}
		
		#endregion

		#region debug methods. do not use anywhere else

		public void DebugAddChangeEvents()
		{
			DevicePerformanceStatsChangeEventMessage perfStatsChangeEvent = new DevicePerformanceStatsChangeEventMessage();
			perfStatsChangeEvent.averageFrameRate = 24;
			perfStatsChangeEvent.frameRateDeviation = 0;
			perfStatsChangeEvent.numberOfSamples = 5;
			perfStatsChangeEvent.zoomLevel = 50;
			
			TapOnCellChangeEventMessage tapEvent = new TapOnCellChangeEventMessage(1);
			
			AddChangeEvent(tapEvent);
			AddChangeEvent(perfStatsChangeEvent);
		}
		
		public void DebugSubmitChangeEvents()
		{
			if (ChangeEvents.IsEmpty)
				return;
			
			StormAPI.Instance.PerformRequest<ApplyChangesMessage>();
		}
		
		/// <summary>
		/// This is a method that forces a BAD change event,
		/// such that the next blocking call with sync up
		/// with latest change event version
		/// </summary>
		public void DebugForceSyncError()
		{
			SkipQuestTaskChangeEventMessage skipQuestTaskChangeEvent = new SkipQuestTaskChangeEventMessage(-1, -1, -1);
			AddChangeEvent(skipQuestTaskChangeEvent);
			DebugSubmitChangeEvents();
		}
		
		public void DebugForceSDVUpdate()
		{
			StormAPI.Instance.PerformRequest<DebugForceSDVUpdateMessage>();
		}
		
		#endregion
	}
}
