/*
 * Plays the booster fork, putting one fork on each matched slot, fading them together, and then
 * marking the starting slot. The forks load one after another: each load callback requests the
 * next. Once the last one has loaded, a timer triggers Fade on every collected Animator.
 * Separately, StartAnimation counts 1.5 s, then reports done and spawns the activation effect on
 * the starting slot.
 */
using System.Collections;
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.Puzzle;
using Belsavel.UI;
using UnityEngine;

namespace Belsavel.Game
{
    public class BoardAnimationBoostTypeDestroyer : MonoBehaviour, IBoardAnimation
    {
        public static readonly float animationDuration = 1.5f;
        bool doneAnimating = false;
        TileSlot _startingSlot;
        List<Animator> _animators = new List<Animator>();
        private static readonly float _preFadeTime = 1.0f;

        public static List<IBoardAnimation> MakeBoardAnimations(List<TileSlot> slotsInMatch, TileSlot startingSlot)
        {
            GameObject animGameObject = new GameObject("BoostFork");
            BoardAnimationBoostTypeDestroyer forkAnimators = animGameObject.AddComponent<BoardAnimationBoostTypeDestroyer>();
            forkAnimators._startingSlot = startingSlot;
            // slotsInMatch must hold at least one slot, because index 0 is read in the first
            // callback.
            forkAnimators.CreateForkForIndex(0, slotsInMatch);

            List<IBoardAnimation> animations = new List<IBoardAnimation> { forkAnimators };
            return animations;
        }

        // kinda hacky, but I need to make these things one at a time rather than in a big batch like I would normally
        public void CreateForkForIndex(int i, List<TileSlot> slotsInMatch)
        {
            PrefabLoader.InstantiateOnObject(gameObject, "boost_fork", (GameObject loadedObject) =>
            {
                _animators.Add(loadedObject.GetComponent<Animator>());
                TileSlot slotInMatch = slotsInMatch[i];
                loadedObject.transform.position = slotInMatch.WorldPosition();
                // With three slots, loads run for indices 0, 1 and 2. Only after index 2 loads
                // does the fade timer start, so Fade fires one second after the third fork
                // appears.
                if (i < slotsInMatch.Count - 1)
                {
                    CreateForkForIndex(i + 1, slotsInMatch);
                }
                else
                {
                    StartCoroutine(DelayForFade());
                }
            });
        }

        IEnumerator DelayForFade()
        {
            yield return new WaitForSeconds(_preFadeTime);
            for (int i = 0; i < _animators.Count; i++)
            {
                _animators[i].SetTrigger("Fade");
            }
        }

        IEnumerator DelayForAnimation()
        {
            // This timer runs separately from the fork loading, so it does not wait for all the
            // forks.
            yield return new WaitForSeconds(animationDuration);
            doneAnimating = true;

            string prefabName = AssetRegistry.Instance.GetAssetName("RAINBOW_DESTINATION_ACTIVATE");
            // The effect goes on the slot's own object, so it outlives this object's Destroy.
            PrefabLoader.InstantiateOnObject(_startingSlot.gameObject, prefabName);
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
            Destroy(this.gameObject);
        }
    }
}
