/*
 * Renders registered UI3DModel objects through a camera into one shared RenderTexture sized to the
 * main view, packing their rectangles onto a canvas the size of the camera viewport. Start
 * registers for performance tier changes, disables the camera and assigns the texture. It then
 * builds the canvas before the packer that needs it and runs a first Refresh. Adding or removing a
 * model, or a tier change, calls Refresh. On HIGH the camera stays enabled while models remain; on
 * other tiers it renders one frame through a coroutine.
 */
using Belsavel.PerformanceTracking;
using Belsavel.UI.RectanglePacking;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Belsavel.UI {
    public class UI3DCameraController : MonoBehaviour, IPerformanceListener {
        #region Serialized Field
        [SerializeField] private Camera _targetCamera;
        #endregion Serialized Field
        #region Cache Variables
        private RectanglePacker<PackingSprite> _packer;
        private PackingCanvas _canvas;
        #endregion Cache Variables
        #region Static Variables
        /// <summary>
        /// Static, so all controller instances share one texture, created on first access from the
        /// main view's rect, e.g. a 1920 by 1080 view gives a 1920 by 1080 texture with a 16-bit
        /// depth buffer.
        /// </summary>
        private static RenderTexture _targetTexture;
        #endregion Static Variables
        #region Object Management
        private List<IPackedRectangle> _activeObjects = new List<IPackedRectangle>();
        #endregion Object Management
        #region Performance Tracking
        private PerformanceTier _currentPerformanceTier = PerformanceTier.HIGH;
        private PerformanceTier[] _trackingTiers = new[] { PerformanceTier.LOW, PerformanceTier.HIGH };
        #endregion Performance Tracking

        #region Accessor Properties
        public Camera TargetCamera {
            get {
                if (_targetCamera == null) {
                    // Falls back to a Camera on the same GameObject and caches it.
                    _targetCamera = this.GetComponent<Camera>();
                }
                return _targetCamera;
            }
        }

        public static RenderTexture TargetTexture {
            get {
                if (_targetTexture == null) {
                    var rectTrans = ViewManagerRegistry.MainViewManager.transform as RectTransform;
                    _targetTexture = new RenderTexture((int)rectTrans.rect.width, (int)rectTrans.rect.height, 16);
                    _targetTexture.Create();
                }
                return _targetTexture;
            }
        }
        #endregion Accessor Properties

        #region Unity Methods
        // Use this for initialization
        void Start() {
            PerformanceHandlerFactory.GetInstance().AddListener(this);
            this.TargetCamera.enabled = false;
            this.TargetCamera.targetTexture = TargetTexture;

            // The packer is built from _canvas, so the canvas must exist first.
            InitializeCanvas();
            InitializePacker();
            Refresh();
        }

        void OnDestroy() {
            PerformanceHandlerFactory.GetInstance().RemoveListener(this);
        }
        #endregion Unity Methods


        #region Object Management Methods
        public void AddObject(UI3DModel model) {
            _activeObjects.Add(model);
            model.transform.SetParent(this.transform);
            Refresh();
        }


        public bool RemoveObject(UI3DModel model) {
            // Refresh runs only when the model was actually present; an unknown model returns
            // false without side effects.
            var wasRemoved = _activeObjects.Contains(model);
            if (wasRemoved) {
                _activeObjects.Remove(model);
                Refresh();
            }
            return wasRemoved;
        }
        #endregion Object Management Methods

        #region Performance Tracking Methods
        public void UpdateOnTierChange(PerformanceTier lastTier, PerformanceTier newTier) {
            _currentPerformanceTier = newTier;
            Refresh();
        }

        public int TrackingPriority() {
            return 1;
        }

        public IEnumerable<PerformanceTier> GetTiers() {
            return _trackingTiers;
        }
        #endregion Performance Tracking Methods
        #region Functional Methods
        void InitializeCanvas() {
            var viewport = Core.CameraUtils.GetViewportSize(this.TargetCamera);
            var canvasWidth = Mathf.FloorToInt(viewport.x);
            var canvasHeight = Mathf.FloorToInt(viewport.y);
            this._canvas = new PackingCanvas(canvasWidth, canvasHeight);
        }


        void InitializePacker() {
            this._packer = new RectanglePacker<PackingSprite>(_canvas, 1f, 1);
        }


        void Refresh() {
            var shouldRender = _activeObjects.Count > 0;

            if (shouldRender) {
                var packedCanvas = _packer.PackRectangles(_activeObjects);
                // A null packing result clears every registered object, but shouldRender was
                // computed before the clear, so on HIGH the camera stays enabled for this refresh.
                if (packedCanvas == null) {
                    _activeObjects.Clear();
                }
            }
            // Below HIGH the camera renders one frame per refresh, even with no objects, instead
            // of every frame.
            if (_currentPerformanceTier == PerformanceTier.HIGH) {
                this.TargetCamera.enabled = shouldRender;
            } else {
                StartCoroutine(AsyncRender());
            }
        }

        IEnumerator AsyncRender() {
            this.TargetCamera.enabled = true;
            // Waiting for the end of the frame lets the camera render this frame before it is
            // disabled again.
            yield return new WaitForEndOfFrame();
            this.TargetCamera.enabled = false;
        }
        #endregion Functional Methods
    }
}
