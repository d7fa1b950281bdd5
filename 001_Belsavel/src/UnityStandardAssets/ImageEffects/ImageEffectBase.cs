/*
 * Base for camera image effects: Start disables the component when the device lacks image-effect
 * support or the shader is missing or unsupported, and subclasses draw with a material built on
 * first use and destroyed on disable.
 */
using System;
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
	[AddComponentMenu("")]
	[RequireComponent(typeof(Camera))]
	public class ImageEffectBase : MonoBehaviour
	{
		public Shader shader;

		protected virtual void Start()
		{
			if (!SystemInfo.supportsImageEffects)
			{
				base.enabled = false;
				return;
			}
			if (!shader || !shader.isSupported)
			{
				base.enabled = false;
			}
		}

		protected Material material
		{
			get
			{
				// Unity's null check also matches a destroyed material, so after OnDisable the
				// next access builds a new one.
				if (m_Material == null)
				{
					m_Material = new Material(shader);
					m_Material.hideFlags = HideFlags.HideAndDontSave;
				}
				return m_Material;
			}
		}

		protected virtual void OnDisable()
		{
			if (m_Material)
			{
				UnityEngine.Object.DestroyImmediate(m_Material);
			}
		}

		private Material m_Material;
	}
}
