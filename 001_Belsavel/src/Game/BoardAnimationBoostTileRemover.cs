/*
 * Plays the booster spoon over a slot, carrying a frozen copy of that slot's tile drawn above the
 * board. The copy is made once the spoon prefab has loaded and is placed with the spoon. A sound
 * plays after 0.75 s, and the animation reports done one second after StartAnimation.
 */
using System.Collections;
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.Puzzle;
using Belsavel.UI;
using UnityEngine;
using Belsavel.Audio;
using Belsavel.Core.Utils;

namespace Belsavel.Game
{
    public class BoardAnimationBoostTileRemover : MonoBehaviour, IBoardAnimation
    {
        public static readonly float animationDuration = 1.0f;
        bool _doneAnimating = false;
        public const string SFX_TILE_REMOVE_ACTIVATE = "sfx_board_boost_piece.wav";

        public static List<IBoardAnimation> MakeBoardAnimations(TileSlot slot)
        {
            GameObject animGameObject = new GameObject("BoostSpoon");

            // should be moved up before it hits the board to avoid other tiles
            Vector3 worldPosition = slot.WorldPosition() + new Vector3(0.4f, 1.2f, 0f);
            // Positions are converted from the board camera's space to the foreground camera's
            // space, so the spoon renders there.
            Vector3 position = CameraManager.CameraPointToCameraPoint(CameraManager.Instance.GameBoardCamera, CameraManager.Instance.ForegroundCamera, worldPosition);
            animGameObject.transform.position = position;

            BoardAnimationBoostTileRemover boostAnim = animGameObject.AddComponent<BoardAnimationBoostTileRemover>();
            PrefabLoader.InstantiateOnObject(animGameObject, "boost_spoon", loadedObject => 
            {
                // The slot must still hold a tile when the prefab finishes loading.
                GameObject duplicate = boostAnim.Duplicate(slot.TileObject.tileBehaviour);
                duplicate.SetLayerRecursively("BoardForeground");
                duplicate.transform.position = CameraManager.CameraPointToCameraPoint(CameraManager.Instance.GameBoardCamera, CameraManager.Instance.ForegroundCamera, slot.TileObject.tileBehaviour.Position);
                // Parenting keeps the copy's world position and carries it with the spoon from
                // then on.
                duplicate.transform.SetParent(animGameObject.transform, true);

                foreach (var renderer in duplicate.GetComponentsInChildren<Renderer>())
                {
                    renderer.sortingLayerName = "TutorialOverlay";
                }
            });

            // The sound coroutine runs on the slot, so it still plays if this object is destroyed
            // first.
            slot.StartCoroutine(PlayTileRemoveSound(.75f));

            List<IBoardAnimation> animations = new List<IBoardAnimation> { boostAnim };
            return animations;
        }

        private GameObject Duplicate(TileBehaviour behaviour)
        {
            GameObject tileClone = behaviour.Duplicate();

            // MaterialLoader and PrefabLoader components are removed from the clone's
            // hierarchy, not from the live tile.
            MaterialLoader[] materialLoaderToDestroy = tileClone.GetComponentsInChildren<MaterialLoader>();
            for (int i = 0; i < materialLoaderToDestroy.Length; i++)
            {
                DestroyImmediate(materialLoaderToDestroy[i]);
            }

            PrefabLoader[] prefabLoaderToDestroy = tileClone.GetComponentsInChildren<PrefabLoader>();
            for (int i = 0; i < prefabLoaderToDestroy.Length; i++)
            {
                DestroyImmediate(prefabLoaderToDestroy[i]);
            }

            Animator[] animatorsToDisable = tileClone.GetComponentsInChildren<Animator>();
            for (int i = 0; i < animatorsToDisable.Length; i++)
            {
                // Disabling the clone's animators freezes it in the pose it was cloned in.
                animatorsToDisable[i].enabled = false;
            }

            Renderer[] baseRenderers = behaviour.GetComponentsInChildren<Renderer>();
            Renderer[] cloneRenderers = tileClone.GetComponentsInChildren<Renderer>();
            // Renderers are matched by index, so both hierarchies must list renderers in the same
            // order. The clone must have at least as many as the original.
            for (int i = 0; i < baseRenderers.Length; i++)
            {
                cloneRenderers[i].enabled = baseRenderers[i].enabled;
            }

            return tileClone;
        }

        static IEnumerator PlayTileRemoveSound(float delay)
        {
            yield return new WaitForSeconds(delay);
            AudioController.Instance.PlaySFXNoOverlap(SFX_TILE_REMOVE_ACTIVATE);
        }

        IEnumerator DelayForAnimation()
        {
            yield return new WaitForSeconds(animationDuration);
            _doneAnimating = true;
        }

        public bool ShouldDestroy()
        {
            return _doneAnimating;
        }

        public void StartAnimation()
        {
            StartCoroutine(DelayForAnimation());
        }

        public void Destroy()
        {
            Destroy(this.gameObject);
        }
    }
}
