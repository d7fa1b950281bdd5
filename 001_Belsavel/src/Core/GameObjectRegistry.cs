/*
 * Keeps one ObjectRegistry pool of GameObjects per name, created on first use. The pool's hooks
 * park dumped objects inactive under this component's transform, and they reactivate and reset
 * objects on fetch. Dump without a name returns an object to the pool matching its current name.
 * That works because each fetch renames the object back to its pool's name.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Belsavel.Core
{
    public class GameObjectRegistry : Singleton<GameObjectRegistry>
    {
        private Dictionary<string, ObjectRegistry<GameObject>> _registries = new Dictionary<string, ObjectRegistry<GameObject>>();

        ObjectRegistry<GameObject> GetRegistry(string name)
        {
            ObjectRegistry<GameObject> registry;
            if (!_registries.TryGetValue(name, out registry))
            {
                registry = new ObjectRegistry<GameObject>();

                // Objects made by createAction skip onFetchAction, so a new object starts active
                // at the scene root rather than under this transform.
                registry.createAction = () =>
                {
                    return new GameObject(name);
                };

                registry.onDumpAction = (gameObject) =>
                {
                    gameObject.transform.SetParent(transform, false);
                    gameObject.SetActive(false);
                };

                registry.onFetchAction = (gameObject) =>
                {
                    gameObject.name = name;
                    gameObject.transform.localPosition = Vector3.zero;
                    gameObject.SetActive(true);
                    gameObject.DestroyAllChildren();
                };

                // Unity's overloaded != treats destroyed objects as null, so Fetch discards them
                // instead of handing them out.
                registry.checkValid = (gameObject) =>
                {
                    return gameObject != null;
                };

                registry.destroyAction = GameObject.Destroy;

                _registries.Add(name, registry);
            }

            return registry;
        }

        public GameObject Fetch(string name)
        {
            ObjectRegistry<GameObject> registry = GetRegistry(name);
            return registry.Fetch();
        }

        public void Dump(GameObject obj, string name = null)
        {
            ObjectRegistry<GameObject> registry = GetRegistry(name != null ? name : obj.name);
            registry.Dump(obj);
        }

        public void Reset()
        {
            foreach (ObjectRegistry<GameObject> registry in _registries.Values)
                registry.Reset();
        }

        /// <summary>
        /// Destroys every object any pool ever created, including ones still fetched, then forgets
        /// the pools.
        /// </summary>
        public void ClearFromMemory()
        {
            foreach (ObjectRegistry<GameObject> registry in _registries.Values)
                registry.ClearFromMemory();

            _registries.Clear();
        }
    }
}
