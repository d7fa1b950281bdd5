using Belsavel.GameModes;
using Belsavel.InputHandling;
using UnityEngine;

namespace Belsavel.CellBoard
{
    /// <summary>
    /// Put on the object a game mode is about (such as the item being edited): a tap that begins
    /// and ends outside the object leaves the current game mode for the initial one, unless
    /// IsEnabled is off (tutorials turn it off).
    /// </summary>
    public class TapOutsideObjectToExitGameMode : MonoBehaviour
    {
        public static bool IsEnabled = true;

        private bool _touchBeganOutside;

        private void OnEnable()
        {
            TouchInput.TouchBegin += HandleTouchBegin;
            TouchInput.TouchEnd += HandleTouchEnd;
        }

        private void OnDisable()
        {
            TouchInput.TouchBegin -= HandleTouchBegin;
            TouchInput.TouchEnd -= HandleTouchEnd;
        }

        private void HandleTouchBegin(TouchInput.TouchEventData data)
        {
            _touchBeganOutside = !TappableObject.IsScreenPointOver(transform, data.TouchPosition);
        }

        private void HandleTouchEnd(TouchInput.TouchEventData data)
        {
            if (IsEnabled && _touchBeganOutside && !TappableObject.IsScreenPointOver(transform, data.TouchPosition))
            {
                GameModeManager.Instance.EnableInitialGameMode();
            }
            _touchBeganOutside = false;
        }
    }
}
