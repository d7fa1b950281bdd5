/*
 * Extension methods that get a view onto a ViewManager and later pass it, or one of its
 * components, to a caller's callback. Create paths ask PrefabLoader to instantiate the named
 * prefab on the manager's GameObject. The lambda given to PrefabLoader runs ManageInstantiation,
 * which renames and parents the instance through ManageView and starts a coroutine that calls the
 * callback 0.1 seconds later. Reuse paths first try an ElementRecycler component, created on
 * demand, keyed by a reuse identifier; Find paths first look for an existing child named after the
 * prefab. Positioned variants move the view to a world or screen point just before the callback.
 * The returned ViewLoadRequest holds the load request and a management request whose cancel
 * callback detaches, unparents and destroys the instance.
 */
using System;
using System.Collections;
using System.Linq;
using System.Text;
using Belsavel.Core;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavel.UI
{
    static public class ViewManagerExtensions
    {
        public delegate void PostViewCreationCallback<ComponentType>(ComponentType component); 
        
        /// <summary>
        /// ViewManagementRequest is assigned inside the lambda, so it stays unset until
        /// PrefabLoader invokes it. The view is left inactive; the callback must attach it to show
        /// it.
        /// </summary>
        static public ViewLoadRequest Create<ComponentType>(this ViewManager viewManager, string prefabName, PostViewCreationCallback<ComponentType> callback) where ComponentType : MonoBehaviour
        {
            var viewLoadRequest = new ViewLoadRequest();
            viewLoadRequest.PrefabLoadRequest = PrefabLoader.InstantiateOnObject(viewManager.gameObject, prefabName, viewInstance => 
            {
                viewLoadRequest.ViewManagementRequest = viewManager.ManageInstantiation(viewInstance, prefabName, callback);
            });
            return viewLoadRequest;
        }

        static public ViewLoadRequest Create(this ViewManager viewManager, string prefabName, PostViewCreationCallback<GameObject> callback)
        {
            var viewLoadRequest = new ViewLoadRequest();
            viewLoadRequest.PrefabLoadRequest = PrefabLoader.InstantiateOnObject(viewManager.gameObject, prefabName, viewInstance => 
            {
                viewLoadRequest.ViewManagementRequest = viewManager.ManageInstantiation(viewInstance, prefabName, callback);
            });
            return viewLoadRequest;
        }
        
        static public ViewLoadRequest CreateAtWorldPoint<ComponentType>(this ViewManager viewManager, string prefabName, Vector3 worldPoint, PostViewCreationCallback<ComponentType> callback) where ComponentType : MonoBehaviour
        {
            var viewLoadRequest = new ViewLoadRequest();
            viewLoadRequest.PrefabLoadRequest = PrefabLoader.InstantiateOnObject(viewManager.gameObject, prefabName, viewInstance => 
            {
                viewLoadRequest.ViewManagementRequest = viewManager.ManageInstantiation(viewInstance, prefabName, delegate (ComponentType component) 
                { 
                    // Positioning happens inside the delayed callback, 0.1 seconds after
                    // management, immediately before the caller's callback runs.
                    SetWorldPoint(viewManager.transform as RectTransform, viewInstance, worldPoint); 
                    callback(component);
                });
            });
            return viewLoadRequest;
        }

        static public ViewLoadRequest CreateAtWorldPoint(this ViewManager viewManager, string prefabName, Vector3 worldPoint, PostViewCreationCallback<GameObject> callback)
        {
            var viewLoadRequest = new ViewLoadRequest();
            viewLoadRequest.PrefabLoadRequest = PrefabLoader.InstantiateOnObject(viewManager.gameObject, prefabName, viewInstance => 
            {
                viewLoadRequest.ViewManagementRequest = viewManager.ManageInstantiation(viewInstance, prefabName, delegate (GameObject instance) 
                { 
                    SetWorldPoint(viewManager.transform as RectTransform, instance, worldPoint); 
                    callback(instance);                
                });
            });
            return viewLoadRequest;
        }

        static public ViewLoadRequest CreateAtScreenPoint<ComponentType>(this ViewManager viewManager, string prefabName, Vector3 screenPoint, PostViewCreationCallback<ComponentType> callback) where ComponentType : MonoBehaviour
        {
            var viewLoadRequest = new ViewLoadRequest();
            viewLoadRequest.PrefabLoadRequest = PrefabLoader.InstantiateOnObject(viewManager.gameObject, prefabName, viewInstance => 
            {
                viewLoadRequest.ViewManagementRequest = viewManager.ManageInstantiation(viewInstance, prefabName, delegate (ComponentType component) 
                { 
                    SetScreenPoint(viewManager.transform as RectTransform, viewInstance, screenPoint); 
                    callback(component);
                });
            });
            return viewLoadRequest;
        }
        
        static public ViewLoadRequest CreateAtScreenPoint(this ViewManager viewManager, string prefabName, Vector3 screenPoint, PostViewCreationCallback<GameObject> callback)
        {
            var viewLoadRequest = new ViewLoadRequest();
            viewLoadRequest.PrefabLoadRequest = PrefabLoader.InstantiateOnObject(viewManager.gameObject, prefabName, viewInstance => 
            {
                viewLoadRequest.ViewManagementRequest = viewManager.ManageInstantiation(viewInstance, prefabName, delegate (GameObject instance) 
                { 
                    SetScreenPoint(viewManager.transform as RectTransform, instance, screenPoint); 
                    callback(instance);                
                });
            });
            return viewLoadRequest;
        }

        static public ViewLoadRequest ReuseOrCreate<ComponentType>(this ViewManager viewManager, string prefabName, PostViewCreationCallback<ComponentType> callback) where ComponentType : MonoBehaviour
        {
            return viewManager.ReuseOrCreate(prefabName, prefabName, callback);
        }
        
        /// <summary>
        /// A reused element is renamed to prefabName, not to the reuse identifier, so name lookups
        /// find it by prefab name. With no stored element, this falls back to a plain Create.
        /// </summary>
        static public ViewLoadRequest ReuseOrCreate<ComponentType>(this ViewManager viewManager, string prefabName, string reuseIdentifier, PostViewCreationCallback<ComponentType> callback) where ComponentType : MonoBehaviour
        {
            var elementRecycler = viewManager.GetRecycler();
            var reusedView = elementRecycler.GetReusableElement(reuseIdentifier);

            ViewLoadRequest viewLoadRequest;
            if (reusedView == null)
            {
                viewLoadRequest = viewManager.Create(prefabName, callback);
            }
            else
            {
                viewLoadRequest = new ViewLoadRequest();
                viewLoadRequest.ViewManagementRequest = viewManager.ManageInstantiation(reusedView, prefabName, callback);
            }

            return viewLoadRequest;
        } 
        
        static public ViewLoadRequest ReuseOrCreateAtWorldPoint<ComponentType>(this ViewManager viewManager, string prefabName, Vector3 worldPoint, PostViewCreationCallback<ComponentType> callback) where ComponentType : MonoBehaviour
        {
            // The prefab name doubles as the reuse identifier, so only views stored under that
            // same name are picked up.
            return viewManager.ReuseOrCreateAtWorldPoint(prefabName, worldPoint, prefabName, callback);
        }
        
        static public ViewLoadRequest ReuseOrCreateAtWorldPoint<ComponentType>(this ViewManager viewManager, string prefabName, Vector3 worldPoint, string reuseIdentifier, PostViewCreationCallback<ComponentType> callback) where ComponentType : MonoBehaviour
        {
            var elementRecycler = viewManager.GetRecycler();
            var reusedView = elementRecycler.GetReusableElement(reuseIdentifier);

            ViewLoadRequest viewLoadRequest;
            if (reusedView == null)
            {
                viewLoadRequest = viewManager.CreateAtWorldPoint(prefabName, worldPoint, callback);
            }
            else
            {
                viewLoadRequest = new ViewLoadRequest();
                viewLoadRequest.ViewManagementRequest = viewManager.ManageInstantiation(reusedView, prefabName, delegate (ComponentType component)
                {
                    // A reused view is repositioned each time, because it keeps whatever position
                    // it had when stored.
                    SetWorldPoint(viewManager.transform as RectTransform, reusedView, worldPoint);
                    callback(component);
                });
            }

            return viewLoadRequest;
        } 

        static public ViewLoadRequest ReuseOrCreateAtScreenPoint<ComponentType>(this ViewManager viewManager, string prefabName, Vector3 screenPoint, PostViewCreationCallback<ComponentType> callback) where ComponentType : MonoBehaviour
        {
            return viewManager.ReuseOrCreateAtScreenPoint(prefabName, screenPoint, prefabName, callback);
        }
        
        static public ViewLoadRequest ReuseOrCreateAtScreenPoint<ComponentType>(this ViewManager viewManager, string prefabName, Vector3 screenPoint, string reuseIdentifier, PostViewCreationCallback<ComponentType> callback) where ComponentType : MonoBehaviour
        {
            var elementRecycler = viewManager.GetRecycler();
            var reusedView = elementRecycler.GetReusableElement(reuseIdentifier);

            ViewLoadRequest viewLoadRequest;
            if (reusedView == null)
            {
                viewLoadRequest = viewManager.CreateAtScreenPoint(prefabName, screenPoint, callback);
            }
            else
            {
                viewLoadRequest = new ViewLoadRequest();
                viewLoadRequest.ViewManagementRequest = viewManager.ManageInstantiation(reusedView, prefabName, delegate (ComponentType component)
                {
                    SetScreenPoint(viewManager.transform as RectTransform, reusedView, screenPoint);
                    callback(component);
                });
            }

            return viewLoadRequest;
        } 

        
        
        /// <summary>
        /// The recycler is created if needed; the identifier given here is what the ReuseOrCreate
        /// variants look up, and those default to the prefab name.
        /// </summary>
        static public void StoreForReuse(this ViewManager viewManager, GameObject viewForReuse, string reuseIdentifier)
        {
            var elementRecycler = viewManager.GetRecycler();    
            elementRecycler.StoreElementForReuse(viewForReuse,reuseIdentifier);    
        }

        /// <summary>
        /// An existing child is run through ManageView again, which deactivates it and moves it to
        /// the top, so a visible view is hidden until the callback reattaches it.
        /// </summary>
        static public ViewLoadRequest FindOrCreate<ComponentType>(this ViewManager viewManager, string prefabName, PostViewCreationCallback<ComponentType> callback) where ComponentType : MonoBehaviour
        {
            ViewLoadRequest viewLoadRequest;
            var viewInstance = viewManager.GetChildInstance(prefabName);
            if (viewInstance == null)
            {
                viewLoadRequest = viewManager.Create(prefabName, callback);
            }
            else
            {
                viewLoadRequest = new ViewLoadRequest();
                viewLoadRequest.ViewManagementRequest = viewManager.ManageInstantiation(viewInstance, prefabName, callback);
            }

            return viewLoadRequest;
        }
        
        /// <summary>
        /// Lookup order is an existing child named after the prefab, then a recycled element stored
        /// under the prefab name, then a new instance.
        /// </summary>
        static public ViewLoadRequest FindReuseOrCreate<ComponentType>(this ViewManager viewManager, string prefabName, PostViewCreationCallback<ComponentType> callback) where ComponentType : MonoBehaviour
        {
            var viewInstance = viewManager.GetChildInstance(prefabName);
            if (viewInstance == null)
            {
                var elementRecycler = viewManager.GetRecycler();
                viewInstance = elementRecycler.GetReusableElement(prefabName);
                if (viewInstance == null)
                {
                    return viewManager.Create(prefabName, callback); 
                }
            }
            var viewLoadRequest = new ViewLoadRequest();
            viewLoadRequest.ViewManagementRequest = viewManager.ManageInstantiation(viewInstance, prefabName, callback);
            
            return viewLoadRequest;
        }

        /// <summary>
        /// On a manager without a recycler, GetRecycler first adds one and its container before
        /// clearing it.
        /// </summary>
        static public void ClearReusableViewPool(this ViewManager viewManager)
        {
            if (viewManager == null)
            {
                return;
            }

            var elementRecycler = viewManager.GetRecycler();
            if (elementRecycler != null)
            {
                elementRecycler.ClearAllReusableElements();
            }
        }

        static public string GetAllActiveViewNames(this ViewManager viewManager)
        {
            if (viewManager == null)
            {
                return null;
            }

            var activeViews = viewManager.GetAttachedViews();
            // Returns null rather than an empty string when nothing is attached.
            if (activeViews == null || activeViews.Length == 0)
            {
                return null;
            }

            var stringBuilder = new StringBuilder();
            // Names are joined with ", " in sibling order; attached views named HUD then Menu give
            // "HUD, Menu".
            for (int i = 0; i < activeViews.Length; i++)
            {
                if (i > 0)
                {
                    stringBuilder.Append(", ");
                }

                stringBuilder.Append(activeViews[i].name);
            }

            return stringBuilder.ToString();
        }

        /// <summary>
        /// The world point is projected to the screen with Camera.main, then back onto the canvas
        /// plane using the canvas's worldCamera. If that projection fails, the view keeps its
        /// position.
        /// </summary>
        static private void SetWorldPoint(RectTransform canvasRect, GameObject viewInstance, Vector3 worldPoint)
        {
            var canvas = canvasRect.GetComponent<Canvas>();
            Vector2 screenPos = RectTransformUtility.WorldToScreenPoint(Camera.main, worldPoint);
            var viewRectTransform = viewInstance.GetComponent<RectTransform>();
            Vector3 worldPos;
            if (RectTransformUtility.ScreenPointToWorldPointInRectangle(canvasRect, screenPos, canvas.worldCamera, out worldPos))
            {
                viewRectTransform.position = worldPos;
            }
        }

        /// <summary>
        /// The screen point is used directly, so only the screen-to-canvas step runs; a failed
        /// projection leaves the view where it was.
        /// </summary>
        static private void SetScreenPoint(RectTransform canvasRect, GameObject viewInstance, Vector3 screenPoint)
        {
            var canvas = canvasRect.GetComponent<Canvas>();
            var viewRectTransform = viewInstance.GetComponent<RectTransform>();

            Vector3 worldPos;
            if (RectTransformUtility.ScreenPointToWorldPointInRectangle(canvasRect, screenPoint, canvas.worldCamera, out worldPos))
            {
                viewRectTransform.position = worldPos;
            }
        } 
        
        static private ElementRecycler GetRecycler(this ViewManager viewManager)
        {
            // Recycler state lives on the manager's GameObject, so every extension call on the
            // same manager shares one pool.
            var elementRecycler = viewManager.GetComponent<ElementRecycler>();
            if (elementRecycler == null)
            {
                elementRecycler = viewManager.gameObject.AddComponent<ElementRecycler>();
                // The container becomes an inactive child of the manager, appended as its last
                // child. Active-only queries skip it, but GetChildInstance and IsTopView still see
                // it.
                var reusableElementsContainer = new GameObject("ReusableElements", typeof(RectTransform)).GetComponent<RectTransform>();
                reusableElementsContainer.gameObject.SetActive(false);
                reusableElementsContainer.transform.SetParent(viewManager.transform, false);
                elementRecycler.ReusableElementsContainer = reusableElementsContainer;
            }

            return elementRecycler;
        }

        /// <summary>
        /// With a null instance, the request is returned with no coroutine and no cancel callback.
        /// Otherwise the view is managed at once, and the callback is deferred.
        /// </summary>
        static private DelayCallbackRequest ManageInstantiation<ComponentType>(this ViewManager viewManager, GameObject viewInstance, string instanceName, PostViewCreationCallback<ComponentType> callback) where ComponentType : MonoBehaviour
        {
            var delayCallbackRequest = new DelayCallbackRequest();
            if (viewInstance != null)
            {
                viewManager.ManageView(viewInstance, instanceName);
                delayCallbackRequest.DelayCallback = CoroutineHelper.StartCoroutine(DelayCallback(delegate {
                    // Unity's overloaded == treats a destroyed object as null, so the callback is
                    // skipped if the view was destroyed during the delay.
                    if (viewInstance == null)
                    {
                        return;
                    }

                    // The callback receives null when the instance lacks the requested component.
                    ComponentType component = viewInstance.GetComponent<ComponentType>();
                    callback(component);
                }));
                // Cancelling undoes management in order: add DelayedDeactivate, unparent, then
                // destroy. It does nothing if the view is already gone.
                delayCallbackRequest.OnCancelCallback = delegate {
                    if (viewInstance == null)
                    {
                        return;
                    }
                    viewManager.DetachView(viewInstance);
                    viewManager.UnmanageView(viewInstance);
                    UnityEngine.Object.Destroy(viewInstance);
                };
            }
            return delayCallbackRequest;
        }
        
        static private DelayCallbackRequest ManageInstantiation(this ViewManager viewManager, GameObject viewInstance, string instanceName, PostViewCreationCallback<GameObject> callback) 
        {
            var delayCallbackRequest = new DelayCallbackRequest();
            if (viewInstance != null)
            {
                viewManager.ManageView(viewInstance, instanceName);
                delayCallbackRequest.DelayCallback = CoroutineHelper.StartCoroutine(DelayCallback(delegate {
                    if (viewInstance == null)
                    {
                        return;
                    }
                    callback(viewInstance);
                }));
                delayCallbackRequest.OnCancelCallback = delegate {
                    if (viewInstance == null)
                    {
                        return;
                    }
                    viewManager.DetachView(viewInstance);
                    viewManager.UnmanageView(viewInstance);
                    UnityEngine.Object.Destroy(viewInstance);
                };
            }
            return delayCallbackRequest;
        }

        /// <summary>
        /// WaitForSeconds runs on scaled game time, so the 0.1 second delay stretches or stalls
        /// with Time.timeScale.
        /// </summary>
        static IEnumerator DelayCallback(Action delayedAction)
        {
            yield return new WaitForSeconds(0.1f);

            delayedAction();
        }
    }
}
