/*
 * Keeps views as direct children of its own transform and uses sibling order as stacking order,
 * with the last child as the top view and the first as the bottom. A view is first managed
 * (renamed, deactivated and parented here), then attached by activating it, or detached by adding
 * a DelayedDeactivate component, and finally unmanaged by unparenting it. Most name-based
 * overloads resolve the name with GetChildInstance and pass the GameObject on. Component and
 * attached-view queries count only children active in the hierarchy. Each instance registers with
 * ViewManagerRegistry in Awake and unregisters in OnDestroy, which is how other code finds it by
 * name.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Belsavel.UI
{
    public class ViewManager : MonoBehaviour
    {
        /// <summary>
        /// GetComponentInParent also checks the child's own GameObject; when nothing is found the
        /// warning is logged and null is returned.
        /// </summary>
        public static ViewManager GetParentViewManager(Transform childTransform)
        {
            ViewManager parentViewManager = childTransform.GetComponentInParent<ViewManager>();    
            if (parentViewManager == null)
            {
                Debug.LogWarning("No View Manager attached to parent.");
            }

            return parentViewManager;
        }

        public void ManageView(GameObject viewInstance)
        {
            ManageView(viewInstance, viewInstance.name);
        }

        /// <summary>
        /// Managing never shows a view: it stays inactive until AttachView, and the name set here
        /// is what every string overload later matches.
        /// </summary>
        public void ManageView(GameObject viewInstance, string instanceName)
        {
            viewInstance.name = instanceName;
            viewInstance.SetActive(false);
            
            // Set Parent
            if (viewInstance.transform.parent != transform)
            {
                // Passing false keeps the prefab's local layout values rather than its world
                // position; SetParent also appends the view as the last child.
                viewInstance.transform.SetParent(transform, false);
            }
            else 
            {
                // A view that is already a child is moved to the last slot, so both branches leave
                // a freshly managed view on top.
                viewInstance.transform.SetAsLastSibling();
            }
        }
        
        public void AttachView(string instanceName)
        {
            GameObject instance = GetChildInstance(instanceName);
            AttachView(instance);
        }
        
        public void AttachView(GameObject viewObjectInstance)
        {
            if (viewObjectInstance != null)
            {
                var delayedDeactivate = viewObjectInstance.GetComponent<DelayedDeactivate>();
                // A DelayedDeactivate left by an earlier DetachView is told to Remove before the
                // view is activated; the bool test uses Unity's check that the component exists.
                if (delayedDeactivate)
                {
                    delayedDeactivate.Remove();
                }
                
                viewObjectInstance.SetActive(true);
            }
        }

        public void DetachView(string instanceName)
        {
            GameObject instance = GetChildInstance(instanceName);
            DetachView(instance);
        }

        public void DetachView(GameObject viewObjectInstance)
        {
            if (viewObjectInstance != null)
            {
                // Detaching does not deactivate the view here; the added DelayedDeactivate
                // component takes over that step.
                viewObjectInstance.AddComponent<DelayedDeactivate>();
            }
        } 

        public void UnmanageView(string instanceName)
        {
            GameObject instance = GetChildInstance(instanceName);
            UnmanageView(instance);
        }
        
        public void UnmanageView(GameObject viewObjectInstance)
        {
            if (viewObjectInstance != null)
            {
                // Moving the view to the scene root takes it out of this manager's children, so
                // name lookups and queries stop seeing it; the object is not destroyed.
                viewObjectInstance.transform.SetParent(null, false);
            }
        }

        public void MoveAboveView(string viewToMoveInstanceName, GameObject referenceView)
        {
            GameObject viewToMove = GetChildInstance(viewToMoveInstanceName);
            MoveAboveView(viewToMove, referenceView);
        }

        public void MoveBelowView(string viewToMoveInstanceName, GameObject referenceView)
        {
            GameObject viewToMove = GetChildInstance(viewToMoveInstanceName);
            MoveBelowView(viewToMove, referenceView);
        }

        public void MoveToBottom(string viewToMoveInstanceName)
        {
            GameObject viewToMove = GetChildInstance(viewToMoveInstanceName);
            MoveToBottom(viewToMove);
        }

        public void MoveToTop(string viewToMoveInstanceName)
        {
            GameObject viewToMove = GetChildInstance(viewToMoveInstanceName);
            MoveToTop(viewToMove);
        }

        public void MoveAboveView(GameObject viewToMove, GameObject referenceView)
        {
            // Both views must share a parent, because sibling indices only compare within one
            // parent; otherwise nothing moves.
            if (viewToMove != null && referenceView != null && viewToMove.transform.parent == referenceView.transform.parent)
            {
                viewToMove.transform.SetAsLastSibling();
                int referenceIndex = referenceView.transform.GetSiblingIndex();
                // Moving to the end first makes the reference index correct after the shift: for
                // A,B,C,D, moving A above C gives B,C,D,A, C is at 1, and A goes to 2, giving
                // B,C,A,D.
                viewToMove.transform.SetSiblingIndex(referenceIndex + 1);
            }
        }

        public void MoveBelowView(GameObject viewToMove, GameObject referenceView)
        {
            if (viewToMove != null && referenceView != null && viewToMove.transform.parent == referenceView.transform.parent)
            {
                viewToMove.transform.SetAsLastSibling();
                int referenceIndex = referenceView.transform.GetSiblingIndex();
                // Taking the reference's own index pushes the reference up by one: for A,B,C,D,
                // moving D below B puts D at 1, giving A,D,B,C.
                viewToMove.transform.SetSiblingIndex(referenceIndex);
            }
        }

        public void MoveToBottom(GameObject viewToMove)
        {
            viewToMove.transform.SetAsFirstSibling();
        }

        public void MoveToTop(GameObject viewToMove)
        {
            viewToMove.transform.SetAsLastSibling();
        }

        public T[] GetViewComponents<T>()
        {
            return GetViewComponentsList<T>().ToArray();
        }

        public List<T> GetViewComponentsList<T>()
        {
            List<T> views = new List<T>();
            foreach (Transform transform in transform)
            {
                var viewComponent = transform.gameObject.GetComponent<T>();
                // The component is cast to MonoBehaviour to reach its GameObject; inactive
                // children, such as detached views, are left out.
                if (viewComponent != null && (viewComponent as MonoBehaviour).gameObject.activeInHierarchy)
                {
                    views.Add(viewComponent);
                }
            }

            return views;
        }

        public GameObject[] GetAttachedViews()
        {
            // Returns active children in sibling order, from bottom to top.
            List<GameObject> attachedViews = new List<GameObject>();
            foreach (Transform transform in transform)
            {
                if (transform.gameObject.activeInHierarchy)
                {
                    attachedViews.Add(transform.gameObject);
                }
            }
           
            return attachedViews.ToArray();
        }

        public T GetViewComponent<T>() where T : Component
        {
            // Returns the first active child, lowest sibling index first, that carries T, or null
            // if none does.
            foreach (Transform transform in transform)
            {
                var viewComponent = transform.gameObject.GetComponent<T>();
                if (viewComponent != null && viewComponent.gameObject.activeInHierarchy)
                {
                    return viewComponent;
                }
            }

            return null;
        }

        public bool IsViewAttached(GameObject viewObjectInstance)
        {
                // Uses activeSelf, unlike the queries above, so a view counts as attached even
                // while this manager is inactive, and it need not be a child of this manager.
                return viewObjectInstance.activeSelf;
        }

        public bool IsTopView(GameObject view)
        {
            int childCount = transform.childCount;
            if (childCount == 0)
            {
                return false;
            }

            // The top view is the last child whether or not it is active, so an inactive last
            // child still counts as top.
            return transform.GetChild(childCount-1).gameObject == view;
        }

        public bool IsBottomView(GameObject view)
        {
            int childCount = transform.childCount;
            if (childCount == 0)
            {
                return false;
            }

            return transform.GetChild(0).gameObject == view;
        }

        private void Awake()
        {
            // Registration lets ViewManagerRegistry.NamedViewManager find this manager by name.
            ViewManagerRegistry.Register(this);    
        }

        private void OnDestroy()
        {
            ViewManagerRegistry.Unregister(this);
        }
        
        public GameObject GetChildInstance(string instanceName)
        {
            // Only direct children are searched, and with duplicate names the lowest sibling index
            // wins; an unknown name returns null.
            foreach (Transform transform in transform)
            {
                if (transform.name == instanceName)
                {
                    return transform.gameObject;
                }
            }

            return null;
        }

    }
}
