using System.Collections.Generic;
using System.Collections;
using System;
using UnityEngine;
using Belsavel.LorreNo;

namespace Belsavel.Core
{
    public static class GameObjectExtensions
    {
        /// <summary>
        /// Wrapper around GetComponent that throws an exception if no component is present.
        /// Should be used like so:
        /// var mySprite = gameObject.GetRequiredComponent<SmartSprite>();
        /// is the same as doing this:
        /// var mySprite = gameObject.GetComponent<SmartSprite>();
        /// if(mySprite == null)
        /// {
        ///     throw an exception
        /// }
        /// </summary>
        public static T GetRequiredComponent<T>(this GameObject gameObject)
        {
            T toReturn = gameObject.GetComponent<T>();
            if((toReturn as UnityEngine.Object) == null)
            {
                throw new MissingComponentException(String.Format("Trying to get missing component of type {0}", typeof(T).FullName));
            }
            return toReturn;
        }

        /// <summary>
        /// Removes a component, throws an exception if it is not anwyere.
        /// should be used like so:
        /// gameObject.RemoveRequiredComponent<SmartSprite>()
        /// </summary>
        public static void RemoveRequiredComponent<T>(this GameObject gameObject)
        {
            T component = gameObject.GetComponent<T>();
            if((component as UnityEngine.Object) == null)
            {
                throw new MissingComponentException(String.Format("Trying to remove missing component of type {0}", typeof(T).FullName));
            }
            UnityEngine.Object.Destroy(component as UnityEngine.Object);
        }

        /// <summary>
        /// This is a safe way of removing a component. DOes not crash if it doesn't find it. Returns flase if it does not contain it.
        /// usage:    if(gameObject.RemoveComponent<SmartSprite>())
        ///           {
        ///             Debug.Log("Impossible");
        ///           }
        ///           else
        ///           {
        ///             Debug.Log("possible");
        ///           }
        /// 
        /// </summary>
        public static bool RemoveComponent<T>(this GameObject gameObject)
        {
            T component = gameObject.GetComponent<T>();
            if(component == null)
            {
                return false;
            }
            UnityEngine.Object.Destroy(component as UnityEngine.Object);
            return true;
        }

        public static bool RemoveComponent(this GameObject gameObject, Type componentType)
        {
            Component component = gameObject.GetComponent(componentType);
            if(component == null)
            {
                return false;
            }
            UnityEngine.Object.Destroy(component);
            return true;
        }

        /// <summary>
        /// Gets the component of interest. If the component is non existant it creates one
        /// Replaces need for writting:
        ///     var obj = gameObject.GetComponent<CustomScript>();
        ///     if(obj == null) obj = gameObject.AddComponent<CustomScript>();
        /// </summary>	
        public static T GetOrAddComponent<T>(this GameObject gameObject) where T : Component
        {
            T component = gameObject.GetComponent<T>();
            return component != null ? component : gameObject.AddComponent<T>();
        }

        public static T GetOrAddComponent<T>(this Component component) where T : Component
        {
            return component.gameObject.GetOrAddComponent<T>();
        }

        public static T GetRequiredComponent<T>(this Component component)
        {
            return component.gameObject.GetRequiredComponent<T>();
        }

        /// <summary>
        /// Gets component by type, if one does not exists create one.
        /// useful for creating classes of certain types.
        /// 
        /// </summary>
        public static Component GetOrAddComponent(this GameObject gameObject, Type type)
        {
            Component component = gameObject.GetComponent(type);
            return component != null ? component : gameObject.AddComponent(type);
        }

        /// <summary>
        /// Same as AddComponent singular case above, just as plural.
        /// </summary>
        public static Component[] AddComponentsFromStringArray(this GameObject gameObject, string[] components)
        {
            var toReturn = new Component[components.Length];
            int idx = 0;
            foreach(var component in components)
            {
                toReturn[idx] = AddComponentFromString(gameObject, component);
                ++idx;
            }
            return toReturn;
        }

        /// <summary>
        /// Same as GetOrAddComponent above, but takes in arrays, and returns an array.
        /// </summary>
        public static Component[] GetOrAddComponentsFromStringArray(this GameObject gameObject, string[] components)
        {
            var toReturn = new Component[components.Length];
            int idx = 0;
            foreach(var component in components)
            {
                toReturn[idx] = GetOrAddComponentFromString(gameObject, component);
                ++idx;
            }
            return toReturn;
        }

        /// <summary>
        /// foregoes the common use of gameObject.AddComponent<MyAwesomeType>(), instead we can have a string that represents the AwesomeType, and the system will, if found, add that component to the gameobject.
        /// 
        /// We do this by using System.Type.GetType. The string must match the full name including namespace, etc that C# uses. So if the IL code is:
        /// auto ns(non auto for c#, to my knowledge) ::awesomeComponent::cubed::SmartSprite 
        /// 
        /// then the string is: 
        /// awesomeComponent.cubed.SmartSprite
        /// 
        /// I wasn't able to find how C# solves the namespace name compilation issues, so if you know of a better, prevent typos way, please make it know.
        ///              
        ///
        /// </summary>
        public static Component AddComponentFromString(this GameObject gameObject, string componentName)
        {
            if(componentName == null)
            {
                return null;
            }
            Type type = Type.GetType(componentName);
            if(type != null && typeof(Component).IsAssignableFrom(type))
            {
                return gameObject.AddComponent(type);
            }
            return null;
        }

        /// <summary>
        /// same as GetOrAddComponent & AddComponentFromString
        /// </summary>
        public static Component GetOrAddComponentFromString(this GameObject gameObject, string componentName)
        {
            if(componentName == null)
            {
                return null;
            }
            Type type = Type.GetType(componentName);
            if(type != null && typeof(Component).IsAssignableFrom(type))
            {
                Component component = gameObject.GetComponent(type);
                return component != null ? component : gameObject.AddComponent(type);
            }
            return null;
        }

        public static bool HasComponent<T>(this GameObject gameObject) where T : Component
        {
            //don't want casting issues, so directly comparing with null.
            return gameObject.GetComponent<T>() != null;
        }

        /// <summary>
        /// wrapper around LayerMask.NameToLayer...Layermask is a bitmaks. we wrap it be not methods that call functions decscribed by layermask
        /// since we use layers with strings in editor, we can use this to simpley set strings
        /// </summary>
        public static void SetLayerByName(this GameObject gameObject, string layerName)
        {
            int layerNumber = LayerMask.NameToLayer(layerName);
            gameObject.layer = layerNumber;
        }

        public static void SetLayerRecursively(this GameObject gameObject, int layerNumber, HashSet<int> excludeLayers = null)
        {
            if(excludeLayers != null && excludeLayers.Contains(gameObject.layer))
            {
                return;
            }
            gameObject.layer = layerNumber;
            for (int i = 0; i < gameObject.transform.childCount; i++)
            {
                Transform child = gameObject.transform.GetChild(i);
                SetLayerRecursively(child.gameObject, layerNumber, excludeLayers);
            }
        }

        public static void SetLayerRecursively(this GameObject gameObject, string layerName = "Default", HashSet<int> excludeLayers = null)
        {
            int layerNumber = LayerMask.NameToLayer(layerName);
            SetLayerRecursively(gameObject, layerNumber, excludeLayers);
        }

        public static void SetSortingLayerInChildren(this GameObject gameObject, string sortingLayerName = "Default")
        {
            Renderer[] renderers = gameObject.GetComponentsInChildren<Renderer>(true);
            for (int i = 0; i < renderers.Length; i++)
            {
                renderers[i].sortingLayerName = sortingLayerName;
            }
        }

        /// <summary>
        /// The offset sets the renderer's sorting order to the objects original value + the offset. the orignal value must be between the optionally
        /// specificied range.
        /// </summary>
        public static void OffsetRenderersSortingOrderInRange(this GameObject gameObject, int offset, int startRangeValue = int.MinValue, int endRangeValue = int.MaxValue)
        {
            var renderers = gameObject.GetComponentsInChildren<Renderer>();
            foreach (Renderer renderer in renderers)
            {
                if (renderer.sortingOrder >= startRangeValue && renderer.sortingOrder <= endRangeValue)
                {
                    renderer.sortingOrder += offset;
                }
            }
        }

        public static void SetRenderersSortingOrderInRange(this GameObject gameObject, int order, int startRangeValue = int.MinValue, int endRangeValue = int.MaxValue)
        {
            var renderers = gameObject.GetComponentsInChildren<Renderer>();
            foreach (Renderer renderer in renderers)
            {
                if (renderer.sortingOrder >= startRangeValue && renderer.sortingOrder <= endRangeValue)
                {
                    renderer.sortingOrder = order;
                }
            }
        }

        public static GameObject GetChildWithTag(this GameObject gameObject, string tag)
        {
            List<Transform> children = new List<Transform>();
            children.Add(gameObject.transform);
            while (children.Count > 0)
            {
                Transform child = children[0];
                children.RemoveAt(0);
                if (child.gameObject.CompareTag(tag))
                {
                    return child.gameObject;
                }
                for (int i = 0; i < child.childCount; i++)
                {
                    children.Add(child.GetChild(i));
                }
            }
            return null;
        }

        public static T[] GetComponentsInImmediateChildren<T>(this GameObject gameObject) where T : Component
        {
            List<T> toReturn = new List<T>();
            for(int idx = 0; idx < gameObject.transform.childCount; ++idx)
            {
                var child = gameObject.transform.GetChild(idx);

                T component = child.GetComponent<T>();
                if(component != null)
                {
                    toReturn.Add(component);
                }
            }
            return toReturn.ToArray();
        }

        /// <summary>
        /// This function destroys the entire scene from the bottom up.  That means that anything which has a depending script
        /// that is not scene dependent should be moved into its own parent section
        /// </summary>
        public static void DestroyAllObjectsInScene()
        {
            HashSet<GameObject> preservedGameObjects = new HashSet<GameObject>();

            //Add the main camera - since we don't want to delete that
            if (Camera.main != null && Camera.main.gameObject != null)
                preservedGameObjects.Add(Camera.main.gameObject);
            
            //FB adds its own stuff apparently, so preserve those things to avoid complaints
            List<string> facebookObjectNames = new List<string>() { "UnityFacebookSDKPlugin", "prime[31]", "PlayGames_QueueRunner" };
            foreach (string item in facebookObjectNames)
            {
                GameObject toKeep = GameObject.Find(item);
                if (toKeep != null)
                    toKeep.RecursivelyAddAllChildGameObjects(preservedGameObjects);
            }

            //Now go through and delete anything that isn't specified above
            foreach (GameObject item in GameObject.FindObjectsOfType<GameObject>())
            {
                if (preservedGameObjects.Contains(item))
                    continue;

                GameObject.Destroy(item);
            }
        }

        /// <summary>
        /// Modifies the game object list passed it putting itself and all of its children in the list.
        /// </summary>
        public static void RecursivelyAddAllChildGameObjects(this GameObject gameObject, ICollection<GameObject> gameObjectList)
        {
            gameObjectList.Add(gameObject);

            for (int i = 0; i < gameObject.transform.childCount; i++)
            {
                Transform child = gameObject.transform.GetChild(i);
                RecursivelyAddAllChildGameObjects(child.gameObject, gameObjectList);
            }
        }

        /// <summary>
        /// Destroys all child game objects of gameObject
        /// </summary>
        /// <param name="gameObject"></param>
        public static void DestroyAllChildren(this GameObject gameObject)
        {
            //Iterate backwards since removal of an object will change the indices of objects coming after it
            for (int i = gameObject.transform.childCount - 1; i >= 0; i--)
            {
                GameObject childNode = gameObject.transform.GetChild(i).gameObject;
                GameObject.Destroy(childNode);
            }
        }

        /// <summary>
        /// Destroys all monobehaviour components - useful if you need to destroy monobehaviours on an object,
        /// not destroying the object itself
        /// </summary>
        public static void DestroyAllMonobehaviours(this GameObject gameObject)
        {
            Component[] components = gameObject.GetComponents(typeof(MonoBehaviour));
            for (int i = 0; i < components.Length; i++)
            {
                GameObject.Destroy((MonoBehaviour)components[i]);
            }
        }

        /// <summary>
        /// Wrapper for recursive child game object searching
        /// </summary>
        public static GameObject FindRecursively(this GameObject self, string name)
        {
            Transform transform = self.transform;
            Transform foundTransform = TransformExtensions.FindRecursively(transform, name, false);
            return foundTransform != null ? foundTransform.gameObject : null;
        }

        public static GameObject FindOrInstantiate(this GameObject prefab)
        {
            GameObject obj = GameObject.Find(prefab.name);
            if(obj == null)
            {
                obj = GameObject.Find(prefab.name + "(Clone)");
            }
            
            if(obj == null)
            {
                obj = GameObject.Instantiate<GameObject>(prefab);
            }
            return obj;
        }
        
        public static List<GameObject> GetAllChildrenRecursive(GameObject gameObject)
        {
            List<GameObject> toReturn = new List<GameObject>();
            for(IEnumerator iterator = gameObject.transform.GetEnumerator(); iterator.MoveNext();)
            {
                Transform child = iterator.Current as Transform;
                if(child.childCount > 0)
                {
                    toReturn.AddRange(GetAllChildrenRecursive(child.gameObject));
                }
                toReturn.Add(child.gameObject);
            }
            return toReturn;
        }

        /// <summary>
        /// Returns path of the passed GameObject to the root eg: Root/SubChild1/AnotherSubChild
        /// </summary>
        public static string GetFullName(this GameObject g)
        {
            string name = g.name;
            while (g.transform.parent != null)
            {
                g = g.transform.parent.gameObject;
                name = g.name + "/" + name;
            }
            return name;
        }
    }
}
