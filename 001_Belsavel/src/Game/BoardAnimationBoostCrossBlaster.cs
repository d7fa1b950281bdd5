/*
 * Plays the booster knife over a chosen slot. When it finishes, the board controller runs a row
 * blaster and a column blaster through that slot. The creation method builds a GameObject at the
 * slot holding this component and the knife prefab; StartAnimation then times the wait and
 * triggers the blasts.
 */
using System.Collections;
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.Core.Utils;
using Belsavel.Puzzle;
using Belsavel.UI;
using UnityEngine;

namespace Belsavel.Game
{
    public class BoardAnimationBoostCrossBlaster : MonoBehaviour, IBoardAnimation
    {
        public static readonly float animationDuration = 0.85f;
        bool doneAnimating = false;
        AppBoardController _boardController;
        TileSlot _targetSlot;
        Tile.Color _tileColor;

        public static List<IBoardAnimation> MakeBoardAnimations(TileSlot slot, AppBoardController boardController)
        {
            GameObject animGameObject = new GameObject("BoostKnife");
            animGameObject.transform.position = slot.WorldPosition();
            BoardAnimationBoostCrossBlaster boostAnimation = animGameObject.AddComponent<BoardAnimationBoostCrossBlaster>();
            boostAnimation._targetSlot = slot;
            boostAnimation._boardController = boardController;
            if (slot.TileObject != null)
            {
                // With no tile in the slot, the colour keeps the enum's default value.
                boostAnimation._tileColor = slot.TileObject.TileColor;
            }
            PrefabLoader.InstantiateOnObject(animGameObject, "boost_knife");

            List<IBoardAnimation> animations = new List<IBoardAnimation> { boostAnimation };
            return animations;
        }
        
        IEnumerator DelayForAnimation()
        {
            // The object reports it is done when the wait ends, in the same step that the blasts
            // are queued.
            yield return new WaitForSeconds(animationDuration);
            doneAnimating = true;

            //Add each cross animation to the board
            List<ITileSlot> slots = new List<ITileSlot>();
            // The row and column calls share one slots list and the same colour. They differ only
            // in their last flag.
            _boardController.AddRowSlotAnimationsForBlaster(_targetSlot.X, _targetSlot.Y, slots, true, 0f, _tileColor, true);
            _boardController.AddColumnSlotAnimationsForBlaster(_targetSlot.X, _targetSlot.Y, slots, true, 0f, _tileColor, false);
        }

        public bool ShouldDestroy()
        {
            return doneAnimating;
        }

        public void StartAnimation()
        {
            StartCoroutine(DelayForAnimation());
        }

        public void Destroy()
        {
            // Destroying the GameObject also stops any coroutine still running on this component.
            Destroy(this.gameObject);
        }
    }
}
