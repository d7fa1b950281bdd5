/*
 * Shows a bouncing arrow on a target object as a tutorial step. The constructor stores the arrow
 * settings. Execute attaches a BouncingArrowBehaviour to the target, or reuses one already there,
 * and copies the settings onto it. Undo removes that component again. Stop does nothing, so the
 * arrow stays until Undo runs or the behaviour ends itself.
 */
using System;
using UnityEngine;
using Belsavel.Core;
using Belsavel.InputHandling;
using Belsavel.CellBoard;

namespace Belsavel.Actions
{
    /// <summary>
    /// Tutorial action plays the selection on a game object
    /// </summary>
    public class GameActionHighlightTransform : IGameAction
    {
        private Transform _transform;
        private float _bounceDuration;
        private bool _dismissOnAnyTouch;
        private Direction _direction;
        private Vector3 _offset;
        private bool _selectionManagerDeselect;
        private bool _destroyIfTargetLost;
        private Vector3 _worldSpaceOffset;

        private BouncingArrowBehaviour _bouncingArrowBehaviour;

        public GameActionHighlightTransform(Transform transform, bool dissmissOnAnyTouch = true, float duration = 0, Direction direction = Direction.Down, Vector3 offset = default(Vector3), bool selectionManagerDeselect = true, bool destroyIfTargetLost = false, Vector3 worldSpaceOffset = default(Vector3))
        {
            _transform = transform;
            _bounceDuration = duration;
            _dismissOnAnyTouch = dissmissOnAnyTouch;
            _direction = direction;
            _offset = offset;
            _selectionManagerDeselect = selectionManagerDeselect;
            _destroyIfTargetLost = destroyIfTargetLost;
            _worldSpaceOffset = worldSpaceOffset;
        }

        #region IGameAction

        public void Execute()
        {
            // A null target makes the whole action a no-op, and Undo then finds nothing to remove.
            if (_transform == null)
            {
                return;
            }

            if (_selectionManagerDeselect) {
                Singleton<SelectionManager>.Instance.Deselect ();
            }

            // GetOrAddComponent reuses an arrow already on the target, so these settings overwrite
            // that arrow's settings and Undo later destroys that shared component too.
            _bouncingArrowBehaviour = _transform.gameObject.GetOrAddComponent<BouncingArrowBehaviour> ();
            _bouncingArrowBehaviour.AutomaticDismissDuration = _bounceDuration;
            _bouncingArrowBehaviour.DismissOnAnyTouch = _dismissOnAnyTouch;
            _bouncingArrowBehaviour.Direction = _direction;
            _bouncingArrowBehaviour.Offset = _offset;
            _bouncingArrowBehaviour.DestroyIfTargetLost = _destroyIfTargetLost;
            _bouncingArrowBehaviour.WorldSpaceOffset = _worldSpaceOffset;
        }

        public void Stop()
        {
        }

        public void Undo()
        {
            // Unity's overloaded null check also treats an already destroyed component as null, so
            // Undo skips an arrow that removed itself.
            if (_bouncingArrowBehaviour != null)
            {
                UnityEngine.Object.Destroy(_bouncingArrowBehaviour);
                _bouncingArrowBehaviour = null;
            }
        }

        #endregion IGameAction
    }
}
