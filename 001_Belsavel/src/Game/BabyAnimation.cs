/*
 * Animation components on a baby's object that report completion back to their BabyController,
 * which then picks the next state. The default variant reports after a fixed 1.25 second delay
 * unless it loops. The translate variant moves the object toward a target each frame, copies the
 * position into the controller and reports when it arrives.
 */
using UnityEngine;
using System.Collections;

namespace Belsavel.Game
{
    public abstract class BabyAnimation : MonoBehaviour
    {
        public BabyController controller;

        public void AnimationDidFinish()
        {
            controller.AnimationDidFinish();
        }
    }

    public class BabyAnimationDefault : BabyAnimation
    {
        public bool looping;
        void Start()
        {
            if(!looping)
            {
                StartCoroutine(FinishAnimationAfterTime());
            }
        }

        public IEnumerator FinishAnimationAfterTime()
        {
            yield return new WaitForSeconds(1.25f);
            controller.AnimationDidFinish ();
        }
    }

    public class BabyAnimationTranslate : BabyAnimation
    {
        public Vector3 endPosition;
        public float speed;
        public bool destroyGameObject;

        void Update()
        {
            transform.position = Vector3.MoveTowards (transform.position, endPosition, Time.deltaTime * speed);
            controller.currentPosition = transform.position;
            // Arrival uses a 0.001 distance tolerance because MoveTowards lands on the target
            // exactly. After reporting, it destroys the whole object or only this component, so
            // Update stops and completion is reported once.
            if (Vector3.Distance (transform.position, endPosition) < 0.001f)
            {
                AnimationDidFinish();
                if(destroyGameObject)
                {
                    Destroy(this.gameObject);
                } else {
                    Destroy(this);
                }
            }
        }
    }
}
