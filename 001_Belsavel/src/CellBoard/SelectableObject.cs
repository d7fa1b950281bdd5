/*
 * Makes an object selectable by tapping it. Awake finds or adds a TappableObject and subscribes to
 * its Tapped event. Each tap then hands the listener, or this object when no listener is set, to
 * SelectionManager.
 */
using Belsavel.Core;
using UnityEngine;

namespace Belsavel.InputHandling
{
    /// <summary>
    /// Selects the listener (or this object) through the SelectionManager when this object is
    /// tapped.
    /// </summary>
    public class SelectableObject : MonoBehaviour
    {
        public GameObject listener;

        private TappableObject _tappable;

        private void Awake()
        {
            _tappable = gameObject.GetOrAddComponent<TappableObject>();
            _tappable.Tapped += HandleTapped;
        }

        private void OnDestroy()
        {
            // The tap component may already be destroyed by now; Unity's null comparison is true
            // for destroyed components.
            if (_tappable != null)
            {
                _tappable.Tapped -= HandleTapped;
            }
        }

        private void HandleTapped(TappableObject tappable)
        {
            // The subscription lasts from Awake to OnDestroy, not from enable to disable, so a
            // disabled component still gets taps and has to ignore them here.
            if (enabled)
            {
                SelectionManager.Instance.SelectObject(listener != null ? listener : gameObject);
            }
        }
    }
}
