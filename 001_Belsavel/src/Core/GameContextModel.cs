using Belsavel.Core.GameContext;
using UnityEngine;

namespace Belsavel.Core
{
    /// <summary>
    /// Observes one property of the game context and keeps its message as Data. InitGameContextModel
    /// registers a cache component for the property, so the controller stores the message it
    /// receives, caches it on disk as cacheType says and restores it at the next start.
    /// </summary>
    public class GameContextModel<TMsg> : GameContextObserver, IGameContextModel where TMsg : class
    {
        // A missing cache file for an optional property does not fail the cache load.
        public bool optional;

        private CacheDataType _cacheType = CacheDataType.None;
        private GameContextCacheComponent _cacheComponent;

        public CacheDataType cacheType
        {
            get { return _cacheType; }
            set
            {
                _cacheType = value;
                if (_cacheComponent != null)
                {
                    _cacheComponent.CacheDataType = value;
                }
            }
        }

        public TMsg Data { get; protected set; }

        public virtual bool HasData()
        {
            return Data != null;
        }

        /// <summary>
        /// useCachedDataOnLoad: the model starts from whatever the cache holds and does not need a
        /// cached copy for the cache load to succeed.
        /// </summary>
        public void InitGameContextModel(GameContextController gcController, string key, CacheDataType cacheType, bool useCachedDataOnLoad = false)
        {
            propertyName = key;
            this.cacheType = cacheType;
            optional = useCachedDataOnLoad;
            InitGameContextModel(gcController);
        }

        public void InitGameContextModel(GameContextController gcController)
        {
            if (_cacheComponent == null)
            {
                _cacheComponent = gameObject.AddComponent<GameContextCacheComponent>();
            }
            _cacheComponent.Init(propertyName);
            _cacheComponent.CacheDataType = _cacheType;
            _cacheComponent.Optional = optional;
            gcController.RegisterCacheLoader(_cacheComponent);

            provider = gcController;
            Subscribe();
        }

        public override void OnNext(GameContextMessage gameContext, object propertyValue)
        {
            // A model of the game context itself observes one of its properties and keeps the context.
            Data = (propertyValue as TMsg) ?? (gameContext as TMsg);
            HandleDataUpdated(Data);
            base.OnNext(gameContext, propertyValue);
        }

        protected virtual void HandleDataUpdated(TMsg data)
        {
        }
    }

    /// <summary>
    /// A game context model of which one instance is used, reached through Instance.
    /// </summary>
    public class GameContextModel<TMsg, TSelf> : GameContextModel<TMsg> where TMsg : class where TSelf : MonoBehaviour
    {
        public static TSelf Instance
        {
            get { return Singleton<TSelf>.Instance; }
        }

        public static bool IsInstantiated()
        {
            return Singleton<TSelf>.IsInstantiated();
        }
    }
}
