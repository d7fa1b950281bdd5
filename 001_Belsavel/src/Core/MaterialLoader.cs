/*
 * Applies a material fetched through AssetManager to a renderer, running the fetch as a coroutine
 * on a MaterialLoader component on the target object. When it is enabled with a serialized
 * material name, the component first shows a shared placeholder from Resources and then swaps in
 * the loaded material. The static helpers do the same for a given MeshRenderer, or they just pass
 * the result to a callback. The callback receives null when the request reports an error.
 */
#region Using Directives

using System;
using System.Collections;
using UnityEngine;

#endregion

namespace Belsavel.Core
{
	public class MaterialLoader : MonoBehaviour
	{
		[SerializeField] private string _materialNameToLoad = null;
		private Renderer _rendererToApplyMaterialTo;
		private bool _didFinishLoading;

		/// <summary>
		/// Placeholder loaded once from Resources and shared by every instance and by the static
		/// helpers.
		/// </summary>
		private static Material _defaultClearMaterial;

		void OnEnable()
		{
			// _didFinishLoading is set only in the load callback, so after one load completes,
			// later enables leave the renderer alone.
			if (_didFinishLoading == false && _materialNameToLoad != null)
			{
				_rendererToApplyMaterialTo = this.GetComponent<Renderer>();

				if (_rendererToApplyMaterialTo == null)
				{
					return;
				}

				if (_defaultClearMaterial == null)
				{
					_defaultClearMaterial = Resources.Load("default_material") as Material;
				}

				_rendererToApplyMaterialTo.material = _defaultClearMaterial;
				this.StartCoroutine(LoadMaterialAsync(_materialNameToLoad, (loadedMaterial) =>
				    {
						_didFinishLoading = true;
						if (loadedMaterial != null)
				        {
							_rendererToApplyMaterialTo.material = loadedMaterial;
						}
						else
						{
						}
					}));
			}
		}


		public static void LoadMaterialOnObjectWithRenderer(GameObject onObject, string materialName, MeshRenderer meshRenderer, Action<Material> callback = null)
		{
			if (meshRenderer == null)
			{
				return;
			}

			if (onObject == null)
			{
				return;
			}

			// The placeholder goes in only when the renderer has no material, so an existing
			// material stays visible until the load replaces it.
			if (meshRenderer.material == null)
			{
				if (_defaultClearMaterial == null)
				{
					_defaultClearMaterial = Resources.Load("default_material") as Material;
				}

				meshRenderer.material = _defaultClearMaterial;
			}

			LoadMaterialOnObject(onObject, materialName, (material)=>
				{
					if (material != null)
					{
						// A null result keeps the current material, but the caller's callback
						// still runs with null.
						meshRenderer.material = material;
					}

					if (callback != null)
					{
						callback(material);
					}
				});
		}

		public static void LoadMaterialOnObject(GameObject onObject, string materialName, Action<Material> callback)
		{
			// Reuses an existing MaterialLoader on the object or adds one, so the coroutine runs
			// on onObject rather than on the caller.
			MaterialLoader loader = onObject.GetOrAddComponent<MaterialLoader>();
			loader.LoadMaterial(materialName, callback);
		}

		private void LoadMaterial(string materialName, Action<Material> callback)
		{
			this.StartCoroutine(LoadMaterialAsync(materialName, callback));
		}

		IEnumerator LoadMaterialAsync(string materialName, Action<Material> callback)
		{
			// The name is given without an extension; ".mat" is appended, so "Stone" requests
			// "Stone.mat".
			AssetLoadRequest request = AssetManager.Instance.LoadAsset(materialName + ".mat", true );
			yield return this.StartCoroutine( request );

			Material material = null;

			if ( string.IsNullOrEmpty(request.Error ) )
			{
				material = request.Asset<Material>(); 
			}

			if ( callback != null )
			{
				callback( material );
			}
		}
	}
}
