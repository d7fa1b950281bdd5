/*
 * Static helpers that pop up an image prefab through the main view manager: over a world point,
 * over a screen point, or following a transform. Creation is asynchronous, so all setup runs in
 * the callback once the image exists. That setup starts its tween if present, loads the named
 * sprite, activates it and, when asked, calls MoveToBottom on it.
 */
using UnityEngine;
using UnityEngine.UI;
using Belsavel.Core;

namespace Belsavel.UI
{
    public static class FloatingImage
    {
        public static void PopupImageFollower(string prefabName, Transform targetTransform, string imageName,
            bool moveToBottom = false, System.Action<Image> callback = null)
        {
            // The target's position is read only once here; the FollowTransformUIObject attached
            // below keeps the image tracking it afterwards.
            ViewManagerRegistry.MainViewManager.CreateAtWorldPoint<UnityEngine.UI.Image>(prefabName, targetTransform.position, (imageObj) =>
            {
                HandleSetupImage(imageObj, imageName);

                if (moveToBottom) 
                {
                    ViewManagerRegistry.MainViewManager.MoveToBottom(imageObj.gameObject);
                }

                FollowTransformUIObject followTransform = imageObj.gameObject.GetOrAddComponent<FollowTransformUIObject>();
                followTransform.TargetTransform = targetTransform;

                // The caller's callback runs last, after the follower is attached, so it receives
                // a fully set-up image; only the follower variant offers it.
                if (callback != null) 
                {
                    callback.Invoke(imageObj);
                }
            });
        }

        public static void PopupImageAtWorldPoint(string prefabName, Vector3 worldPoint, string imageName, bool moveToBottom = false)
        {
            ViewManagerRegistry.MainViewManager.CreateAtWorldPoint<UnityEngine.UI.Image>(prefabName, worldPoint, (imageObj) =>
            {
                HandleSetupImage(imageObj, imageName);

                if (moveToBottom) 
                {
                    ViewManagerRegistry.MainViewManager.MoveToBottom(imageObj.gameObject);
                }
            });
        }

        public static void PopupImageAtScreenPoint(string prefabName, Vector3 screenPoint, string imageName, bool moveToBottom = false)
        {
            ViewManagerRegistry.MainViewManager.CreateAtScreenPoint<UnityEngine.UI.Image>(prefabName, screenPoint, (imageObj) =>
            {
                HandleSetupImage(imageObj, imageName);

                if (moveToBottom) 
                {
                    ViewManagerRegistry.MainViewManager.MoveToBottom(imageObj.gameObject);
                }
            });
        }

        static void HandleSetupImage(Image imageObj, string imageName)
        {
            // The tween is started only when the prefab carries a TweenController; without one the
            // image just appears.
            var tweenController = imageObj.GetComponent<TweenController>();
            if (tweenController != null) {
                tweenController.Play = true;
            }
            imageObj.AsyncLoadSprite(imageName);
            imageObj.gameObject.SetActive(true);
        }
    }
}
