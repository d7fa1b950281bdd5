/*
 * Loads a named manager prefab from Resources and makes sure it carries this component. The
 * manager then creates each configured object, initializes every IInitializable found in their
 * hierarchies, and waits for them. The login flag chooses Initialize or InitializeBeforeLogin for
 * all of them. When waiting finishes, the caller's callback runs and the manager's own GameObject
 * is destroyed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Belsavel.Core.Initialization
{
    public class InitializableObjectManager : MonoBehaviour
    {
        [SerializeField]
        private GameObject[] _objects;

        /// <summary>
        /// Kept in a field because the waiting coroutine runs the callback later; it is never null.
        /// </summary>
        private Action _completeCallback = () => {};

        public static void InstantiateAndInitializeObjects(string managerPrefabName, bool didLogin, Transform parent = null, Action instantiationComplete = null)
        {
            GameObject managerPrefab = (GameObject)Resources.Load(managerPrefabName);
            // If the prefab or its instance can't be obtained, no objects are created and the
            // method ends after CheckInvoke on the callback.
            if (managerPrefab == null)
            {
                instantiationComplete.CheckInvoke();
                return;
            }

            GameObject managerObject = managerPrefab.FindOrInstantiate();
            if (managerObject == null)
            {
                instantiationComplete.CheckInvoke();
                return;
            }

            InitializableObjectManager manager = managerObject.GetOrAddComponent<InitializableObjectManager>();
            manager.InstantiateAndInitializeObjects(parent, didLogin, instantiationComplete);
        }

        private void InstantiateAndInitializeObjects(Transform parent, bool didLogin, Action instantiationComplete = null)
        {
            _completeCallback = instantiationComplete ?? (() => {});

            // Every object is created and its initializables collected before any of them is
            // initialized, so all objects exist before the first call; calls follow the order of
            // _objects.
            List<IInitializable> initializables = new List<IInitializable>();
            foreach (GameObject gameObject in _objects)
            {
                GameObject obj = gameObject.FindOrInstantiate();
                obj.name = gameObject.name;
                obj.transform.parent = parent;
                initializables.AddRange(obj.GetComponentsInChildren<IInitializable>());
            }

            foreach (IInitializable initializable in initializables)
            {
                if (didLogin)
                {
                    initializable.Initialize();
                }
                else
                {
                    initializable.InitializeBeforeLogin();
                }
            }

            StartCoroutine(WaitForInitialization(initializables));
        }

        private System.Collections.IEnumerator WaitForInitialization(List<IInitializable> initializables)
        {
            yield return StartCoroutine(new WaitForInitialization(initializables));
            _completeCallback();
            Destroy(gameObject);
        }
    }
}
