/*
 * Polls the Escape key each frame, unless the static switch is off. On a press it invokes only the
 * most recently added handler of its event, so the event works as a stack in which the newest
 * subscriber takes the back press.
 */
using System;
using UnityEngine;
using Belsavel.Core;

namespace Belsavel.UI
{
    public class AndroidBackButtonManager :  Singleton<AndroidBackButtonManager>
    {
        public static bool BackButtonEnabled = true;

        public event Action AndroidBackButtonPressedStack = () =>
        {
        };

        private void Update()
        {
            if (!BackButtonEnabled)
            {
                return;
            }

            var escapeKeyPressed = Input.GetKeyDown(KeyCode.Escape);
            if (escapeKeyPressed)
            {
                TriggerLatestBackButtonAction();
            }
        }

        private void TriggerLatestBackButtonAction()
        {
            // The event starts with an empty placeholder handler that callers cannot remove, so
            // the invocation list always has at least one entry; when only the placeholder is
            // left, a press does nothing.
            var actions = AndroidBackButtonPressedStack.GetInvocationList();
            var latestAction = actions[actions.Length-1];
            latestAction.DynamicInvoke();
        }
    }
}
