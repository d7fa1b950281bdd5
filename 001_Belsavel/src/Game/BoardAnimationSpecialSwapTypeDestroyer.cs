/*
 * Plays the effect for a special "type destroyer" swap. A flying trail travels to a destination
 * slot, which can then be turned into a special tile of a chosen type.
 * PlayRainbowActivateOnTileSlot is a separate static entry that plays the activation mesh on the
 * origin slot and stores the mesh in a static list. Destroy on any instance returns every stored
 * mesh to the pool. MakeObject builds the flyer, and StartAnimation flies it for 0.6 s with a
 * sound. ChangeType then replaces the destination tile's primary property and waits before the
 * object reports that it is done.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Belsavel.Audio;
using Belsavel.Core;
using Belsavel.Puzzle;

namespace Belsavel.Game
{
    public class BoardAnimationSpecialSwapTypeDestroyer : MonoBehaviour, IBoardAnimation
    {
        /// <summary>
        /// This is shared by the flight and the ChangeType wait, so the type change happens when
        /// the flyer arrives.
        /// </summary>
        static public readonly float animationDuration = 0.6f;

        /// <summary>
        /// Shared by every instance. Each activation mesh from PlayRainbowActivateOnTileSlot stays
        /// here until some instance's Destroy pools them all.
        /// </summary>
        static List<GameObject> _rainbowMeshes = new List<GameObject>();
        
        static public void PlayRainbowActivateOnTileSlot (TileSlot slot)
        {
            var tilePrimaryProperty = slot.TileObject.PrimaryProperty as TilePrimaryPropertySpecial;
            // Only TypeDestroyer specials play this effect. Other special types do nothing here.
            if (tilePrimaryProperty.specialTile.Type == SpecialTileType.TypeDestroyer)
            {
                string prefabName = AssetRegistry.Instance.GetAssetName("RAINBOW_ACTIVATE");
                string originActivePrefabName = AssetRegistry.Instance.GetAssetName("RAINBOW_ORIGIN_ACTIVATE");
                PrefabLoader.InstantiateOnObject(slot.gameObject, prefabName, (loadedObject =>
                {
                    PrefabLoader.InstantiateOnObject(slot.gameObject, originActivePrefabName, null);

                    S8Mesh s8Mesh = loadedObject.GetComponent<S8Mesh>();
                    s8Mesh.ResetAndPlay();
                    
                    if(slot.HasTile() && slot.TileObject.tileBehaviour != null)
                    {
                        // Moves the tile's visual to x = float.MaxValue, away from the board,
                        // while the activation mesh plays on its slot.
                        slot.TileObject.tileBehaviour.Position = new Vector3(float.MaxValue, 0, 0);
                    }

                    _rainbowMeshes.Add(loadedObject);
                }));
            }
        }

        static public BoardAnimationSpecialSwapTypeDestroyer MakeObject(Vector3 startPosition, TileSlot destinationSlot, SpecialTileType specialTileType)
        {
            GameObject thisGameObject = new GameObject("FlyingSpecialSwap");
            thisGameObject.AddComponent<BoardAnimationSpecialSwapTypeDestroyer>();
            thisGameObject.AddComponent<AnimationBezierCurve>();
            thisGameObject.transform.position = startPosition;
            PrefabLoader.InstantiateOnObject(thisGameObject, AssetRegistry.Instance.GetAssetName("RAINBOW_TRAIL"), null);

            BoardAnimationSpecialSwapTypeDestroyer boardAnimationSpecialSwap = thisGameObject.GetComponent<BoardAnimationSpecialSwapTypeDestroyer>();
            boardAnimationSpecialSwap._specialTileType = specialTileType;
            boardAnimationSpecialSwap._destinationSlot = destinationSlot;
            boardAnimationSpecialSwap._animation = thisGameObject.GetComponent<AnimationBezierCurve>();

            return boardAnimationSpecialSwap;
        }

        bool _typeChanged = false;
        SpecialTileType _specialTileType;
        TileSlot _destinationSlot;

        AnimationBezierCurve _animation;

        public bool ShouldDestroy()
        {
            if (!_typeChanged)
            {
                return false;
            }
            return true;
        }

        public void StartAnimation()
        {
            _typeChanged = false;
            // The curve lasts animationDuration (0.6 s), using the values 0.0 and null for its
            // last two arguments.
            _animation.StartAnimation(_destinationSlot.transform.position, animationDuration, 0.0f, null);

            // PlaySFXNoOverlap is used so that several destroyer swaps starting together do not
            // stack the same clip.
            AudioController.Instance.PlaySFXNoOverlap("sfx_board_special_colorclear.wav", 10, 1.0f);
            StartCoroutine(ChangeType());
        }

        IEnumerator ChangeType()
        {
            yield return new WaitForSeconds(animationDuration);

            string prefabName = AssetRegistry.Instance.GetAssetName("RAINBOW_DESTINATION_ACTIVATE");
            PrefabLoader.InstantiateOnObject(_destinationSlot.gameObject, prefabName, null); // for sfx
            // With None, only the destination effect plays and the animation ends at 0.6 s.
            // Otherwise the new special is installed and the wait runs to 1.6 s.
            if (_specialTileType != SpecialTileType.None)
            {
                TilePrimaryPropertySpecialMessage specialMessage = new TilePrimaryPropertySpecialMessage();
                // The new special keeps the destination tile's existing colour and changes only
                // its special type.
                specialMessage.tileColor = (int)_destinationSlot.TileObject.TileColor;
                specialMessage.specialType = (int)_specialTileType;

                TilePrimaryPropertySpecial special = new TilePrimaryPropertySpecial();
                special.SetupWithMessage(specialMessage);
                _destinationSlot.TileObject.PrimaryProperty = special;
                yield return new WaitForSeconds(1.0f);
            }

            _typeChanged = true;
        }

        public void Destroy()
        {
            for (int i = 0; i < _rainbowMeshes.Count; ++i)
            {
                // Every stored mesh is returned under the pool name "rainbow_activate", and the
                // shared list is then emptied.
                PrefabLoader.DestroyObject(_rainbowMeshes[i], "rainbow_activate", GameContextModel<AppConstantsMessage, AppConstants>.Instance.ObjectPoolLimits);
            }
            _rainbowMeshes.Clear();

            Destroy(gameObject);
        }
    }
}
