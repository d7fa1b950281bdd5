/*
 * Maps sprite names to the prefab that packs them, instantiates that prefab on first use and keeps
 * the instance as a child until it goes unused. Awake copies the serialized parallel arrays _keys
 * and _values into _spriteMap. A lookup strips ".png", finds the prefab name, loads and
 * instantiates the prefab through AssetManager if needed, and asks its PackedSpriteReference for
 * the sprite. Each instance sits in a ReferenceSet whose expiry moves forward on every access.
 * Expired sets are destroyed only when the device raises a memory warning or
 * RemoveExpiredReferenceSets is called.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using UnityEngine;

#endregion

namespace Belsavel.Core
{
	public class PackedSpriteCodex : Singleton<PackedSpriteCodex>
	{
		/// <summary>
		/// Added to TimeUtils.Now each time a reference is read; a set expires once the clock
		/// reaches that sum.
		/// </summary>
		const long kEXPIRATION_LENGTH = 20;

		[SerializeField, ReadOnlyAttribute] private string[] _keys;
		[SerializeField, ReadOnlyAttribute] private string[] _values;

		private Dictionary<string, string> _spriteMap = new Dictionary<string, string>();

		private Dictionary<string, ReferenceSet> _referenceMap = new Dictionary<string, ReferenceSet>();
		/// <summary>
		/// Scratch list reused between calls; expired keys are collected during enumeration and
		/// removed afterwards, because changing the dictionary while enumerating it would throw.
		/// </summary>
		private List<string> _keysToRemove = new List<string>();

		void Awake()
		{
			for (int i = 0; i < _keys.Length; i++)
			{
				// Add throws on a duplicate key, and _values must be at least as long as _keys.
				_spriteMap.Add(_keys[i], _values[i]);
			}

			DeviceUtils.DidReceiveMemoryWarning += HandleDidReceiveMemoryWarning;

			if (_spriteMap.Count == 0)
			{
			}
		}

		void HandleDidReceiveMemoryWarning()
		{
			RemoveExpiredReferenceSets();
		}

		public void RemoveExpiredReferenceSets()
		{
			var enumerator = _referenceMap.GetEnumerator();
			while (enumerator.MoveNext())
			{
				if (enumerator.Current.Value.IsExpired() == true)
				{
					_keysToRemove.Add(enumerator.Current.Key);
					Destroy(enumerator.Current.Value.Reference.gameObject);
				}
			}

			var keyEnumerator = _keysToRemove.GetEnumerator();
			while (keyEnumerator.MoveNext())
			{
				_referenceMap.Remove(keyEnumerator.Current);
			}

			_keysToRemove.Clear();
		}

		/// <summary>
		/// Checks to see if we have a reference, if we do, returns it
		/// Otherwise, returns null
		/// </summary>
		public Sprite GetPackedSpriteReferenceIfAvailable(string spriteName)
		{
			// Example: "sword.png" and "sword" both look up "sword", and the stripped key is also
			// the name asked of the reference.
			string key = spriteName.Replace(".png", string.Empty);
			string referencePrefabName = default(string);
			_spriteMap.TryGetValue(key, out referencePrefabName);
			if (referencePrefabName == null)
			{
				return null;
			}

			ReferenceSet referenceSet = null;
			_referenceMap.TryGetValue(referencePrefabName, out referenceSet);
			if (referenceSet == null)
			{
				referenceSet = LoadReferencePrefab(referencePrefabName);
			}

			// Reading Reference renews the set's expiry, so a prefab whose sprites are in use
			// keeps its instance.
			return referenceSet.Reference.GetPackedSpriteReference(key);
		}

		private ReferenceSet LoadReferencePrefab(string prefabName)
		{
			// The instance is parented under the codex and recorded in _referenceMap, which then
			// controls when it is destroyed.
			GameObject prefab = AssetManager.Instance.LoadAsset(prefabName + ".prefab", false).Asset<GameObject>();
			GameObject instance = GameObject.Instantiate(prefab);
			instance.transform.SetParent(this.transform);
			PackedSpriteReference reference = instance.GetComponent<PackedSpriteReference>();
			ReferenceSet set = new ReferenceSet(reference);

			_referenceMap.Add(prefabName, set);

			return set;
		}

		private class ReferenceSet
		{
			private long _expirationTime;
			private PackedSpriteReference _reference;

			public ReferenceSet(PackedSpriteReference inputRef)
			{
				_reference = inputRef;
				_expirationTime = TimeUtils.Now + kEXPIRATION_LENGTH;
			}

			public PackedSpriteReference Reference
			{
				get
				{
					_expirationTime = TimeUtils.Now + kEXPIRATION_LENGTH;
					return _reference;
				}
			}

			public bool IsExpired()
			{
				// Example: a set created at 100 and never read again expires once TimeUtils.Now
				// reaches 120.
				return TimeUtils.Now >= _expirationTime;
			}
		}
	}
}
