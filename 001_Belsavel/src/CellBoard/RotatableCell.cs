using Belsavel.InputHandling;
using UnityEngine;

namespace Belsavel.CellBoard
{
    /// <summary>
    /// Cells turn in quarter turns only: the new angle is snapped to a multiple of 90 degrees.
    /// </summary>
    public class RotatableCell : RotatableObject
    {
        public override void RotateObject(float degrees)
        {
            float angle = Mathf.Round((transform.localEulerAngles.y + degrees) / 90f) * 90f;
            transform.localRotation = Quaternion.Euler(0f, angle % 360f, 0f);
            SendMessage("OnObjectRotated", this, SendMessageOptions.DontRequireReceiver);
        }
    }
}
