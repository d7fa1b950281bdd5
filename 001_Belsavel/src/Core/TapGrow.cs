/*
 * Animates a selected object taller and slightly wider, and back again, through
 * ISelectionSubscriber callbacks. Each start stops any running coroutine, records a start and end
 * time, disables the cell's mesh merging and runs a coroutine. The coroutine samples a curve each
 * frame into scaleBy, which UpdateTransform adds to the starting scale. Merging is re-enabled only
 * when a shrink runs to its end.
 */
using UnityEngine;
using System.Collections;

using Belsavel.InputHandling;
using Belsavel.CellBoard;

namespace Belsavel.Core
{
    public class TapGrow : MonoBehaviour, ISelectionSubscriber
    {
        public float growAmount = 0.55f;
        public float growTime = 0.125f;
        public float shrinkTime = 0.125f;
        public AnimationCurve growScaleCurve;
        public AnimationCurve shrinkScaleCurve;

        private Keyframe[] growScaleCurveKs = new Keyframe[2];
        private Keyframe[] shrinkScaleCurveKs = new Keyframe[2];
        
        private float kTangentAngle = 0.5f;
        private float kLocalScaleOffset = 0.25f;
        
        private float startTime;
        private float endTime;
        
        private float scaleBy;
        private Vector3 startScale;
        
        private Cell _cell;
        // Initialize the animation starting scale value.
        void Start()
        {
            startScale = transform.localScale;
            _cell = gameObject.GetComponent<Cell>();

            // These curves are built here and replace any assigned in the Inspector. The grow
            // curve rises from 0 to growAmount and the shrink curve falls from growAmount to 0,
            // with end tangents of magnitude kTangentAngle.
            growScaleCurveKs[0] = new Keyframe(0, 0f);
            growScaleCurveKs[0].outTangent = -kTangentAngle;
            growScaleCurveKs[1] = new Keyframe(1, growAmount);
            growScaleCurveKs[1].inTangent = -kTangentAngle;
            growScaleCurve = new AnimationCurve(growScaleCurveKs);

            shrinkScaleCurveKs[0] = new Keyframe(0, growAmount);
            shrinkScaleCurveKs[0].outTangent = kTangentAngle;
            shrinkScaleCurveKs[1] = new Keyframe(1, 0);
            shrinkScaleCurveKs[1].inTangent = kTangentAngle;
            shrinkScaleCurve = new AnimationCurve(shrinkScaleCurveKs);
        }

        public void OnManagedSelection()
        {
            StartGrow();
        }
        
        public void OnManagedDeselection()
        {
            StartShrink();
        }

        public bool IsActive()
        {
            return gameObject.activeSelf;
        }

        public void StartGrow()
        {
            StopAllCoroutines();
            startTime = Time.time;
            endTime = Time.time + growTime;

            if(_cell != null && _cell.MeshMergeController != null)
            {
                _cell.MeshMergeController.DisableMerge();
            }
            StartCoroutine(SmoothGrow());
        }
        
        public void StartShrink()
        {
            StopAllCoroutines();
            startTime = Time.time;
            endTime = Time.time + shrinkTime;
            
            if(_cell != null && _cell.MeshMergeController != null)
            {
                _cell.MeshMergeController.DisableMerge();
            }
            StartCoroutine(SmoothShrink());
        }

        void UpdateTransform()
        {
            // Y gets the full offset and X and Z a quarter of it. With the default growAmount
            // 0.55, the curve peaks at 0.55 and is scaled again by 0.55, so scaleBy tops out at
            // 0.3025: about 0.30 taller and 0.076 wider.
            transform.localScale = new Vector3(startScale.x + scaleBy * kLocalScaleOffset, startScale.y + scaleBy, startScale.z + scaleBy * kLocalScaleOffset);
        }
        
        IEnumerator SmoothGrow()
        {
            // The loop ends once Time.time reaches endTime without sampling the curve at 1, so the
            // scale held afterward is the last frame's sample. A zero growTime skips the loop
            // entirely.
            while(Time.time < endTime)
            {
                scaleBy = growScaleCurve.Evaluate((Time.time - startTime) / (endTime - startTime)) * growAmount;
                UpdateTransform();
                yield return new WaitForEndOfFrame();
            }
        }
        
        IEnumerator SmoothShrink()
        {
            while(Time.time < endTime)
            {
                // The shrink curve starts at its full value, whatever scale a cut-short grow had
                // reached.
                scaleBy = shrinkScaleCurve.Evaluate((Time.time - startTime) / (endTime - startTime)) * growAmount;
                UpdateTransform();
                yield return new WaitForEndOfFrame();
            }

            StopAnimation();
        }

        public void StopAnimation()
        {
            
            if(_cell != null && _cell.MeshMergeController != null)
            {
                _cell.MeshMergeController.ReenableMerge();
            }
        }
    }
}
