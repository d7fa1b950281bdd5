using UnityEngine;

namespace Belsavel.UI
{
    /// <summary>
    /// One animated property driven by the TweenController on this object or a parent. The
    /// controller maps its clip time into this tween's window [DelayAnim, EndTime] and calls
    /// UpdateTween with the result; outside the window the tween is skipped unless AlwaysEvaluate.
    /// </summary>
    public abstract class TweenBase : MonoBehaviour
    {
        #region Inspector
        [Range(0, 1)]
        public float DelayAnim = 0f;
        [Range(0, 1)]
        public float EndTime = 1f;
        public bool AlwaysEvaluate;
        #endregion Inspector

        protected virtual void Awake()
        {
            var controller = GetComponentInParent<TweenController>();
            if (controller != null)
            {
                controller.RegisterChild(this);
            }
        }

        /// <summary>
        /// The controller driving this tween; a tween added at run time without one gets its own.
        /// </summary>
        public TweenController ParentController
        {
            get
            {
                var controller = GetComponentInParent<TweenController>();
                if (controller == null)
                {
                    controller = gameObject.AddComponent<TweenController>();
                    controller.RegisterChild(this);
                }
                return controller;
            }
        }

        public virtual void UpdateTween(float clipTime)
        {
        }

        protected static float LerpUnclamped(float from, float to, float t)
        {
            return from + (to - from) * t;
        }

        protected static Vector3 LerpUnclamped(Vector3 from, Vector3 to, float t)
        {
            return from + (to - from) * t;
        }
    }
}
