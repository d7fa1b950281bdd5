/*
 * Keeps the current game context message, updated from API responses or from a bundled bootstrap
 * resource, and pushes changed properties to subscribed observers and to static events. Init must
 * run first: it creates the main cache file handle and the offline writer, and hooks the API
 * success and error events, which both feed UpdateGameContext. Cache components, registered by
 * property name, decide which incoming models are kept and where they are stored. TryLoadFromCache
 * reads them back at start, and OfflineCacheWriter writes them on background threads under a
 * shared lock. Observers are matched by the property name they report.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Belsavel.Core.API;
using Belsavel.Core.Protobuf;

namespace Belsavel.Core.GameContext
{
    public class GameContextController : MonoBehaviour, IPropertyObservable<GameContextMessage>
    {
        [SerializeField]
        private GameContextMessage _gameContext;

        private ProtobufCache<GameContextMessage> _gameContextCache; // stores _current_ game context

        private readonly HashSet<IPropertyObserver<GameContextMessage>> _observers = new HashSet<IPropertyObserver<GameContextMessage>>();

        // Stores all cache components - includes components not currently availible in the game context (i.e. outdated cachable system data)
        private readonly Dictionary<string, GameContextCacheComponent> _cacheComponents = new Dictionary<string, GameContextCacheComponent>();

        /// <summary>
        /// This field is static but holds the instance passed to Init, so the static save methods
        /// act for whichever controller called Init last, and they throw if Init has never run.
        /// </summary>
        private static OfflineCacheWriter _offlineCacheWriter;

        public delegate void GameContextUpdatedCallback(Dictionary<string, object> updatedKeys);
        /// <summary>
        /// Both events start with an empty delegate so they can be raised without a null check.
        /// OnGameContextUpdated fires on every notification; OnGameContextUpdatedFromServer fires
        /// only for updates that did not come from the bootstrap.
        /// </summary>
        public static event GameContextUpdatedCallback OnGameContextUpdated = delegate { };
        public static event GameContextUpdatedCallback OnGameContextUpdatedFromServer = delegate { };

        public void Init()
        {
            string gameContextPath = Application.persistentDataPath + "/gameContext.pb";
            _gameContextCache = new ProtobufCache<GameContextMessage>(gameContextPath);
            _offlineCacheWriter = new OfflineCacheWriter(this);

            StormAPI.OnAPIRequestSuccess += HandleAPIRequestSuccess;
            StormAPI.OnAPIRequestError += HandleAPIRequestError;
        }

        private void OnDestroy()
        {
            ClearObservers();
            StormAPI.OnAPIRequestSuccess -= HandleAPIRequestSuccess;
            StormAPI.OnAPIRequestError -= HandleAPIRequestError;
        }

        private void OnLevelWasLoaded(int level)
        {
            // After each scene load, the properties from the last update are sent again to the
            // current observers.
            if (_gameContext != null)
            {
                NotifyObservers();
            }
        }

        private void HandleAPIRequestSuccess(IAPIRequest request, ResponseMessage responseMessage)
        {
            UpdateGameContext(responseMessage, false);
        }

        private void HandleAPIRequestError(IAPIRequest request, ResponseMessage responseMessage)
        {
            UpdateGameContext(responseMessage, false);
        }

        /// <summary>
        /// Applies one response in a fixed order: replace or merge the full context, collect the
        /// models, choose server or stored user data, write the models into cache components, apply
        /// the context patch, apply per-model patches, then save and notify. wasBootstrapped is
        /// true only for the bundled resource, which skips the login checks, the server event and
        /// the offline save.
        /// </summary>
        private void UpdateGameContext(ResponseMessage responseMessage, bool wasBootstrapped)
        {
            byte[] serializedGameContext = responseMessage.gameContext;
            byte[] serializedPatchGameContext = responseMessage.patchGameContext;
            Dictionary<string, ProtobufMessage> newModels = responseMessage.deserializedModelMessages;
            string[] patchedModelKeys = responseMessage.patchedModelKeys;
            byte[][] patchedModelValues = responseMessage.patchedModelValues;
            bool clearLocalData = responseMessage.callResult.clearLocalData;

            // Do nothing if no update is present
            if (serializedGameContext == null && serializedPatchGameContext == null)
            {
                return;
            }

            // Clear deserialized properties and prepare to patch
            if (_gameContext != null)
            {
                // The property set is cleared first, so after this update DeserializedProperties
                // lists only what this response touched. Observers and the offline save read
                // exactly that set.
                _gameContext.ClearDeserializedProperties();
            }

            // Holds the change event version the client had before a merge. It stays 1 when the
            // context is rebuilt from scratch, so the login check below then compares the server
            // value against 1.
            uint expectedChangeEventVersion = 1;

            if (serializedGameContext != null)
            {
                // The context is fully replaced when the server asks to clear local data or when
                // no context exists yet. Otherwise the new bytes are merged into the existing
                // message, after its change event version is recorded.
                if (clearLocalData || _gameContext == null)
                {
                    string sdv = null;

                    if (_gameContext != null)
                    {
                        sdv = _gameContext.SystemDataVersion;
                    }

                    _gameContext = ProtobufMessage.Deserialize<GameContextMessage>(serializedGameContext);


                    /* Keep any only-client stored SDVs (i.e. used as a preference from local settings) */
                    if (_gameContext.SystemDataVersion == null && sdv != null)
                    {
                        // The previous system data version is patched back only when the new
                        // context has none, so a version sent by the server always wins.
                        GameContextMessage tempModel = new GameContextMessage();
                        tempModel.SystemDataVersion = sdv;
                        _gameContext.TryPatch(tempModel);
                    }
                }
                else
                {
                    expectedChangeEventVersion = _gameContext.ChangeEventVersion;
                    _gameContext.Deserialize(serializedGameContext);
                }
            }

            // This is reached when only a patch arrived and there is no context to apply it to;
            // the response is then dropped.
            if (_gameContext == null)
            {
                return;
            }

            // Responses carry models either as a ready-made dictionary or as parallel key and byte
            // arrays. The arrays are decoded only when the dictionary is absent.
            if (newModels == null)
            {
                newModels = DeserializeProtobufMessages(responseMessage.modelKeys, responseMessage.modelValues);
            }

            bool useServerUserData = true;

            // For responses that are not from the bootstrap, under async login, a response without
            // a UserInfo model keeps the stored user data instead of the server's. With a UserInfo
            // model, the server data is used.
            if (!wasBootstrapped && LoginController.Instance.supportsAsyncLogin)
            {
                // If it is a login request, and this is the full game context (which we assume the /login request always returns)
                if (newModels.ContainsKey("UserInfo"))
                {
                    // Example: the client held version 5, the server context says 3, and local
                    // data is not being cleared. Since 5 > 3, the login is marked as not done and
                    // another login is forced; nothing else from this response is applied.
                    if (!clearLocalData && (expectedChangeEventVersion > _gameContext.ChangeEventVersion))
                    {
                        // Retry the login request if we sent the wrong change event version.
                        LoginController.Instance.isLoggedIn = false;
                        LoginController.Instance.forceTimedOutLogin = true; // ha, huck the login controller into action...
                        return;
                    }

                    var userInfo = newModels["UserInfo"] as IUserInfoMessage;
                    // When the stored user info came from the bootstrap, only its id and mobId are
                    // overwritten from the server copy.
                    if (GameContextModel<IUserInfoMessage, UserInfo>.Instance.WasBootstrapped)
                    {
                        // Fix the user info with the server's values
                        PatchBootstrappedUserInfoFromServerData(userInfo);
                    }
                    else if (UserInfo.IsAvailable() && GameContextModel<IUserInfoMessage, UserInfo>.Instance.Id != userInfo.UserInfo.id)
                    {
                        useServerUserData = true;
                    }
                }
                else
                {
                    useServerUserData = false;
                }
            }

            WriteNewGameData(newModels, useServerUserData);

            _gameContext.TryPatch(ProtobufMessage.Deserialize<GameContextMessage>(serializedPatchGameContext));

            // Patch the patched cache entries
            if (patchedModelKeys != null && patchedModelValues != null)
            {
                // Patched keys and values are parallel arrays matched by index. A key with no
                // registered component, or whose component has no protobuf model yet, is skipped.
                // Otherwise the patch is applied in place on that component's model.
                for (int i = 0; i < patchedModelKeys.Length; i++)
                {
                    if (_cacheComponents.ContainsKey(patchedModelKeys[i]))
                    {
                        GameContextCacheComponent c = _cacheComponents[patchedModelKeys[i]];
                        if (c.ModelMessage != null && c.ModelMessage is ProtobufMessage)
                        {
                            SelfDescribingProtobufMessage sdPatch = ProtobufMessage.Deserialize<SelfDescribingProtobufMessage>(patchedModelValues[i]);
                            if (sdPatch != null)
                            {
                                ((ProtobufMessage) c.ModelMessage).TryPatch(sdPatch.GetContainedMessage());
                            }
                        }
                    }
                }
            }

            // Bootstrap data is neither announced as server data nor written to the offline cache,
            // but observers are notified in both cases.
            if (!wasBootstrapped)
            {
                OnGameContextUpdatedFromServer(_gameContext.DeserializedProperties);
                SaveDeserializedPropertiesToOfflineCache(_gameContext.DeserializedProperties);
            }

            NotifyObservers();
        }

        /// <summary>
        /// Copies id and mobId from the server's user info onto the stored UserInfo model, leaves
        /// its other fields as loaded, and stores the result back on the component. Nothing happens
        /// if the server copy is null or if no UserInfo component or model exists.
        /// </summary>
        private void PatchBootstrappedUserInfoFromServerData(IUserInfoMessage receivedUserInfo)
        {
            if (receivedUserInfo != null)
            {
                if (_cacheComponents.ContainsKey("UserInfo"))
                {
                    // Merge id and mobId from the provided user data (which is always fresh, as it comes from the server)
                    IUserInfoMessage modelMessageUserInfo = _cacheComponents["UserInfo"].ModelMessage as IUserInfoMessage;
                    if (modelMessageUserInfo != null)
                    {
                        UserInfoMessage updatedInfo = modelMessageUserInfo.UserInfo;
                        updatedInfo.id = receivedUserInfo.UserInfo.id;
                        updatedInfo.mobId = receivedUserInfo.UserInfo.mobId;

                        modelMessageUserInfo.UserInfo.TryPatch(updatedInfo);
                        _cacheComponents["UserInfo"].ModelMessage = (ProtobufMessage) modelMessageUserInfo;
                    }
                }
            }
        }

        /// <summary>
        /// Decodes each self-describing blob into its contained message, keyed by the model key at
        /// the same index, so modelValues must be at least as long as modelKeys. Entries that fail
        /// to decode are left out, a later duplicate key overwrites an earlier one, and null arrays
        /// give an empty dictionary.
        /// </summary>
        public static Dictionary<string, ProtobufMessage> DeserializeProtobufMessages(string[] modelKeys, byte[][] modelValues)
        {
            Dictionary<string, ProtobufMessage> newModels = new Dictionary<string, ProtobufMessage>();
            if (modelKeys != null && modelValues != null)
            {
                for (int i = 0; i < modelKeys.Length; i++)
                {
                    SelfDescribingProtobufMessage sdMessage = ProtobufMessage.Deserialize<SelfDescribingProtobufMessage>(modelValues[i]);
                    if (sdMessage != null)
                    {
                        ProtobufMessage message = sdMessage.GetContainedMessage();
                        if (message != null)
                        {
                            newModels[modelKeys[i]] = message;
                        }
                    }
                }
            }
            return newModels;
        }

        /// <summary>
        /// Only keys with a registered cache component are kept. For user-data components, when
        /// shouldUseServerUserData is false, the server value is ignored and the component's
        /// current model is published instead.
        /// </summary>
        private void WriteNewGameData(Dictionary<string, ProtobufMessage> incomingData, bool shouldUseServerUserData)
        {
            // Retrieve game context props that are cached
            foreach (var keyValue in incomingData)
            {
                string objKey = keyValue.Key;
                ProtobufMessage message = keyValue.Value;

                if (!_cacheComponents.ContainsKey(objKey))
                {
                    continue;
                }

                GameContextCacheComponent cacheComponent = _cacheComponents[objKey];

                if (!shouldUseServerUserData && cacheComponent.IsUserData())
                {
                    // In this case, instead use the stored user data
                    _gameContext.DeserializedProperties[objKey] = cacheComponent.ModelMessage;
                    continue;
                }

                cacheComponent.ModelMessage = message;
                _gameContext.DeserializedProperties[objKey] = message;
            }
        }

        /// <summary>
        /// Adding the same observer twice has no effect, because the set ignores duplicates.
        /// Disposing the returned object removes the observer.
        /// </summary>
        public IDisposable Subscribe(IPropertyObserver<GameContextMessage> observer)
        {
            _observers.Add(observer);

            return new Unsubscriber(_observers, observer);
        }

        private void NotifyObservers()
        {
            if (_gameContext == null || _observers == null)
            {
                return;
            }

            if (_gameContext.DeserializedProperties == null)
            {
                return;
            }

            // Only observers whose property appears in this update's set are called, so each one
            // gets at most one OnNext per notification. The event afterwards carries the whole
            // set.
            foreach (var observer in _observers)
            {
                string propertyName = observer.GetObservedProperty();
                if (_gameContext.DeserializedProperties.ContainsKey(propertyName))
                {
                    observer.OnNext(_gameContext, GetPropertyValue(propertyName));
                }
            }

            OnGameContextUpdated(_gameContext.DeserializedProperties);
        }

        private void ClearObservers()
        {
            // Observers are copied out before OnCompleted runs, so an observer that disposes its
            // subscription from the callback does not change the set during the loop.
            IPropertyObserver<GameContextMessage>[] observers = new IPropertyObserver<GameContextMessage>[_observers.Count];
            _observers.CopyTo(observers);
            foreach (var observer in observers)
            {
                if (observer != null)
                {
                    observer.OnCompleted();
                }
            }

            _observers.Clear();
        }

        /// <summary>
        /// First looks the name up as a public property of the context message through reflection.
        /// Names that are not properties fall back to the model held by the matching cache
        /// component, and unknown names give null.
        /// </summary>
        private object GetPropertyValue(string propertyName)
        {
            if (_gameContext == null)
            {
                return null;
            }

            var property = _gameContext.GetType().GetProperty(propertyName);
            if (property == null)
            {
                if (_cacheComponents.ContainsKey(propertyName))
                {
                    return _cacheComponents[propertyName].ModelMessage;
                }

                return null;
            }

            return property.GetValue(_gameContext, null);
        }

        private class Unsubscriber : IDisposable
        {
            private readonly HashSet<IPropertyObserver<GameContextMessage>> _observers;
            private readonly IPropertyObserver<GameContextMessage> _observer;

            public Unsubscriber(HashSet<IPropertyObserver<GameContextMessage>> observers, IPropertyObserver<GameContextMessage> observer)
            {
                _observers = observers;
                _observer = observer;
            }

            public void Dispose()
            {
                _observers.Remove(_observer);
            }
        }

        public void RegisterCacheLoader(GameContextCacheComponent cacheLoader)
        {
            // The property name is the key, so it must be set through the component's Init before
            // this call. A later component with the same name replaces the earlier one.
            _cacheComponents[cacheLoader.PropertyName] = cacheLoader;
        }

        /// <summary>
        /// Returns true only when the saved context and every non-optional cached component were
        /// read. Components marked None are skipped, missing optional ones are tolerated, and a
        /// missing SDV file ends the loop at once. With no saved context, the bootstrap resource is
        /// tried if useBootstrap is set, and a successful bootstrap counts as success.
        /// </summary>
        public bool TryLoadFromCache(bool useBootstrap)
        {
            var successfullyLoadedAllCache = true;
            var forceCacheClear = false;

            _gameContext = _gameContextCache.ReadFromCache();
            if (_gameContext != null)
            {
                ProtobufCache<SelfDescribingProtobufMessage> cache = null;
                foreach (var cacheComponent in _cacheComponents.Values)
                {
                    // Load the cached version of the property
                    if (cacheComponent.ShouldNotCache())
                    {
                        continue;
                    }

                    var path = cacheComponent.GetCachePathWithSDV(_gameContext.SystemDataVersion);
                    cache = new ProtobufCache<SelfDescribingProtobufMessage>(path);
                    SelfDescribingProtobufMessage message = cache.ReadFromCache();
                    if (message != null)
                    {
                        var sdMessage = message.GetContainedMessage() as ISerializableByteArray;
                        if (sdMessage != null)
                        {
                            cacheComponent.ModelMessage = sdMessage;
                            _gameContext.DeserializedProperties[cacheComponent.PropertyName] = sdMessage;
                        }
                    }
                    else
                    {
                        if (cacheComponent.Optional)
                        {
                            continue;
                        }

                        successfullyLoadedAllCache = false;

                        if (cacheComponent.IsVersionedSystemData())
                        {
                            forceCacheClear = true;
                            break;
                        }
                    }
                }

                if (successfullyLoadedAllCache)
                {
                    // A partial load still fills the property set, but observers are notified only
                    // after a complete load.
                    NotifyObservers();
                }
            }
            else
            {
                // If the game context wasn't loaded, fail
                if (!useBootstrap || !TryToBootstrap())
                {
                    successfullyLoadedAllCache = false;
                    forceCacheClear = true;
                }
            }

            // We clear the cache contents in the event that data isn't available
            if (forceCacheClear && _gameContext != null)
            {
                // Only the entry in the property set is changed; the SystemDataVersion field of
                // the context itself keeps its value.
                _gameContext.DeserializedProperties["SystemDataVersion"] = string.Empty;
            }

            return successfullyLoadedAllCache;
        }

        /// <summary>
        /// Loads the bundled response for the device language and falls back to English. For
        /// example, language code "fr" tries "android_gamedata_bootstrap_fr" and then
        /// "android_gamedata_bootstrap_en". Returns false only when neither resource exists;
        /// otherwise the bytes are applied as a bootstrapped update.
        /// </summary>
        public bool TryToBootstrap()
        {
            string bootstrapFile = "android_gamedata_bootstrap";
            var languageCode = DeviceUtils.Instance.LanguageCode;
            var bootstrapFileWithLanguage = bootstrapFile + "_" + languageCode;

            TextAsset asset = Resources.Load(bootstrapFileWithLanguage) as TextAsset;
            if (asset == null)
            {
                asset = Resources.Load(bootstrapFile + "_en") as TextAsset;
                if(asset == null)
                    return false;
            }

            ResponseMessage responseMessage = new ResponseMessage();
            responseMessage.Deserialize(asset.bytes);

            UpdateGameContext(responseMessage, true);
            return true;
        }

        public static void SaveUserToOfflineCache()
        {
            _offlineCacheWriter.SaveUserToOfflineCacheAsynchronized();
        }

        public static void SaveDeserializedPropertiesToOfflineCache(Dictionary<string, object> deserializedProperties)
        {
            _offlineCacheWriter.SaveDeserializedPropertiesToOfflineCacheAsynchonized(deserializedProperties);
        }

        public static void SaveAllDataToOfflineCache()
        {
            _offlineCacheWriter.SaveAllDataToOfflineCacheAsynchronized();
        }

        public void DebugClearCache()
        {
            ClearFullCache();
        }

        public void DebugSyncCache()
        {
            StormAPI.Instance.PerformRequest<LoginMessage>();
        }

        public void ClearFullCache(bool userDataOnly = false)
        {
            _offlineCacheWriter.ClearFullCache(userDataOnly);
        }

        /// <summary>
        /// Writes and deletes cache files for the controller's components. Each public save method
        /// starts a new thread, and the saving, clearing and cleanup work all run under
        /// _cacheWritingLock, so a save and a clear never interleave.
        /// </summary>
        private class OfflineCacheWriter
        {
            private readonly string _persistentDataPath;

            private readonly GameContextController _gameContextController;

            // During login there can sometimes be async writes that can overwrite the userInfo * necessary * for another async write.
            // Adding a lock to protect this protects the cache from writing bad data if two changes to GCont occur very quickly.
            private readonly object _cacheWritingLock = new object(); 

            public OfflineCacheWriter(GameContextController gameContextController)
            {
                _gameContextController = gameContextController;
                _persistentDataPath = Application.persistentDataPath;
            }

            private GameContextMessage GameContextMessage 
            {
                get
                {
                    return _gameContextController._gameContext;
                }
            }

            private string SystemDataVersion
            {
                get { return _gameContextController._gameContext.SystemDataVersion; }
            }


            public void SaveUserToOfflineCacheAsynchronized()
            {
                new System.Threading.Thread(() => SaveToOfflineCacheSyncronized(true, null)).Start();
            }

            public void SaveDeserializedPropertiesToOfflineCacheAsynchonized(Dictionary<string, object> deserializedProperties)
            {
                // The thread reads this update's properties: the game context's record of them is cleared at the next update.
                Dictionary<string, object> properties = new Dictionary<string, object>(deserializedProperties);
                new System.Threading.Thread(() => SaveToOfflineCacheSyncronized(false, properties)).Start();
            }

            public void SaveAllDataToOfflineCacheAsynchronized()
            {
                new System.Threading.Thread(() => SaveToOfflineCacheSyncronized(false, null)).Start();
            }

            /// <summary>
            /// onlyCacheUser limits writes to User components. When deserializedProperties is
            /// given, System files that already exist are rewritten only for properties in that
            /// set. SDV files that already exist are never rewritten, since their path already
            /// carries the version. After the components, the main context file is written and old
            /// versioned files are removed.
            /// </summary>
            public void SaveToOfflineCacheSyncronized(bool onlyCacheUser, Dictionary<string, object> deserializedProperties)
            {
                // A non-empty system data version is required because it is part of every SDV file
                // path and of the cleanup match.
                if (GameContextMessage == null || string.IsNullOrEmpty(SystemDataVersion))
                {
                    Debug.LogWarning("No GameContextMessage or SystemDataVersion found when trying to cache");
                    return;
                }

                lock (_cacheWritingLock)
                {
                    ProtobufCache<SelfDescribingProtobufMessage> cache = null;
                    foreach (var cacheComponent in _gameContextController._cacheComponents.Values)
                    {
                        if (cacheComponent.ModelMessage == null || cacheComponent.ShouldNotCache())
                        {
                            continue;
                        }

                        string versionedCachePath = cacheComponent.GetCachePathWithSDV(SystemDataVersion);
                        if (File.Exists(versionedCachePath))
                        {
                            switch (cacheComponent.CacheDataType)
                            {
                                case CacheDataType.SDV:
                                    continue;

                                case CacheDataType.System:

                                    // If the cache component is going to deserialize on request, there's no need to re-deserialize and can skip.
                                    if (deserializedProperties != null && !deserializedProperties.ContainsKey(cacheComponent.PropertyName))
                                    {
                                        continue;
                                    }

                                    break;
                            }
                        }

                        if (onlyCacheUser && cacheComponent.CacheDataType != CacheDataType.User)
                        {
                            continue;
                        }

                        cache = new ProtobufCache<SelfDescribingProtobufMessage>(cacheComponent.GetCachePathWithSDV(SystemDataVersion));
                        // A failed write for one component is ignored, and the loop goes on to the
                        // next one.
                        try
                        {
                            cache.WriteToCache(new SelfDescribingProtobufMessage(cacheComponent.ModelMessage));
                        }
                        catch (ProtobufCacheException) {}
                    }

                    _gameContextController._gameContextCache.WriteToCache(GameContextMessage);
                    CleanupOldCacheFiles();
                }
            }

            /// <summary>
            /// Deletes the main context file in both modes, plus each component's file for the
            /// current version, or only the User components' files when userDataOnly is set. It
            /// then drops the in-memory context, so the next load starts empty.
            /// </summary>
            public void ClearFullCache(bool userDataOnly = false)
            {
                lock (_cacheWritingLock)
                {
                    // Clear caches
                    _gameContextController._gameContextCache.DeleteCache();
                    string systemDataVersion = _gameContextController._gameContext != null ? _gameContextController._gameContext.SystemDataVersion : null;
                    foreach (var cacheComponent in _gameContextController._cacheComponents.Values)
                    {
                        if(userDataOnly && !cacheComponent.IsUserData())
                        {
                            continue;
                        }

                        var path = cacheComponent.GetCachePathWithSDV(systemDataVersion);
                        var cache = new ProtobufCache<SelfDescribingProtobufMessage>(path);
                        if (cache.CacheExists())
                        {
                            cache.DeleteCache();
                        }
                    }

                    // Clear local data
                    _gameContextController._gameContext = null;
                }
            }

            private string[] GetAllVersionedSystemDataCacheFiles()
            {
                return Directory.GetFiles(_persistentDataPath, "sdv*.pb");
            }

            /// <summary>
            /// Removes versioned files from other versions. For example, with version "12",
            /// ".../sdv12_Quests.pb" is kept and ".../sdv11_Quests.pb" is deleted.
            /// </summary>
            private void CleanupOldCacheFiles()
            {
                var cacheFiles = GetAllVersionedSystemDataCacheFiles();
                if (cacheFiles != null && cacheFiles.Length > 0)
                {
                    foreach (var item in cacheFiles)
                    {
                        if (!item.Contains(SystemDataVersion))
                        {
                            File.Delete(item);
                        }
                    }
                }
            }
        }

        /* Raises the stored change event version to the given value and saves the user data to the offline cache. */
        public void UpdateChangeEventVersion(uint newChangeEventVersion)
        {
            if(_gameContext == null)
                return;

            // Backend should never send a smaller number, but if it does this check is meaningless
            if (newChangeEventVersion <= _gameContext.ChangeEventVersion)
            {
                return;
            }

            // The version is applied through a patch message holding only that field. Example:
            // stored 4 and new 6 stores 6 and starts a user-only save, while a new value of 4 or 3
            // returns at the check above without saving.
            GameContextMessage tempModel = new GameContextMessage();
            tempModel.ChangeEventVersion = newChangeEventVersion;
            _gameContext.TryPatch(tempModel);

            SaveUserToOfflineCache();
        }

        public uint GetChangeEventVersion()
        {
            return _gameContext.ChangeEventVersion;
        }
    }
}
