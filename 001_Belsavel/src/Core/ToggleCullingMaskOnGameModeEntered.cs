/*
 * Applies LayerCullingToggle with the configured mask to this object's camera whenever a listed
 * game mode is about to be entered or left. Awake subscribes to the static GameMode events and
 * caches the camera. OnDestroy unsubscribes, which matters because the static events would
 * otherwise keep calling this destroyed component.
 */
using UnityEngine;
using Belsavel.GameModes;
using System;

namespace Belsavel.Core
{
    [RequireComponent(typeof(Camera))]
    public class ToggleCullingMaskOnGameModeEntered : MonoBehaviour
    {
        public LayerMask cullingMask;

        [SerializeField, TypeReferences.ClassExtends(typeof(GameMode))]
        public TypeReferences.ClassTypeReference[] gameModes;

        private Camera _camera;

        private void Awake()
        {
            GameMode.WillEnterGameModeEvent += HandleWillEnterGameMode;
            GameMode.WillLeaveGameModeEvent += HandleWillLeaveGameMode;
            _camera = GetComponent<Camera>();
        }

        void OnDestroy()
        {
            GameMode.WillEnterGameModeEvent -= HandleWillEnterGameMode;
            GameMode.WillLeaveGameModeEvent -= HandleWillLeaveGameMode;
        }

        void HandleWillEnterGameMode(Type gameModeType)
        {
            if (_camera == null)
                return;
            if (!IsGameModeConsidered(gameModeType))
                return;
            _camera.LayerCullingToggle((int)cullingMask);
        }

        void HandleWillLeaveGameMode(Type gameModeType)
        {
            if (_camera == null)
                return;
            if (!IsGameModeConsidered(gameModeType))
                return;
            // Leaving applies exactly the same call as entering, so an enter and leave pair passes
            // the mask through LayerCullingToggle twice.
            _camera.LayerCullingToggle((int)cullingMask);
        }

        bool IsGameModeConsidered(Type gameModeType)
        {
            // Matches on Type equality only, so subclasses of a listed mode do not count; an empty
            // gameModes array means the camera is never touched.
            for (int i = 0; i < gameModes.Length; i++)
            {
                if (gameModes[i].Type == gameModeType)
                    return true;
            }
            return false;
        }
    }
}
