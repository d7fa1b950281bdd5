using Belsavel.Core.AppConstants;
using Belsavel.Core.Initialization;
using UnityEngine;

namespace Belsavel.Core.GameContext
{
    /// <summary>
    /// Loads the models of the shared core into the controller: the context's own versions, the
    /// user info, the shared constants, the level schedule, the prefab preload map, and every
    /// IGameContextModel placed beneath the controller.
    /// </summary>
    public class GameContextModelLoaderCore : IGameContextModelLoader
    {
        private GameContextController _gameContextController;

        public void LoadModels(GameContextController gameContextController)
        {
            _gameContextController = gameContextController;

            SystemDataVersion.Instance.InitGameContextModel(gameContextController, "SystemDataVersion", CacheDataType.None);
            GameContextCdn.Instance.InitGameContextModel(gameContextController, "SystemDataVersion", CacheDataType.None);

            UserInfo.Instance.InitGameContextModel(gameContextController, "UserInfo", CacheDataType.User);
            SharedConstants.Instance.InitGameContextModel(gameContextController, "AppConstants", CacheDataType.System);
            LevelScheduleManager.Instance.InitGameContextModel(gameContextController, "LevelSchedule", CacheDataType.System, true);
            PrefabPreloadInfoMap.Instance.InitGameContextModel(gameContextController, "PrefabPreloadMap", CacheDataType.System, true);

            foreach (IGameContextModel model in gameContextController.GetComponentsInChildren<IGameContextModel>())
            {
                model.InitGameContextModel(gameContextController);
            }
        }

        /// <summary>
        /// Creates a model of the given type on a new object beneath the controller.
        /// </summary>
        public T CreateAndSetupGameContextModel<T>(string name) where T : Component
        {
            GameObject modelObject = new GameObject(name);
            if (_gameContextController != null)
            {
                modelObject.transform.SetParent(_gameContextController.transform, false);
            }
            return modelObject.AddComponent<T>();
        }
    }
}
