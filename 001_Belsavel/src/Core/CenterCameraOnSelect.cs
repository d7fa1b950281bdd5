/*
 * Selection subscriber that, when selected, creates and runs a GameActionCenterCameraOnTransform
 * for its own transform. Deselection does nothing, and IsActive reports the object's own active
 * flag.
 */
using Belsavel.Actions;
using UnityEngine;
using Belsavel.InputHandling;

namespace Belsavel.Core
{

    public class CenterCameraOnSelect : MonoBehaviour, ISelectionSubscriber
    {

        public void OnManagedSelection()
        {
            var action = new GameActionCenterCameraOnTransform(this.transform);
            action.Execute();
        }

        public void OnManagedDeselection()
        {

        }

        public bool IsActive () {
            // activeSelf ignores parents, so this is true even under an inactive parent.
            return this.gameObject.activeSelf;
        }

    }


}
