/*
 * Builds a lock object at a board position from a copy of a message, loads a colour-specific
 * prefab onto it, and shows the message's count on the prefab's child text label. Later count
 * changes are clamped at zero and shown only after a delay, through a coroutine.
 */
using UnityEngine;
using TMPro;
using System.Collections;
using System;
using Belsavel.Core;

namespace Belsavel.Game
{
	public class ChainLock : MonoBehaviour
	{
		public ChainLockMessage message = null;

		TextMeshPro _countText = null;
		/// <summary>
		/// Searches the children again on each access while the label is still null, because the
		/// label exists only once the lock prefab has been instantiated on this object.
		/// </summary>
		TextMeshPro _CountText {
			get {
				if (_countText == null) {
					_countText = GetComponentInChildren<TextMeshPro>();
				}
				return _countText;
			}
		}

		public static ChainLock MakeLock(ChainLockMessage msg, Vector3 position) {
			GameObject lockObj = new GameObject("Lock");
			lockObj.transform.position = position;
			lockObj.AddComponent<ChainLock>();
			var chainLock = lockObj.GetComponent<ChainLock>();
			chainLock.message = new ChainLockMessage(msg); // Better to copy then to reference it
			int count = msg.count;

			var prefabName = String.Format("lock_{0}", msg.color);
			PrefabLoader.InstantiateOnObject(lockObj, prefabName,
			                                 delegate(GameObject loadedObject) {
				// Shows the count captured when the lock was made, not the current message.count.
				chainLock._CountText.text = count.ToString();
			});
			return chainLock;
		}
		
		public void UpdateCount(int newCount, float delay) {
			// Negative counts are stored as 0; the label is refreshed after the delay.
			message.count = Math.Max(newCount, 0);
			StartCoroutine(RefreshCountAfterDelay(delay));
		}

		IEnumerator RefreshCountAfterDelay(float delay) {
			yield return new WaitForSeconds(delay);
			RefreshCount();
		}

		private void RefreshCount() {
			if (_CountText == null) {
				return;
			}
			_CountText.text = message.count.ToString();
		}
	}
}
