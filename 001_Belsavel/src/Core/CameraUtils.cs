/*
 * Static registry and helpers for cameras. Cameras are stored by unique name and in a per-type
 * list; unregistering looks the camera up by name to remove it from its type list. The other
 * helpers walk Camera.allCameras to render into a texture, pause or resume, skipping cameras that
 * are inactive or excluded. Two extension methods measure the viewport and test whether a point is
 * on screen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Belsavel.Core
{
    public static class CameraUtils
    {
        public const string kUICameraName = "UI";
        public const string kMainCameraName = "Main";
        public const string kUI3DCameraName = "UI3D";

        public enum CameraType
        {
            GameCamera,
            UICamera,
            UI3DCamera
        }

        /// <summary>
        /// Static, so entries outlive scenes until they are unregistered.
        /// </summary>
        private static Dictionary<string, Camera> _cameraMapByName = new Dictionary<string, Camera>();
        private static Dictionary<CameraType, List<Camera>> _cameraMapByType = new Dictionary<CameraType, List<Camera>>();

        public static void RegisterCamera(string name, CameraType type, Camera camera)
        {
            // Throws on a duplicate name before the type list is touched.
            _cameraMapByName.Add(name, camera);

            if (!_cameraMapByType.ContainsKey(type))
            {
                _cameraMapByType.Add(type, new List<Camera>());
            }

            var cameraList = _cameraMapByType[type];

            // A camera appears at most once per type list.
            if (!cameraList.Contains(camera))
            {
                cameraList.Add(camera);
            }
        }

        public static void UnregisterCamera(string name, CameraType type)
        {
            // The indexer throws KeyNotFoundException for a name that was never registered.
            var camera = _cameraMapByName[name];
            _cameraMapByName.Remove(name);

            if (_cameraMapByType.ContainsKey(type))
            {
                var cameraList = _cameraMapByType[type];
                cameraList.Remove(camera);
            }
        }

        public static Camera GetCameraByName(string name)
        {
            return _cameraMapByName.GetValueOrDefault(name);
        }

        public static List<Camera> GetAllCamerasByType(CameraType type)
        {
            return _cameraMapByType.GetValueOrCreateNew(type);
        }

        public static void RenderAllCamerasToTexture(RenderTexture texture, Camera[] excludedCameras = null)
        {
            var cameras = Camera.allCameras;

            foreach (Camera camera in cameras)
            {
                //Does not render if the camera is not active.
                if (!camera.isActiveAndEnabled)
                {
                    continue;
                }

                //Does not render cameras that are passed in the excluded cameras.
                if (excludedCameras != null && excludedCameras.Contains(camera))
                {
                    continue;
                }

                //Render
                RenderTexture temp = camera.targetTexture;
                camera.targetTexture = texture;
                camera.Render();
                camera.targetTexture = temp;
            }
        }

        public static void PauseAllCameras(Camera[] excludedCameras = null)
        {
            var cameras = Camera.allCameras;

            foreach (Camera camera in cameras)
            {
                //Does not render if the camera is not active.
                if (!camera.isActiveAndEnabled)
                {
                    continue;
                }

                //Does not render cameras that are passed in the excluded cameras.
                if (excludedCameras != null && excludedCameras.Contains(camera))
                {
                    continue;
                }

                camera.Pause();
            }
        }

        public static void ResumeAllCameras(Camera[] excludedCameras = null)
        {
            var cameras = Camera.allCameras;

            foreach (Camera camera in cameras)
            {
                //Does not render if the camera is not active.
                if (!camera.isActiveAndEnabled)
                {
                    continue;
                }

                //Does not render cameras that are passed in the excluded cameras.
                if (excludedCameras != null && excludedCameras.Contains(camera))
                {
                    continue;
                }

                camera.Resume();
            }
        }

        public static Vector2 GetViewportSize(this Camera camera)
        {
            // A z of 0 measures at the camera's own position; for an orthographic camera that
            // gives the view's world width and height on the x and y axes.
            Vector3 min = camera.ViewportToWorldPoint(Vector2.zero);
            Vector3 max = camera.ViewportToWorldPoint(Vector2.one);
            return new Vector2(Mathf.Abs(max.x - min.x), Mathf.Abs(max.y - min.y));
        }

        public static bool IsOnScreen(this Camera camera, Vector3 worldPosition)
        {
            Vector3 viewport = camera.WorldToViewportPoint(worldPosition);
            // z > 0 means in front of the camera; points exactly on an edge count as off screen.
            return viewport.z > 0 && viewport.x > 0 && viewport.x < 1 && viewport.y > 0 && viewport.y < 1;
        }
    }
}
