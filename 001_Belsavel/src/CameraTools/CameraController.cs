/*
 * Routes camera input to whichever camera state behaviour is current and announces when camera
 * movement starts and ends. Start collects every CameraStateBehaviour on the same object into a
 * table keyed by StateID and enters the starting state. Move, zoom, touch and end calls are then
 * forwarded to the current state. ChangeState exits the old state before entering the new one. The
 * last controller to run Awake is stored statically so the static layer-mask helpers can reach its
 * PhysicsRaycaster.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Belsavel.CameraTools
{

    public class CameraController : MonoBehaviour {

        [SerializeField]
        private Camera attachedCamera = null;
        public Camera AttachedCamera {
            get { return attachedCamera; }
            private set { attachedCamera = value; }
        }

        /// <summary>
        /// Filled in Start; two behaviours with the same StateID make Dictionary.Add throw
        /// ArgumentException.
        /// </summary>
        private Dictionary<CameraStateBehaviour.CameraState, CameraStateBehaviour> _states;
        [SerializeField]
        private CameraStateBehaviour _currentState;
        
        public CameraStateBehaviour StartingState;
        /// <summary>
        /// Overwritten by every Awake, so with several controllers the static methods act on the
        /// most recent one.
        /// </summary>
        private static CameraController _controller;
        
        /// <summary>
        /// Both events start with an empty handler, so they can be invoked without a null check.
        /// </summary>
        public static event Action OnCameraMoveStarted = () => {}; 
        public static event Action OnCameraMoveEnded = () => {};

        /// <summary>
        /// Makes the started and ended events fire once per gesture rather than on every frame of
        /// it.
        /// </summary>
        private bool _cameraMoving;

        public static LayerMask GetLayerMask() {
            // Returns an empty mask before any controller has woken.
            if (_controller == null) return 0;
            PhysicsRaycaster p = _controller.gameObject.GetComponent<PhysicsRaycaster>();
            return p.eventMask;
        }

        public static bool SetLayerMask(LayerMask mask) {
            if (_controller == null) return false;
            PhysicsRaycaster p = _controller.gameObject.GetComponent<PhysicsRaycaster>();
            p.eventMask = mask;
            return true;
        }

        public static bool SetLayerMask(string[] masks) {
            if (_controller == null) return false;
            PhysicsRaycaster p = _controller.gameObject.GetComponent<PhysicsRaycaster>();
            p.eventMask = LayerMask.GetMask(masks);
            return true;
        }

        #region Unity Callbacks

    	#region Public

        private void Awake() {
            _controller = this;
            // Awake runs before Start, so the fallback camera on the same object is in place
            // before any state is entered.
            if (AttachedCamera == null) {
               AttachedCamera = gameObject.GetComponent<Camera>();
            }
        }

        private void Start() {
            _states = new Dictionary<CameraStateBehaviour.CameraState, CameraStateBehaviour>();

            var statesOnGameObject = GetComponents<CameraStateBehaviour>();
            for (var i = 0; i < statesOnGameObject.Length; ++i) {
                _states.Add(statesOnGameObject[i].StateID, statesOnGameObject[i]);
            }
            


            // On this early return the current state keeps whatever value was serialized, and the
            // state table stays filled.
            if (StartingState == null) {
                Debug.LogError("CameraController: No starting state for camera");                
                return;
            }

            _currentState = StartingState;
            _currentState.OnEnterState();
        }

        private void FixedUpdate ()
        {
            _currentState.OnFixedUpdateState();
        }

        public void MoveCameraTarget(Vector3 deltaMovementVector) {
            // Moves of 0.02 world units or less don't count as starting movement, but they are
            // still forwarded to the state.
            if (deltaMovementVector.magnitude > 0.02f && !_cameraMoving) {
                _cameraMoving = true;
                OnCameraMoveStarted();
            }

            _currentState.MoveCameraTarget(deltaMovementVector);
        }

        public void UpdateTouchPosition(Vector2 touchPosition)
        {
            _currentState.UpdateTouchPosition(touchPosition);
        }

        /// <summary>
        /// Change the zoom level of the camera with the specified magnitude.
        /// </summary>
        /// <param name="deltaMagnitudeDiff">Delta magnitude diff.</param>
        public void ZoomCameraTarget(float deltaMagnitudeDiff, Vector2 zoomCenter, Touch[] touches) {
            // Any zoom call, whatever its size, counts as starting movement.
            if (!_cameraMoving) {
                _cameraMoving = true;
                OnCameraMoveStarted();
            }
            _currentState.ZoomCameraTarget(deltaMagnitudeDiff, zoomCenter, touches);
        }

        public void HandleEndMovment() {
            // Ended fires only after a start, but the state's end handler runs every time.
            if (_cameraMoving) {
                _cameraMoving = false;
                OnCameraMoveEnded();
            }
            _currentState.HandleEndMovment();
        }

        #endregion

        #endregion


        #region Utility

        public Ray ScreenPointToRay(Vector3 screenPoint) {
            return attachedCamera.ScreenPointToRay(screenPoint);
        }

        #endregion


        #region State Methods
        public CameraStateBehaviour GetCurrentState()
        {
            return _currentState;
        }

        public CameraStateBehaviour GetStartingState()
        {
            return StartingState;
        }

        /// <summary>
        /// Changes the camera control state.
        /// </summary>
        /// <returns>New state.</returns>
        /// <param name="stateName">State name.</param>
        public CameraStateBehaviour ChangeState(CameraStateBehaviour.CameraState stateName) {

            // Asking for the current state returns early with no exit or re-enter.
            if (_currentState.StateID == stateName) {
                return _currentState;
            } 
            
            // An unknown id logs an error and leaves the current state active.
            if (_states.ContainsKey(stateName)) {
                _currentState.OnExitState();
                _currentState = _states[stateName];
                _currentState.OnEnterState();
            }
            else {
                Debug.LogError("CameraController: Can't change camera state to [" + stateName + "].");
            }

            return _currentState;
        }

        public T ChangeState<T>(CameraStateBehaviour.CameraState stateName) where T : CameraStateBehaviour {
            // The as cast gives null when the resulting state isn't a T, including when the change
            // failed and the old state stayed.
            return ChangeState(stateName) as T;
        }

        #endregion


    }
}
