using UnityEngine;

namespace Belsavel.Core
{
    public class CounterRotation : MonoBehaviour
    {
        // An optional transform to perform counter-rotation.
        // As an example, we use this to apply to the parent cell, but have the transform be the parent's parent that is rotated.
        // If this isn't set, the transform's chain of parents will be used.
        public Transform transformToCounter; 

        // Use this for initialization
        void Start ()
        {
            if (transformToCounter == null)
                transformToCounter = transform.parent;
        }
        
        // Update is called once per frame
        void LateUpdate ()
        {
            transform.localEulerAngles = new Vector3(-transformToCounter.localEulerAngles.x, -transformToCounter.localEulerAngles.y, -transformToCounter.localEulerAngles.z);
        }
    }
}
