/*
 * Draws the blaster effect for a row, column or cross clear. It spawns one arm per direction, each
 * with pooled particle prefabs picked by tile colour. MakeBoardAnimations creates the arms and
 * starts coroutines on the starting slot that wait out the delay, then build the particles and
 * play a sound. The sound is rate-limited through static counters shared by every blaster. Destroy
 * hands each loaded prefab back to the pool before its parent holders and finally the container.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Belsavel.Core;
using Belsavel.Core.Utils;
using Belsavel.Audio;

namespace Belsavel.Game
{
	public class BoardAnimationBlaster : IBoardAnimation
	{
		public enum BlasterAnimationType
		{
			Column,
			Row,
			Cross,
		}

		public const string SFX_BLASTER_ACTIVATE = "sfx_board_special_blaster.wav";

		// Also used as the frame range for capping the sound
		private const int MAX_NUM_OBJ_POOL = 10;
		/// <summary>
		/// Not read by any code here.
		/// </summary>
		public static readonly float animationDistanceDelay = 0.05f;

		/// <summary>
		/// Set only once the arm prefab has loaded; ShouldDestroy reads its shouldCleanup flag.
		/// </summary>
		BlasterController _blasterControl;
		// Frame count used for the blaster sound capping
		private static int _frameCount;
		// Sounds played anytime through
		private static int _soundsPlayed;
		private Tile.Color tileColor;
		private bool _playCenterParticle = false;
		private bool _playCenterSquishParticle = false;

		public string prefabName = null;
		public string centerPrefabName = null;
		public string centerSquishPrefabName = null;
		public GameObject containerObj = null;
		public GameObject blasterExplodeCenterParticlesObj = null;
		public GameObject blasterExplodeCenterParticlesObjParent = null;
		public GameObject blasterExplodeArmParticlesObj = null;
		public GameObject blasterExplodeArmParticlesObjParent = null;
		public GameObject blasterCenterSquishParticlesObj = null;
		public GameObject blasterCenterSquishParticlesObjParent = null;

		// Build animation objects for each animation type
		static public List<IBoardAnimation> MakeBoardAnimations(
        TileSlot startingSlot,
        List<Vector3> targets,
		BlasterAnimationType type,
		Tile.Color tileColor,
		float delay,
		bool playCenterParticle,
		bool playCenterSquishParticle)
		{
			List<IBoardAnimation> boardAnimations = new List<IBoardAnimation>();

			// targets is read by position: 0 and 1 are the row ends and 2 and 3 the column ends.
			// Cross and Column therefore need four entries and Row needs two. Only the first arm
			// gets the centre and squish flags, so those particles are drawn once per blast.
			switch (type)
			{
				case BlasterAnimationType.Cross:
					boardAnimations.Add(MakeObject(startingSlot, targets[0], type, tileColor, delay, playCenterParticle, playCenterSquishParticle));
					boardAnimations.Add(MakeObject(startingSlot, targets[1], type, tileColor, delay, false, false));
					boardAnimations.Add(MakeObject(startingSlot, targets[2], type, tileColor, delay, false, false));
					boardAnimations.Add(MakeObject(startingSlot, targets[3], type, tileColor, delay, false, false));
					break;
				case BlasterAnimationType.Column:
					boardAnimations.Add(MakeObject(startingSlot, targets[2], type, tileColor, delay, playCenterParticle, playCenterSquishParticle));
					boardAnimations.Add(MakeObject(startingSlot, targets[3], type, tileColor, delay, false, false));
					break;
				case BlasterAnimationType.Row:
					boardAnimations.Add(MakeObject(startingSlot, targets[0], type, tileColor, delay, playCenterParticle, playCenterSquishParticle));
					boardAnimations.Add(MakeObject(startingSlot, targets[1], type, tileColor, delay, false, false));
					break;
			}

			// start coroutine to play sound after its anim delay
			startingSlot.StartCoroutine(PlayBlasterSound(type, delay));

			return boardAnimations;
		}

		static IEnumerator PlayBlasterSound(BlasterAnimationType type, float delay)
		{
			yield return new WaitForSeconds(delay);
			// The frame window starts at _frameCount. A call within 10 frames of it counts toward
			// the cap; a later call opens a new window at the current frame with the count at 0.
			var frameRange = Mathf.Abs(Time.frameCount - _frameCount);
			if (frameRange < MAX_NUM_OBJ_POOL)
			{
				_soundsPlayed++;

			}
			else
			{
				_soundsPlayed = 0;
				_frameCount = Time.frameCount;
			}

			// Five blasters firing in one fresh window count 0, 1, 2, 3 and 4. The first four play
			// and the fifth is silent.
			if (_soundsPlayed > 3)
			{
				yield break;
			}
			
			AudioController.Instance.PlaySFX(SFX_BLASTER_ACTIVATE, 1.0f, 0.0f);
		}

		static private BoardAnimationBlaster MakeObject(TileSlot startingSlot, Vector3 destinationPosition, BlasterAnimationType type, Tile.Color tileColor, float delay, bool playCenterParticle, bool playCenterSquishParticle)
		{
			Vector3 startingPosition = startingSlot.WorldPosition();

			// starting position will always be based off the swapped slot
			float rotation = 0.0f;
			// Horizontal offset is tested before vertical. Left gives 0, right 180, up 270 and
			// down 90; a target on the starting point keeps 0.
			if (destinationPosition.x < startingPosition.x)
			{
				rotation = 0.0f;
			}
			else if (destinationPosition.x > startingPosition.x)
			{
				rotation = 180.0f;
			}
			else if (destinationPosition.y > startingPosition.y)
			{
				rotation = 270.0f;
			}
			else if (destinationPosition.y < startingPosition.y)
			{
				rotation = 90.0f;
			}

			BoardAnimationBlaster blaster = new BoardAnimationBlaster();
			blaster.tileColor = tileColor;
			blaster._playCenterParticle = playCenterParticle;
			blaster._playCenterSquishParticle = playCenterSquishParticle;

			// The returned object is still empty when handed back. Its fields fill in once the
			// delay passes and the prefabs finish loading.
			startingSlot.StartCoroutine(ShowBlasterAfterDelay(blaster, startingSlot, rotation, destinationPosition, delay));

			return blaster;
		}

		private static IEnumerator ShowBlasterAfterDelay(BoardAnimationBlaster obj, TileSlot startingSlot, float rotation, Vector3 destinationPosition, float delay)
		{
			yield return new WaitForSeconds(delay);

			TileToPrefabMapMessage tilePrefabs = GameContextModel<AppConstantsMessage, AppConstants>.Instance.TilePrefabs;
			obj.prefabName = null;
            obj.containerObj = GameObjectUtil.GetGameObject();
            // Parenting with worldPositionStays false keeps the container at its local position
            // under the slot, so the effect follows that slot.
            obj.containerObj.transform.SetParent(startingSlot.transform, false);
			
			if(obj._playCenterParticle)
			{
				obj.centerPrefabName = null;
				// Prefab keys end in the colour's integer value, one variant per colour.
				obj.centerPrefabName = AssetRegistry.Instance.GetAssetName("ROW_BLASTER_CENTER_" + (int)obj.tileColor);
				obj.blasterExplodeCenterParticlesObjParent = GameObjectUtil.GetGameObject();
				obj.blasterExplodeCenterParticlesObjParent.transform.SetParent(obj.containerObj.transform, false);
				PrefabLoader.InstantiateOnObject(obj.blasterExplodeCenterParticlesObjParent, obj.centerPrefabName, (GameObject loadedCenter) =>
				{
					loadedCenter.transform.localRotation = Quaternion.identity;
				    loadedCenter.transform.Rotate(0.0f, 0.0f, 0.0f);
				    loadedCenter.transform.localScale = Vector3.one;
					obj.blasterExplodeCenterParticlesObj = loadedCenter;
				});
			}
			
			obj.blasterExplodeArmParticlesObjParent = GameObjectUtil.GetGameObject();
			obj.blasterExplodeArmParticlesObjParent.transform.SetParent(obj.containerObj.transform, false);

			obj.prefabName = AssetRegistry.Instance.GetAssetName("ROW_BLASTER_ARM_" + (int)obj.tileColor);
            PrefabLoader.InstantiateOnObject(obj.blasterExplodeArmParticlesObjParent, obj.prefabName, (GameObject loadedObject) =>
			{
				obj._blasterControl = loadedObject.GetComponent<BlasterController>();
				// The controller gets the world point the arm should reach. The arm is turned by
				// the angle that MakeObject picked from the target's side.
				obj._blasterControl.targetPosition = destinationPosition;
				
				loadedObject.transform.localRotation = Quaternion.identity;
			    loadedObject.transform.Rotate(0.0f, 0.0f, rotation);
			    loadedObject.transform.localScale = Vector3.one;
				obj.blasterExplodeArmParticlesObj = loadedObject;
			});
			
			// The squish effect needs both the flag and a colour whose integer value is not 0.
			if(((int)obj.tileColor != 0) && obj._playCenterSquishParticle == true)
			{
				obj.blasterCenterSquishParticlesObjParent = GameObjectUtil.GetGameObject();
				obj.blasterCenterSquishParticlesObjParent.transform.SetParent(obj.containerObj.transform, false);
				
				obj.centerSquishPrefabName = AssetRegistry.Instance.GetAssetName("JUICEBOX_" + (int)obj.tileColor);
        		PrefabLoader.InstantiateOnObject(obj.blasterCenterSquishParticlesObjParent, obj.centerSquishPrefabName, (GameObject loadedObject) =>
				{
					obj.blasterCenterSquishParticlesObj = loadedObject;
				});
			}
		}
		
        public bool ShouldDestroy()
		{
			// Until the arm prefab has loaded (including during the delay) there is no controller,
			// and this returns false; once the arm has destroyed itself it returns true.
			if (_blasterControl != null)
			{
				return _blasterControl.shouldCleanup;
			}
			return (object)_blasterControl != null;
		}

		public void StartAnimation()
		{
		}

		public void Destroy()
		{
			if (this.blasterExplodeCenterParticlesObj != null)
			{
				// Loaded prefabs go back through PrefabLoader under the name they were loaded
				// with, so the pool limits apply per prefab.
				PrefabLoader.DestroyObject(this.blasterExplodeCenterParticlesObj, this.centerPrefabName, GameContextModel<AppConstantsMessage, AppConstants>.Instance.ObjectPoolLimits);
				this.blasterExplodeCenterParticlesObj = null;
			}

			if (this.blasterExplodeCenterParticlesObjParent != null)
			{
				GameObjectUtil.DestroyOrAddToObjectPool(this.blasterExplodeCenterParticlesObjParent);
				this.blasterExplodeCenterParticlesObjParent = null;
			}

			if (this.blasterExplodeArmParticlesObj != null)
			{
				PrefabLoader.DestroyObject(this.blasterExplodeArmParticlesObj, this.prefabName, GameContextModel<AppConstantsMessage, AppConstants>.Instance.ObjectPoolLimits);
				this.blasterExplodeArmParticlesObj = null;
			}

			GameObjectUtil.DestroyOrAddToObjectPool(this.blasterExplodeArmParticlesObjParent);

			if (this.blasterCenterSquishParticlesObj != null)
			{
				PrefabLoader.DestroyObject(this.blasterCenterSquishParticlesObj, this.centerSquishPrefabName, GameContextModel<AppConstantsMessage, AppConstants>.Instance.ObjectPoolLimits);
			}

			if (this.blasterCenterSquishParticlesObjParent != null)
			{
				GameObjectUtil.DestroyOrAddToObjectPool(this.blasterCenterSquishParticlesObjParent);
				this.blasterCenterSquishParticlesObjParent = null;
			}
			
			// The container goes last, after all the holders under it have been released.
			GameObjectUtil.DestroyOrAddToObjectPool(this.containerObj);
		}
	}
}
