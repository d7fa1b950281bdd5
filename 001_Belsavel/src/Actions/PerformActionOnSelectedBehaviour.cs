using UnityEngine;
using Belsavel.InputHandling;

namespace Belsavel.Actions
{
    /// <summary>
    /// Bridges selection events to an assignable game action: selecting calls Execute, deselecting
    /// calls Undo, and nothing happens while no action is set. IsActive reports the component's
    /// enabled flag.
    /// </summary>
    public class PerformActionOnSelectedBehaviour : MonoBehaviour, ISelectionSubscriber
    {
        public IGameAction Action { private get; set; }

        public void OnManagedSelection()
        {
            if (Action != null)
            {
                Action.Execute();
            }
        }

        public void OnManagedDeselection()
        {
            if (Action != null)
            {
                Action.Undo();
            }
        }

        public bool IsActive()
        {
            return enabled;
        }
    }
}
