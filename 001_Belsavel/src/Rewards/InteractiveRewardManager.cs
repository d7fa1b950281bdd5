/*
 * Turns a reward descriptor into reward pickups placed at a point or inside a flat area, each
 * spawned from one named prefab. Show with a point wraps it in a 1-by-1 area, asks the factory for
 * the rewards and gives each a position from positionFinder when one is set. Spawning goes through
 * a PrefabLoader, and _visibleRewards holds the pickups passed to RegisterInteractiveReward until
 * they are unregistered or a level loads.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using Belsavel.Core;

namespace Belsavel.Rewards
{
	public class InteractiveRewardManager : Singleton<InteractiveRewardManager>
	{
		const string kPrefabName = "InteractiveReward";
		const int kPrefabPoolLimit = 10;

		PrefabLoader _prefabLoader;
		List<InteractiveReward> _visibleRewards = new List<InteractiveReward>();

		public IInteractiveRewardPositionFinder positionFinder;
		public float interactiveRewardAutoCollectDuration = 10f;
		Vector3 kDefaultSize = new Vector3 (1f, 0f, 1f);

		private InteractiveRewardManager ()
		{
		}

		public void OnLevelWasLoaded () {
			for (int i = 0; i < _visibleRewards.Count; i++) {
				// Each tracked object is handed back to the loader before the list is cleared.
				PrefabLoader.DestroyObject (_visibleRewards [i].gameObject, kPrefabName, kPrefabPoolLimit);
			}
			_visibleRewards.Clear ();
		}

		public void RegisterInteractiveReward (InteractiveReward rewardObject) {
			_visibleRewards.Add (rewardObject);
		}

		public void UnregisterInteractiveReward (InteractiveReward rewardObject) {
			PrefabLoader.DestroyObject (rewardObject.gameObject, kPrefabName, kPrefabPoolLimit);
			_visibleRewards.Remove (rewardObject);
		}

		public void Show (IRewardDescriptor descriptor, Vector3 position, RewardApplyType rewardApplyType = RewardApplyType.ON_COLLECT, Action onCollectionCompleteCallback = null) {
			// World x and z become the rect's x and y, with size 1 by 1; position (3, 5, 7) gives
			// a rect at (3, 7).
			Rect rect = new Rect (position.x, position.z, kDefaultSize.x, kDefaultSize.z);

			Show (descriptor, rect, rewardApplyType, onCollectionCompleteCallback);
		}

		public void Show (IRewardDescriptor descriptor, Rect rect, RewardApplyType rewardApplyType = RewardApplyType.ON_COLLECT, Action onCollectionCompleteCallback = null) {
			List<IReward> rewards = RewardFactoryManager.GetFactory ().MakeRewardsWithDescriptor (descriptor);

			for (int i = 0; i < rewards.Count; i++) {
				Vector3 position = rect.position;
				// Without a finder every reward lands on the rect's corner, and that Vector2
				// becomes a Vector3 with z of 0.
				if (positionFinder != null) {
					position = positionFinder.PositionForReward (rewards [i], rect);
				}

				AddReward (rewards [i], position, rewardApplyType, onCollectionCompleteCallback);
			}
		}

		void AddReward (IReward reward, Vector3 position, RewardApplyType rewardApplyType = RewardApplyType.ON_COLLECT, Action onCollectionCompleteCallback = null) {
			// The loader is added on the first spawn only.
			if (_prefabLoader == null) {
				_prefabLoader = gameObject.GetOrAddComponent<PrefabLoader> ();
			}

			_prefabLoader.InstantiateObject (kPrefabName, (GameObject newObj)=> {
				InteractiveReward reward_script = newObj.GetComponent<InteractiveReward> ();
				// A prefab without InteractiveReward is destroyed, so that reward is never set up
				// or shown.
				if (reward_script == null) {
					GameObject.Destroy (newObj);
					return;
				}

				reward_script.Setup (position, reward, interactiveRewardAutoCollectDuration, rewardApplyType, onCollectionCompleteCallback);
				reward_script.Show ();
			});
		}

		public void CollectAllInteractiveRewards () {
			// The loop runs over a copy, so it stays valid if a reward unregisters itself during
			// Collect.
			InteractiveReward[] rewards = _visibleRewards.ToArray ();
			foreach (InteractiveReward reward in rewards) {
				reward.Collect ();
			}
		}
	}
}
