/*
 * Same popup flow as the image helpers, but for any prefab. The main view manager creates the
 * instance at a world or screen point. The callback then starts any TweenController on it,
 * activates it and, when asked, moves it to the bottom. The follower variant also attaches a
 * FollowTransformUIObject pointing at the target, so the popup tracks it after spawning.
 */
using UnityEngine;
using UnityEngine.UI;
using Belsavel.Core;

namespace Belsavel.UI
{
    public static class FloatingPrefab
    {
        public static void PopupPrefabFollower(string prefabName, Transform targetTransform, bool moveToBottom = false)
        {
            // The position is sampled once from the target at call time; the follower component
            // handles tracking after that.
            ViewManagerRegistry.MainViewManager.CreateAtWorldPoint(prefabName, targetTransform.position, (GameObject obj) =>
            {
                HandleSetup(obj);

                if (moveToBottom) 
                {
                    ViewManagerRegistry.MainViewManager.MoveToBottom(obj);
                }

                FollowTransformUIObject followTransform = obj.gameObject.GetOrAddComponent<FollowTransformUIObject>();
                followTransform.TargetTransform = targetTransform;
            });
        }

        public static void PopupPrefabAtWorldPoint(string prefabName, Vector3 worldPoint, bool moveToBottom = false)
        {
            ViewManagerRegistry.MainViewManager.CreateAtWorldPoint(prefabName, worldPoint, (GameObject obj) =>
            {
                HandleSetup(obj);

                if (moveToBottom) 
                {
                    ViewManagerRegistry.MainViewManager.MoveToBottom(obj);
                }
            });
        }

        public static void PopupPrefabAtScreenPoint(string prefabName, Vector3 screenPoint, bool moveToBottom = false)
        {
            ViewManagerRegistry.MainViewManager.CreateAtScreenPoint(prefabName, screenPoint, (GameObject obj) =>
            {
                HandleSetup(obj);

                if (moveToBottom) 
                {
                    ViewManagerRegistry.MainViewManager.MoveToBottom(obj);
                }
            });
        }

        static void HandleSetup(GameObject gameObject)
        {                    
            var tweenController = gameObject.GetComponent<TweenController>();
            if (tweenController != null) {
                tweenController.Play = true;
            }
            gameObject.SetActive(true);
        }
    }
}
