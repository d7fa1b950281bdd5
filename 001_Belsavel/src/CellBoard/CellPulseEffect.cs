/*
 * Gives a cell's item a pulsing glow by swapping its materials through CellMaterialState under the
 * "pulsing" key. The glow is applied when the component is enabled and again each time the cell's
 * item loads. When the component is disabled, the material state that was current before the swap
 * is restored. Only renderers whose current shader is named in shaderName are changed.
 */
using System.Collections.Generic;
using Belsavel.Core;
using UnityEngine;

namespace Belsavel.CellBoard
{
	public class CellPulseEffect : MonoBehaviour
	{
		[SerializeField]
		public string shaderName = "Unlit/Texture";

		/// <summary>
		/// Static, so a single pulse material is shared by every instance; it is built once, by the
		/// first instance that applies the pulse.
		/// </summary>
		private static Material pulseMaterial;

		[SerializeField]
		private float kPulseFrequency = 100;

		[SerializeField]
		private float kPulseMaxGlow = 0.07f;

		[SerializeField]
		public string pulseShaderName = "Custom/Pulse";

		string _stateKeyToRestoreTo;

		[SerializeField]
		SecondaryTextureData[] _secondaryTextureData;

		private bool _disabled;
		private CellMaterialState _cellMaterialState;


		public CellMaterialState CellMaterialState
		{
			get { return _cellMaterialState ?? ( _cellMaterialState = gameObject.GetComponent<CellMaterialState>() ); }
		}


		void OnEnable()
		{
			var cell = GetComponent<Cell>();
			if ( cell )
			{
				// Reapplies the pulse after the item is replaced, because a new item brings its
				// own materials.
				cell.CellItemLoaded += Refresh;
			}

			ApplyPulseShader();

			_disabled = false;
		}

		void OnDisable()
		{
			var cell = GetComponent<Cell>();
			if ( cell )
			{
				cell.CellItemLoaded -= Refresh;
			}

			DetachPulseShader();
			_disabled = true;
		}

		private void Refresh( Cell cell )
		{
			if ( _disabled )
			{
				DetachPulseShader();
			}
			else
			{
				ApplyPulseShader();
			}
		}

		public void ApplyPulseShader()
		{
			_disabled = false;

			if ( CellMaterialState != null )
			{
				// Glow, frequency and secondary textures come from whichever instance creates the
				// shared material; the settings on later instances are ignored.
				if ( !pulseMaterial )
				{
					pulseMaterial = new Material( Shader.Find( pulseShaderName ) );

					pulseMaterial.SetFloat( "_MaxGlow", kPulseMaxGlow );
					pulseMaterial.SetFloat( "_Frequency", kPulseFrequency );

					if ( _secondaryTextureData != null )
					{
						for ( int i = 0; i < _secondaryTextureData.Length; ++i )
						{
							var textureData = _secondaryTextureData[ i ];
							// A texture entry is skipped when the pulse shader has no property
							// with that name.
							if ( pulseMaterial.HasProperty( textureData.MaterialPropertyName ) )
							{
								pulseMaterial.SetTexture( textureData.MaterialPropertyName, textureData.Texture );
							}
						}
					}
				}

				// Records the state that was active before the swap, so detaching can return to
				// it.
				_stateKeyToRestoreTo = CellMaterialState.CurrentStateKey;
				CellMaterialState.ChangeMaterialAndSetState( pulseMaterial, "pulsing", true, ShadersToInclude );
			}
		}

		//This is a bit brittle, since this assumes that CellMaterialState.ClearCurrentMaterialState gets called before this
		// function. I would imagine it a decent amount of work to set up a Pulse system, but this would be the safer way to go
		void DetachPulseShader()
		{
			if ( CellMaterialState != null )
			{
				// Falls back to the default state when the pulse was never applied.
				CellMaterialState.RestoreState( _stateKeyToRestoreTo ?? ( CellMaterialState.DefaultMaterialName ) );
			}
		}

		private HashSet<string> _shadersToInclude;

		private HashSet<string> ShadersToInclude
		{
			get
			{
				// Built once from shaderName; later changes to shaderName are not picked up.
				if ( _shadersToInclude == null )
				{
					_shadersToInclude = new HashSet<string>();
					_shadersToInclude.Add( shaderName );
				}

				return _shadersToInclude;
			}
		}

		[System.Serializable]
		class SecondaryTextureData
		{
			public string MaterialPropertyName
			{
				get
				{
					return _materialPropertyName;
				}
			}

			public Texture Texture
			{
				get
				{
					return _texture;
				}
			}
			[SerializeField] string _materialPropertyName;
			[SerializeField] Texture _texture;
		}
	}
}
