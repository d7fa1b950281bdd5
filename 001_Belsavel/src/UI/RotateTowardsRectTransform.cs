/*
 * Each frame, turns this object about the Z axis so that the side chosen as forward points at the
 * target's world position. With no target, the rotation is left unchanged.
 */
using UnityEngine;
using Belsavel.Core;

namespace Belsavel.UI
{
    public class RotateTowardsRectTransform : MonoBehaviour
    {
        [SerializeField]
        private RectTransform _target;
        [SerializeField]
        private Direction _forward;

        /// <summary>
        /// Right is the default because an Atan2 angle of zero already points along +X.
        /// </summary>
        public RotateTowardsRectTransform()
        {
            _forward = Direction.Right;
        }

        public RectTransform Target
        {
            get
            {
                return _target;
            }
            set
            {
                _target = value;
            }
        }

        private void Update()
        {
            if (Target != null)
            {
                var direction = Target.position - transform.position;
                // Atan2 measures from the +X axis, so a target directly above gives 90 degrees and
                // one directly left gives 180.
                var angle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;

                switch(_forward)
                {
                    case Direction.Up:
                        // With Up as forward, a target directly above gives 90 - 90 = 0, so the
                        // object keeps its unrotated pose.
                        angle -= 90;
                        break;
                    case Direction.Down:
                        angle += 90;
                        break;
                    case Direction.Left:
                        angle += 180;
                        break;
                    case Direction.Right:
                        break;
                }
                transform.rotation = Quaternion.AngleAxis(angle, Vector3.forward);
            }
        }
    }
}
