/*
 * Polls every frame and raises an event when the portrait state or the editor's screen size
 * differs from the value stored last time. Start stores the initial values, so nothing fires for
 * the starting state.
 */
using System;
using UnityEngine;

namespace Belsavel.Core
{
    /// <summary>
    /// Tells when the game turns between portrait and landscape, and, in the editor, when the
    /// screen's resolution changes.
    /// </summary>
    public class DeviceOrientationEventManager : Singleton<DeviceOrientationEventManager>
    {
        public event Action DeviceOrientationChanged = delegate {};
        public event Action EditorResolutionChanged = delegate {};

        private bool _isPortrait;
        private int _width;
        private int _height;

        private void Start()
        {
            _isPortrait = DeviceUtils.IsGamePortraitOrientation();
            _width = Screen.width;
            _height = Screen.height;
        }

        private void Update()
        {
            bool isPortrait = DeviceUtils.IsGamePortraitOrientation();
            if (isPortrait != _isPortrait)
            {
                _isPortrait = isPortrait;
                DeviceOrientationChanged();
            }

            // Resolution is tracked only in the editor, where the game view can be resized. On a
            // device only the orientation check runs.
            if (Application.isEditor && (_width != Screen.width || _height != Screen.height))
            {
                _width = Screen.width;
                _height = Screen.height;
                EditorResolutionChanged();
            }
        }
    }
}
