/*
 * Pools one or more prefabs when a tutorial action starts. The names come from the game-object
 * info read from the action's message. Ending the action does nothing.
 */
using Belsavel.Core;
using UnityEngine;

namespace Belsavel.Tutorials.Actions {
    public class TutorialActionPreloadPrefabs : TutorialAction {
        TutorialActionGameObjectInfo _gameObjectInfo;

        public override void OnActionStarted()
        {
            for (int i = 0; i < _gameObjectInfo.objectNames.Length; i++)
            {
                string name = _gameObjectInfo.objectNames[i];
                PrefabPooler.PoolPrefab(name, 1, null, 5);
            }
        }

        public override void OnActionEnded()
        {
        }

        public override void LoadFromMessage(TutorialActionMessage message)
        {
            // This must run before OnActionStarted, because the preload loop reads objectNames
            // through _gameObjectInfo.
            _gameObjectInfo = new TutorialActionGameObjectInfo(message);
            base.LoadFromMessage(message);
        }
    }
}
