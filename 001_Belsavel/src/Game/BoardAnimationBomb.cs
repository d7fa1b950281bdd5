/*
 * Shows a colour-matched bomb explosion on a slot. The sound and the pooled particle prefab both
 * come after the same delay. The object reports it is finished one second after the particles are
 * requested.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Belsavel.Puzzle;
using Belsavel.Core;
using Belsavel.Core.Utils;
using Belsavel.Audio;

namespace Belsavel.Game
{
	public class BoardAnimationBomb : IBoardAnimation
	{
		public const string SFX_BOMB_ACTIVATE = "sfx_board_special_bomb.wav";

		public static readonly float animationDuration = 1.0f;
		public float animationStartTime;
		Tile.Color tileColor;
		public string prefabName = null;
		public GameObject prefabObj = null;
		private static int _frameCount;
		private static int _soundsPlayed;

		// Build animation objects for each animation type
		static public List<IBoardAnimation> MakeBoardAnimations(TileSlot slot, Tile.Color tileColor, float delay, float scale = 1.0f)
		{
			// The sound and the visual run as separate coroutines on the slot, each waiting the
			// same delay.
			slot.StartCoroutine(PlayBombSound(delay));
			return new List<IBoardAnimation> { MakeObject(slot, tileColor, delay, scale) };
		}

		static IEnumerator PlayBombSound(float delay)
		{
			yield return new WaitForSeconds(delay);
			AudioController.Instance.PlaySFXNoOverlap(SFX_BOMB_ACTIVATE, 1, 1.0f);
		}

		static private BoardAnimationBomb MakeObject(TileSlot slot, Tile.Color tileColor, float delay, float scale)
		{
			BoardAnimationBomb bomb = new BoardAnimationBomb();
			bomb.tileColor = tileColor;
			bomb.animationStartTime = Time.time + delay;

			slot.StartCoroutine(ShowBombAfterDelay(bomb, slot, delay, scale));
			return bomb;
		}

		private static IEnumerator ShowBombAfterDelay(BoardAnimationBomb obj, TileSlot slot, float delay, float scale)
		{
			yield return new WaitForSeconds(delay);
			TileToPrefabMapMessage tilePrefabs = GameContextModel<AppConstantsMessage, AppConstants>.Instance.TilePrefabs;
			
			// The explosion prefab is keyed by the tile colour's integer value.
			obj.prefabName = AssetRegistry.Instance.GetAssetName("BOMB_EXPLODE_" + (int)obj.tileColor);
            PrefabLoader.InstantiateOnObject(slot.gameObject, obj.prefabName, (GameObject loadedObject) =>
			{
				loadedObject.transform.localRotation = Quaternion.identity;
			    loadedObject.transform.Rotate(0.0f, 0.0f, 0.0f);
			    // The scale is applied to x and y only, and z stays 1.
			    loadedObject.transform.localScale = new Vector3(scale, scale, 1.0f);
				obj.prefabObj = loadedObject;
			});

			// The start time is set when the load is requested, not when the callback runs. Before
			// the delay ends it holds the expected end of the delay.
			obj.animationStartTime = Time.time;
		}

		public bool ShouldDestroy()
		{
			// True once more than one second (animationDuration) has passed since
			// animationStartTime.
			return (Time.time - animationStartTime > animationDuration);
		}

		public void StartAnimation()
		{
		}

		public void Destroy()
		{
			PrefabLoader.DestroyObject(this.prefabObj, this.prefabName, GameContextModel<AppConstantsMessage, AppConstants>.Instance.ObjectPoolLimits);
		}
	}
}
