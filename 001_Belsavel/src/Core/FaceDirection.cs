/*
 * Points the object's forward axis along the fixed vector _direction. It does this on every
 * BillboardManager pass when AutoRegister is set, or once in Start otherwise. It registers in both
 * Awake and OnEnable, and the manager ignores the repeat. OnDisable and OnDestroy unregister it
 * either way.
 */
using UnityEngine;

namespace Belsavel.Core
{
    public class FaceDirection : MonoBehaviour, IBillboard
    {
        [SerializeField]
        private Vector3 _direction;

        public Vector3 Direction
        {
            get { return _direction; }
            set { _direction = value; }
        }

        [SerializeField]
        private bool _autoRegister = true;

        public bool AutoRegister
        {
            get { return _autoRegister; }
        }

    #region MonoBehaviour implementation
        void Awake()
        {
            if (AutoRegister)
            {
                BillboardManager.Instance.RegisterBillboard(this);
            }
        }

        void Start()
        {
            // If we don't autoregister, update billboard here.
            if (!AutoRegister)
            {
                UpdateBillboard();
            }
        }
        
        void OnEnable()
        {
            if (AutoRegister)
            {
                BillboardManager.Instance.RegisterBillboard(this);
            }
            // The camera is only checked for null in UpdateBillboard. OnEnable runs before Start,
            // so the one-off update in Start already sees the camera.
            _mainCamera = Camera.main;
        }
    
        void OnDisable()
        {
            BillboardManager.Instance.UnregisterBillboard(this);
        }

        void OnDestroy()
        {
            BillboardManager.Instance.UnregisterBillboard(this);
        }
    #endregion

        private Camera _mainCamera;
        public void UpdateBillboard()
        {
            if (gameObject == null)
            {
                return;
            }
    
            if (_mainCamera == null || !gameObject.activeInHierarchy)
            {
                return;
            }

            // Looking at position plus _direction makes forward parallel to _direction, whatever
            // the camera's own orientation.
            Vector3 target = transform.position + _direction;
            transform.LookAt( target );
        }

        private void RegisterNow()
        {
            BillboardManager.Instance.RegisterBillboard(this);
        }

        private void UnregisterNow()
        {
            BillboardManager.Instance.UnregisterBillboard(this);
        }
    }
}
