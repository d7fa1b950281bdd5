/*
 * Pins a RectTransform's world position to a target transform every LateUpdate, adding a
 * world-space offset and a second offset. When the target is missing or inactive in the hierarchy,
 * it destroys its own GameObject unless DestroyIfTargetLost is turned off.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Belsavel.UI
{
    [RequireComponent(typeof(RectTransform))]
    public class FollowRectTransformUIObject : MonoBehaviour, IFollowUIObject
    {
        private RectTransform _rectTransform;
        /// <summary>
        /// Fetched lazily so the Offset setter can move the object even before any Unity message
        /// has run.
        /// </summary>
        private RectTransform RectTransform
        {
            get
            {
                if(_rectTransform == null)
                {
                    _rectTransform = GetComponent<RectTransform>();
                }
                return _rectTransform;
            }
        }

        [SerializeField] private Vector3 _offset = Vector3.zero;
        private bool _destroyIfTargetLost = true;

        public Transform TargetTransform { private get; set; }

        public Vector3 Offset 
        {
            get
            {
                return _offset; 
            }
            set
            {
                if (value != _offset)
                {
                    _offset = value;
                    // A changed offset is applied at once instead of waiting for LateUpdate;
                    // setting an equal value does nothing.
                    UpdatePosition();
                }
            }
        }
        public Vector3 WorldSpaceOffset { private get; set; }

        public bool DestroyIfTargetLost 
        {
            get
            {
                return _destroyIfTargetLost;
            }
            set
            {
                _destroyIfTargetLost = value;
            }
        }

        void LateUpdate()
        {
            UpdatePosition();
        }

        void UpdatePosition()
        {
            if (TargetTransform == null || !TargetTransform.gameObject.activeInHierarchy)
            {
                if (DestroyIfTargetLost)
                {
                    Destroy(gameObject);
                }
                return;
            }

            // Offsets add in world space with no camera projection: a target at (2, 0, 5) with
            // offsets (0, 1, 0) and (0.5, 0, 0) gives (2.5, 1, 5).
            RectTransform.position = TargetTransform.position + WorldSpaceOffset + Offset;
        }
    }
}
