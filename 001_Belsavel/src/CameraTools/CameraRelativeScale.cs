/*
 * Scales an object in proportion to its distance from a camera plane. Awake registers it with the
 * CameraRelativeScaleManager and OnDestroy unregisters it. The manager calls UpdateScale, which
 * does nothing while the component is disabled. The component also runs in edit mode.
 */
using UnityEngine;

namespace Belsavel.CameraTools
{
    [ExecuteInEditMode]
    public class CameraRelativeScale : MonoBehaviour
    {
        public bool hasZoomLimit;
        public float zoomLimit;
        public float objectScale;
        public bool isActive;

        private void Awake()
        {
            CameraRelativeScaleManager.Instance.RegisterScaleScript(this);
        }

        private void OnDestroy()
        {
            CameraRelativeScaleManager.Instance.UnregisterScaleScript(this);
        }

        private void OnEnable()
        {
            this.isActive = true;
        }

        private void OnDisable()
        {
            this.isActive = false;
        }

        public void UpdateScale(Plane cameraPlane)
        {
            if(this.gameObject == null || !this.isActive)
                return;

            // Signed distance, so an object behind the plane gets a negative value and therefore a
            // negative scale.
            float distance = cameraPlane.GetDistanceToPoint(this.transform.position);
            // With objectScale 0.1, distance 40 and a limit of 25 the scale is 2.5; without the
            // limit it is 4.
            float scale = this.objectScale * (this.hasZoomLimit ? Mathf.Min(this.zoomLimit, distance) : distance);
            Vector3 newScale = new Vector3(scale, scale, scale);

            this.transform.localScale = newScale;
        }

    }
}
