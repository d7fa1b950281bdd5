using UnityEngine;
using UnityEngine.UI;
using Belsavel.Core;

namespace Belsavel.UI
{
    // Purpose: To fling on several images (prefab instances) to slots in the UI, and acess this from a generalized API.
    // Process: In a view place in an empty count and a prefabName to a green ui object that contains
    // a FlyingObjectView, TweenRectTranslationPoints, and Tween. The view will provide a startPosition and targetPosition for
    // each image and then animate them.
    public class FlyingUIObjectViewController
    {
        private FlyingUIObjectViewControllerConfig _config;

        #region Public Methods

        public FlyingUIObjectViewController(FlyingUIObjectViewControllerConfig config)
        {
            _config = config;
        }

        public static void Present(FlyingUIObjectViewController controller)
        {
            controller.ShowView();
        }

        public void ShowView()
        {
            int i = _config.count;
            do
            {
                int index = _config.count - i;
                ViewManagerRegistry.MainViewManager.ReuseOrCreate<ReusableView>(_config.prefabName, (reusableView) =>
                {
                    FlyingUIObjectView flyingUIView = reusableView.GetRequiredComponent<FlyingUIObjectView>();

                    Vector3 scale = flyingUIView.transform.localScale;
                    flyingUIView.transform.localScale = Vector3.one;
                    flyingUIView.transform.localPosition = Vector3.zero;
                    Vector3 localizedStartPosition = flyingUIView.transform.InverseTransformPoint(_config.startWorldPosition);
                    Vector3 localizedTargetPosition = flyingUIView.transform.InverseTransformPoint(_config.targetWorldPosition);
                    flyingUIView.transform.localScale = scale;

                    flyingUIView.Configure(new FlyingUIObjectViewConfig()
                    {
                        startPosition = localizedStartPosition,
                        targetPosition = localizedTargetPosition,
                        duration = _config.duration,
                        delay = _config.count <= 1 ? _config.delay : _config.delay * index,
                        startSize = _config.startSize,
                        targetSize = _config.targetSize,
                        imageUrl = _config.imageUrl,
                        completionCallback = OnAnimationComplete,
                        index = index
                    });

                    reusableView.Show();

                    if (_config.viewLoadedCallback != null)
                    {
                        _config.viewLoadedCallback();
                    }
                });
                i--;
            } while (i > 0);
        }

        #endregion

        #region Private Methods

        private void OnAnimationComplete(int index)
        {
            if (_config.completionCallback != null)
            {
                if (index == _config.count - 1 || _config.count == 0)
                {
                    _config.completionCallback();
                }
            }
        }

        #endregion
    }
}
