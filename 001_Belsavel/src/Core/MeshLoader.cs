/*
 * Fetches a mesh asset through AssetManager on a coroutine hosted by a MeshLoader component on the
 * target object, then passes it to a callback. The MeshFilter helper also assigns the mesh as the
 * filter's shared mesh when it is not null.
 */
#region Using

using System;
using System.Collections;
using UnityEngine;

#endregion

namespace Belsavel.Core
{
	public class MeshLoader : MonoBehaviour
	{

		public static void LoadMeshOnObjectWithMeshFilter(GameObject onObject, string meshName, MeshFilter meshFilter, Action<Mesh> callback = null)
		{
			if (meshFilter == null)
			{
				return;
			}
			
			if (onObject == null)
			{
				return;
			}

			LoadMeshOnGameObject(onObject, meshName, (mesh) =>
			{
				if (mesh != null)
				{
					// sharedMesh assigns the loaded asset itself, so Unity does not make a copy
					// for each filter.
					meshFilter.sharedMesh = mesh;
				}	

				if (callback != null)
				{
					callback(mesh);
				}				
			});
			
		}
		
		public static void LoadMeshOnGameObject(GameObject gameObject, string meshName, Action<Mesh> callback)
		{ 
			MeshLoader loader = gameObject.GetOrAddComponent<MeshLoader>();
			loader.LoadMesh(meshName, callback);
		}
	
		private void LoadMesh(string meshName, Action<Mesh> callback)
		{
			this.StartCoroutine(LoadMeshAsync(meshName, callback));
		}
		
		static IEnumerator LoadMeshAsync(string meshName, Action<Mesh> callback)
		{
			// ".asset" is appended, so "Rock" requests "Rock.asset"; the request is driven by
			// CoroutineHelper rather than by this component.
			AssetLoadRequest request = AssetManager.Instance.LoadAsset(meshName + ".asset", true );
			yield return CoroutineHelper.StartCoroutine( request );
						
			Mesh mesh= null;
			
			if ( string.IsNullOrEmpty(request.Error ) )
			{
				mesh = request.Asset<Mesh>(); 
			}


			if ( callback != null )
			{
				callback( mesh );
			}
		} 
	}
}
