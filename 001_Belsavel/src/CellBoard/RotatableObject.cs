using UnityEngine;

namespace Belsavel.InputHandling
{
    /// <summary>
    /// Turns the object about the vertical axis and sends it OnObjectRotated with this component.
    /// </summary>
    public class RotatableObject : MonoBehaviour
    {
        public virtual void RotateObject(float degrees)
        {
            transform.Rotate(0f, degrees, 0f);
            SendMessage("OnObjectRotated", this, SendMessageOptions.DontRequireReceiver);
        }
    }
}
