using System.Collections.Generic;
using UnityEngine;

namespace Belsavel.CellBoard
{
	/// <summary>
	/// Named snapshots of the materials of every renderer under a root object, so a material
	/// state (such as a highlight) can be put on and the saved one restored later.
	/// </summary>
	public class MaterialCache
	{
		private readonly GameObject _root;
		private readonly Dictionary<string, Dictionary<Renderer, Material[]>> _states = new Dictionary<string, Dictionary<Renderer, Material[]>>();

		public MaterialCache(GameObject root)
		{
			_root = root;
		}

		public bool Exists(string stateKey)
		{
			return _states.ContainsKey(stateKey);
		}

		/// <summary>
		/// Without overwrite an existing snapshot under the key is kept.
		/// </summary>
		public void Save(string stateKey, bool overwrite = true)
		{
			if (!overwrite && Exists(stateKey))
			{
				return;
			}

			var snapshot = new Dictionary<Renderer, Material[]>();
			foreach (Renderer renderer in _root.GetComponentsInChildren<Renderer>(true))
			{
				snapshot[renderer] = (Material[])renderer.sharedMaterials.Clone();
			}
			_states[stateKey] = snapshot;
		}

		public void Restore(string stateKey)
		{
			Dictionary<Renderer, Material[]> snapshot;
			if (!_states.TryGetValue(stateKey, out snapshot))
			{
				return;
			}

			foreach (KeyValuePair<Renderer, Material[]> entry in snapshot)
			{
				if (entry.Key != null)
				{
					entry.Key.sharedMaterials = entry.Value;
				}
			}
		}

		public void Clear()
		{
			_states.Clear();
		}
	}
}
