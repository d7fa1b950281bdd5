/*
 * Keeps a UI element over a fixed world position each LateUpdate. It projects that position
 * through the main camera, maps the screen point back onto the parent canvas and adds Offset. It
 * destroys itself only when no canvas can be found.
 */
using UnityEngine;

namespace Belsavel.UI
{
    public class FollowWorldPositionUIObject : MonoBehaviour
    {
        [SerializeField] private Vector3 _offset;
        private Canvas _uiCanvas;
        private RectTransform _canvasRect;

        public Vector3 WorldPosition { private get; set;}

        public Vector3 Offset
        {
            get
            {
                return _offset;
            }
            set
            {
                // Unlike the other followers, setting Offset does not reposition at once; it takes
                // effect on the next LateUpdate.
                _offset = value;
            }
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
            if(_uiCanvas == null)
            {
                _uiCanvas = GetComponentInParent<Canvas>();
                if (_uiCanvas != null)
                {
                    _canvasRect = _uiCanvas.transform as RectTransform;
                }
            }

            if (_uiCanvas == null || _canvasRect == null)
            {
                Destroy(this.gameObject);
                return;
            }

            Vector2 screenPos = RectTransformUtility.WorldToScreenPoint(Camera.main, WorldPosition);
            Vector3 wsPos;

            if (RectTransformUtility.ScreenPointToWorldPointInRectangle(_canvasRect, screenPos, _uiCanvas.worldCamera, out wsPos))
            {
                transform. position = wsPos + _offset;
            }
        }
    }
}
