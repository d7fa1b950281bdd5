using Belsavel.Core;
using UnityEngine;

namespace Belsavel.InputHandling
{
    /// <summary>
    /// A drag begun on this object (for example a call-to-action icon) drags the listener instead.
    /// </summary>
    public class DragForwardingObject : DraggableObject
    {
        public GameObject listener;

        protected override DraggableObject DragTarget
        {
            get
            {
                return listener == null ? this : listener.GetOrAddComponent<DraggableObject>();
            }
        }
    }
}
