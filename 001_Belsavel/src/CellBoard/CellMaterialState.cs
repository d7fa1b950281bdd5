using System;
using System.Collections.Generic;
using Belsavel.Core;
using UnityEngine;

namespace Belsavel.CellBoard
{
	public class CellMaterialState : MonoBehaviour
	{
		public const string DefaultMaterialName = "Default";

		private MaterialCache _materialCache;
		private Cell _cell;

		private string _currentStateKey = DefaultMaterialName;


		public string CurrentStateKey
		{
			get { return _currentStateKey; }
			protected set { _currentStateKey = value; }
		}

		public MaterialCache MaterialCache
		{
			get { return _materialCache ?? ( _materialCache = new MaterialCache( Cell.item.gameObject ) ); }
		}

		public Cell Cell
		{
			get { return _cell ?? ( _cell = gameObject.GetComponent<Cell>() ); }
		}

		private void Awake()
		{
			Cell.CellItemRefreshed += HandleCellItemRefreshed;
			HandleAwake();
		}

		private void OnDestroy()
		{
			HandleOnDestroy();
			Cell.CellItemRefreshed -= HandleCellItemRefreshed;
		}

		protected virtual void HandleAwake()
		{
		}

		protected virtual void HandleOnDestroy()
		{
		}

		private void HandleCellItemRefreshed( Cell sender )
		{
			ClearCurrentMaterialState();
		}

		public void ClearCurrentMaterialState()
		{
			if ( !DefaultMaterialName.Equals( CurrentStateKey ) && HasState( DefaultMaterialName ) )
			{
				RestoreState( DefaultMaterialName );
			}

			MaterialCache.Clear();
			CurrentStateKey = DefaultMaterialName;
		}

		public bool HasState( string stateKey )
		{
			return MaterialCache.Exists( stateKey );
		}

		public void ChangeMaterialAndSetState( Material material, string stateKey, bool copyTexture,
			HashSet<string> shaderSet = null )
		{
			//No loaded item, that means we can't apply new materials
			if ( Cell.item.LoadedItem == null )
			{
				return;
			}

			//Save current state in memory if it doesn't exist
			if ( !HasState( CurrentStateKey ) )
			{
				MaterialCache.Save( CurrentStateKey );
			}

			//We already saved info for the state, just restore it
			if ( HasState( stateKey ) )
			{
				RestoreState( stateKey );
			}
			else //Change the material
			{
				Renderer[] renderers = Cell.item.gameObject.GetComponentsInChildren<Renderer>( true );
				for ( int i = 0; i < renderers.Length; ++i )
				{
					Texture originalTexture = null;
					if ( renderers[ i ].sharedMaterial == null )
					{
						continue;
					}

					if ( shaderSet != null && !shaderSet.Contains( renderers[ i ].sharedMaterial.shader.name ) )
					{
						continue;
					}

					//Keep a reference of the original texture if we need to copy it back to the new material
					if ( renderers[ i ].sharedMaterial.mainTexture != null )
					{
						originalTexture = renderers[ i ].sharedMaterial.mainTexture;
					}

					//Update the renderer's material with the new material
					renderers[ i ].sharedMaterial = material;
					if ( copyTexture && originalTexture != null )
					{
						renderers[ i ].material.mainTexture = originalTexture;
					}
				}

				//Set the new state and save it
				CurrentStateKey = stateKey;
				MaterialCache.Save( stateKey, false );
			}
		}

		public void RestoreState( string stateKey )
		{
			if ( String.IsNullOrEmpty( stateKey ) || !MaterialCache.Exists( stateKey ) )
			{
				return;
			}

			//Already the same state, nothing to do
			if ( stateKey.Equals( CurrentStateKey ) )
			{
				return;
			}

			MaterialCache.Restore( stateKey );
			CurrentStateKey = stateKey;
		}
	}
}
