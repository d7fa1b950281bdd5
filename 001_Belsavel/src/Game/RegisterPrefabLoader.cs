/*
 * Registers the PrefabLoader on this object under registryKey in Awake and unregisters the same
 * key and loader on destroy.
 */
using UnityEngine;
using Belsavel.Core;

namespace Belsavel.Game {
	[RequireComponent(typeof(PrefabLoader))]
	public class RegisterPrefabLoader : MonoBehaviour {
		public string registryKey;
		public PrefabLoader loader;

		void Awake() {
			if (loader == null)
				loader = GetComponent<PrefabLoader>();
			// With no loader the component destroys itself, and OnDestroy then skips
			// unregistering.
			if (loader == null) {
				Destroy(this);
				return;
			}
			PrefabLoaderRegistry.Register(registryKey, loader);
		}

		void OnDestroy() {
			if(loader==null) return;
			PrefabLoaderRegistry.Unregister(registryKey, loader);
		}
	}
}
