/*
 * Squashes and stretches the object's scale in a short decaying wobble after a tap, with Y moving
 * opposite to X and Z. Start turns the component off, so Update only runs between StartJiggle and
 * StopJiggle. The cell's mesh merging is disabled for exactly that span.
 */
using UnityEngine;


using Belsavel.CellBoard;

namespace Belsavel.Core
{
    public class TapBounce : MonoBehaviour
    {
        public float jiggleFadeSpeed = 0.08f;
        public float jiggleAmount;
        public float jiggleFrequency = 4 * Mathf.PI;
        public float timeDelta = 0.01666f;

        // scale controls, DON'T CHANGE DIRECTLY
        public float scaleX = 1.0f;
        public float scaleY = 1.0f;
        public float scaleZ = 1.0f;

        // DON'T CHANGE DIRECTLY
        private float _proceduralJiggle;
        
        private Vector3 startScale;
        
        private Cell _cell;

        // Initialize the animation starting scale value. 
        void Start()
        {
            startScale = transform.localScale;
            _cell = gameObject.GetComponent<Cell>();
            this.enabled = false;
        }

        void Update()
        {
            if (_proceduralJiggle == 0)
            {
                StopJiggle();
                return;
            }
            
            // The envelope drops by jiggleFadeSpeed per frame, so with the default 0.08 it falls
            // from 1 to 0 in 13 frames. The frame that reaches 0 multiplies s by 0 and restores
            // startScale, and the next Update stops the jiggle.
            _proceduralJiggle = Mathf.Max(_proceduralJiggle - jiggleFadeSpeed, 0.0f);
            float s = Mathf.Cos(_proceduralJiggle * jiggleFrequency) * timeDelta * jiggleAmount  ;
            s *= _proceduralJiggle;
            // scaleX, scaleY and scaleZ weight each axis. Y subtracts, so the object flattens
            // while it widens and the reverse.
            transform.localScale = new Vector3(startScale.x + (s * scaleX), startScale.y - (s * scaleY), startScale.z + (s * scaleZ));
        }

        // Start animation when screen is tapped
        void OnObjectTapEnded() 
        {
            StartJiggle();
        }
        
        public void StartJiggle()
        {
            // Setup jiggle
            _proceduralJiggle = 1.0f;
            this.enabled = true;
            
            if(_cell != null && _cell.MeshMergeController != null)
            {
                _cell.MeshMergeController.DisableMerge();
            }
        }
        
        public void StopJiggle()
        {
             // Teardown jiggle
            this.enabled = false;
            
            if(_cell != null && _cell.MeshMergeController != null)
            {
                _cell.MeshMergeController.ReenableMerge();
            }
        }
    }
}
