/*
 * Keeps a UI element over a 3D target by projecting the target through the main camera each
 * LateUpdate and mapping that screen point back onto the parent canvas. Optionally it copies the
 * target's rotation, and scales itself by how large one unit of camera-right looks on screen,
 * capped by zoomLimit. It finds its canvas lazily and destroys itself if none exists. On target
 * loss it fires targetLostCallback and destroys itself unless told not to. Screen size is cached
 * for the off-screen check and refreshed on device orientation changes.
 */
using UnityEngine;
using System;
using Belsavel.Core;

namespace Belsavel.UI
{
    public class FollowTransformUIObject : MonoBehaviour, IFollowUIObject
    {
        [SerializeField] Vector3 _offset;
        [SerializeField] Vector3 _worldSpaceOffset;
        [SerializeField] bool _destroyIfTargetLost = true;
        private int _screenWidth;
        private int _screenHeight;
        private Canvas _uiCanvas;
        private RectTransform _canvasRect;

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
                    UpdatePosition();
                }
            }
        }

        public Vector3 WorldSpaceOffset
        { 
            get
            {
                return _worldSpaceOffset;
            }
            set
            { 
                if (value != _worldSpaceOffset)
                {
                    _worldSpaceOffset = value;
                    UpdatePosition();
                }
            }
        }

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

        public bool changeScaleWhenZoom = false;
        public float zoomBaseScale;
        public bool followRotation = false;

        public Action targetLostCallback;
        public bool hasZoomLimit = false;
        public float zoomLimit;

        private void Awake()
        {
            RefreshScreenSize();
            // Balanced by the removal in OnDestroy; otherwise the event would still hold this
            // component after it is destroyed.
            DeviceOrientationEventManager.Instance.DeviceOrientationChanged += RefreshScreenSize;
        }

        void Start()
        {
            _uiCanvas = GetComponentInParent<Canvas>();
            if (_uiCanvas != null)
            {
                _canvasRect = _uiCanvas.transform as RectTransform;
            }
        }

        void LateUpdate()
        {
            UpdatePosition();
        }

        void OnDestroy()
        {
            DeviceOrientationEventManager.Instance.DeviceOrientationChanged -= RefreshScreenSize;
        }

        void RefreshScreenSize()
        {
            _screenWidth = Screen.width;
            _screenHeight = Screen.height;
        }

        void UpdatePosition()
        {
            if(_uiCanvas == null)
            {
                // Retried here because Start may have found no canvas yet.
                _uiCanvas = GetComponentInParent<Canvas>();
                if (_uiCanvas != null)
                {
                    _canvasRect = _uiCanvas.transform as RectTransform;
                }
            }
            if (_uiCanvas == null || _canvasRect == null)
            {
                // Without a canvas there is nowhere to map the point, so the element is removed.
                Destroy(this.gameObject);
                return;
            }

            if (TargetTransform == null || !TargetTransform.gameObject.activeInHierarchy)
            {
                // When DestroyIfTargetLost is false, this callback fires on every frame the target
                // stays lost, since nothing clears it.
                if(targetLostCallback != null){
                    targetLostCallback();
                }
                if (DestroyIfTargetLost)
                {
                    Destroy(gameObject);
                }
                return;
            }

            // With no main camera there is no projection, and the element keeps its last position.
            if (Camera.main == null) {
                return;
            }
            Vector3 wsPos = TargetTransform.position + _worldSpaceOffset;
            Vector2 screenPos = RectTransformUtility.WorldToScreenPoint(Camera.main, wsPos);

            // Prevent UI from floating off camera view
            if(IsOutsideSafeScreenBounds(screenPos))
                return;

            // Projects a point one world unit to the camera's right of the target; its screen
            // distance from screenPos shows how large the target currently appears.
            Vector2 screenPos2 = RectTransformUtility.WorldToScreenPoint(Camera.main, TargetTransform.position + Camera.main.transform.right);
            Vector3 wsPos2;
            // Maps the screen point onto the canvas plane; if this fails, nothing moves this
            // frame.
            if (RectTransformUtility.ScreenPointToWorldPointInRectangle(_canvasRect, screenPos, _uiCanvas.worldCamera, out wsPos2))
            {
                transform.position = wsPos2 + _offset;
                if (followRotation) {
                    transform.rotation = TargetTransform.rotation;
                }
                
                if(changeScaleWhenZoom){
                    Vector2 disVec = screenPos2 - screenPos;

                    // E.g. on a 1000x500 screen, a gap of (100, 0) pixels gives ratio (0.1, 0);
                    // with zoomBaseScale 10 the scale is 1, and a zoomLimit of 0.8 caps it at 0.8.
                    Vector2 ratio = new Vector2(disVec.x / Screen.width, disVec.y / Screen.height);

                    float scale = ratio.magnitude * zoomBaseScale;

                    if (hasZoomLimit){
                        scale = Mathf.Min(zoomLimit, scale);
                    }

                    transform.localScale = new Vector3(scale,scale,scale);
                }
            }
        }

        bool IsOutsideSafeScreenBounds(Vector2 screenPoint)
        {
            // Allows one full screen of margin each way: on a 1080-wide screen, x may range from
            // -1080 to 2160 before updates stop and the element stays at its last spot.
            return screenPoint.x < -_screenWidth
                || screenPoint.x > _screenWidth * 2
                    || screenPoint.y < -_screenHeight
                    || screenPoint.y > _screenHeight * 2;
        }
    }
}
