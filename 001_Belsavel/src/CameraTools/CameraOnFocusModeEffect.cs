/*
 * Switches to a separate focus rendering setup while cell focus mode is active. On entry it
 * enables the image effect, hides the focus layer from this camera, and enables and resumes a
 * second camera that shows it. On exit it disables the effect, shows the layer on this camera
 * again and disables the focus camera. Without an image effect the component removes itself in
 * Awake before subscribing.
 */
using UnityEngine;
using Belsavel.CellBoard;
using UnityStandardAssets.ImageEffects;
using Belsavel.Core;

namespace Belsavel.CameraTools
{
    [RequireComponent(typeof(Camera))]
    public class CameraOnFocusModeEffect : MonoBehaviour {

        public ImageEffectBase imageEffect;
        public Camera focusCamera;

        private void Awake() {

            if (imageEffect == null) {
                // Returning here skips the subscriptions; the later OnDestroy removes handlers
                // that were never added, which C# treats as a no-op.
                Destroy(this);
                return;
            }

            // Stays off until focus mode is entered.
            imageEffect.enabled = false;


            CellFocusMode.OnCellFocusModeEntered += HandleFocusModeEnter;
            CellFocusMode.OnCellFocusModeLeft += HandleFocusModeExit;
        }

        private void OnDestroy() {
            CellFocusMode.OnCellFocusModeEntered -= HandleFocusModeEnter;
            CellFocusMode.OnCellFocusModeLeft -= HandleFocusModeExit;
        }

        private void HandleFocusModeEnter(Cell cell) {
            imageEffect.enabled = true;

            // Hides the focus layer from the main camera.
            var camera = GetComponent<Camera>();
            camera.LayerCullingHide(CellFocusMode.focusLayer);

            focusCamera.enabled = true;
            focusCamera.Resume();
            // Restore rendering of focus layer from focus camera.
            focusCamera.LayerCullingShow(CellFocusMode.focusLayer);
        }

        private void HandleFocusModeExit(Cell cell) {
            imageEffect.enabled = false;

            // Restore rendering of the focus layer from main camera.
            var camera = GetComponent<Camera>();
            camera.LayerCullingShow(CellFocusMode.focusLayer);

            // The focus camera's culling is left as set on entry; entry shows the layer on it
            // again each time.
            focusCamera.enabled = false;
        }
    }
}
