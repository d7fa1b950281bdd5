using System.Collections.Generic;
using UnityEngine;

namespace Belsavel.InputHandling
{
    /// <summary>
    /// Keeps the one selected object. Changing it tells the ISelectionChangedSubscriber components
    /// of both objects first, then the active ISelectionSubscriber components of the old object
    /// (deselection) and of the new one (selection). While a selection mode is pushed (see
    /// SelectionDisabler) nothing can be selected, and taps are routed to that mode.
    /// </summary>
    public class SelectionManager : Singleton<SelectionManager>
    {
        private readonly List<ISelectionMode> _disablingModes = new List<ISelectionMode>();

        public GameObject SelectedObject { get; private set; }

        public bool IsSelectionEnabled
        {
            get { return _disablingModes.Count == 0; }
        }

        /// <summary>
        /// The selection mode of the last pushed mode, empty when none is pushed.
        /// </summary>
        public string CurrentSelectionMode
        {
            get { return IsSelectionEnabled ? string.Empty : _disablingModes[_disablingModes.Count - 1].SelectionMode; }
        }

        public void Deselect()
        {
            SelectObject(null);
        }

        /// <summary>
        /// Returns false when selection is disabled (a null object still deselects).
        /// </summary>
        public bool SelectObject(GameObject newSelection)
        {
            if (newSelection != null && !IsSelectionEnabled)
            {
                return false;
            }

            GameObject oldSelection = SelectedObject;
            if (oldSelection == newSelection)
            {
                return true;
            }

            NotifyWillChange(oldSelection, oldSelection, newSelection);
            NotifyWillChange(newSelection, oldSelection, newSelection);

            SelectedObject = newSelection;

            if (oldSelection != null)
            {
                foreach (ISelectionSubscriber subscriber in oldSelection.GetComponents<ISelectionSubscriber>())
                {
                    if (subscriber.IsActive())
                    {
                        subscriber.OnManagedDeselection();
                    }
                }
            }

            if (newSelection != null)
            {
                foreach (ISelectionSubscriber subscriber in newSelection.GetComponents<ISelectionSubscriber>())
                {
                    if (subscriber.IsActive())
                    {
                        subscriber.OnManagedSelection();
                    }
                }
            }
            return true;
        }

        public void PushSelectionMode(ISelectionMode mode)
        {
            _disablingModes.Add(mode);
        }

        public void PopSelectionMode(ISelectionMode mode)
        {
            _disablingModes.Remove(mode);
        }

        private static void NotifyWillChange(GameObject target, GameObject oldSelection, GameObject newSelection)
        {
            if (target == null)
            {
                return;
            }

            foreach (ISelectionChangedSubscriber subscriber in target.GetComponents<ISelectionChangedSubscriber>())
            {
                subscriber.OnManagedSelectionWillChange(oldSelection, newSelection);
            }
        }
    }
}
