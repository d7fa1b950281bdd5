/*
 * Holds the object names and layer names that a tutorial action refers to, and resolves the object
 * names to scene objects when asked. GetObjectList looks up each name by wildcard, drops names
 * with no match, and caches the array. The transform list and component list are built from that
 * array and are cached in turn, so once a list is built, later changes to the scene are not
 * reflected.
 */
using Belsavel.Core;
using Belsavel.Core.Utils;
using System.Linq;
using UnityEngine;

namespace Belsavel.Tutorials {
    public class TutorialActionGameObjectInfo : ITutorialActionInfo {
        GameObject[] _cachedObjects;
        Transform[] _cachedTransforms;
        Component[] _cachedComponents;
        System.Type _cachedComponentsType;
        public string[] layerNames = new string[0];
        public string[] objectNames = new string[0];

        public TutorialActionGameObjectInfo()
        {
            
        }

        public TutorialActionGameObjectInfo(TutorialActionMessage message)
        {
            LoadFromMessage(message);
        }

        public void LoadFromMessage(TutorialActionMessage message)
        {
            objectNames = message.gameObjectInfo.names;
            layerNames = message.gameObjectInfo.layers;
        }

        public GameObject[] GetObjectList() {
            if (_cachedObjects != null)
                return _cachedObjects;

            // Names with no match are left out, so the result can be shorter than objectNames:
            // three names with one miss give two objects.
            _cachedObjects = objectNames.Select(name => new { name, gameObject = GameObjectUtil.FindWithWildcard(name) })
                    .Where(a => a.gameObject != null)
                    .Select(a => a.gameObject)
                    .ToArray();

            return _cachedObjects;
        }

        public Transform[] GetTransformList() {
            if (_cachedTransforms != null)
                return _cachedTransforms;

            GameObject[] gameObjectsList = GetObjectList();
            _cachedTransforms = gameObjectsList.Where(gameObject => gameObject != null)
                    .Select(gameObject => gameObject.transform)
                    .ToArray();

            return _cachedTransforms;
        }

        public Component[] GetComponentList<T>() where T : Component {
            if (_cachedComponents != null && _cachedComponentsType == typeof(T))
                return _cachedComponents;

            GameObject[] gameObjectsList = GetObjectList();
            // Objects without a T are skipped, so positions in this list need not line up with
            // GetObjectList.
            _cachedComponents = gameObjectsList.Where(gameObject => gameObject != null && gameObject.HasComponent<T>())
                    .Select(gameObject => gameObject.GetComponent<T>())
                    .ToArray();
            _cachedComponentsType = typeof(T);

            return _cachedComponents;
        }
    }
}
