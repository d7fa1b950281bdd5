/*
 * Stores an ellipse's inner and outer sizes and its center. IsInSpotlight tests a point against
 * the inner ellipse only, and SetupMaterial writes all six values into a copy of the image's
 * material as shader floats.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Belsavel.Game
{
	/// <summary>
	/// An elliptic tutorial spotlight around a screen point: fully lit inside the inner ellipse, fading out
	/// to the outer one.
	/// </summary>
	public class TutorialSpotlightFilterEllipse : ITutorialSpotlightFilter
	{
		private float _outerWidth;
		private float _outerHeight;
		private float _innerWidth;
		private float _innerHeight;
		private Vector2 _center;

		public TutorialSpotlightFilterEllipse(float outerWidth, float outerHeight, float innerWidth, float innerHeight, Vector2 center)
		{
			_outerWidth = outerWidth;
			_outerHeight = outerHeight;
			_innerWidth = innerWidth;
			_innerHeight = innerHeight;
			_center = center;
		}

		public bool IsInSpotlight(int x, int y)
		{
			// Each axis is scaled by the inner half-size. Example: with center (100,100) and an
			// inner size of 40×20, the point (110,105) gives 0.5² + 0.5² = 0.5 ≤ 1, so it is
			// inside.
			float dx = (x - _center.x) / (_innerWidth / 2f);
			float dy = (y - _center.y) / (_innerHeight / 2f);
			return dx * dx + dy * dy <= 1f;
		}

		public void SetupMaterial(Image image)
		{
			if (image.material == null)
			{
				return;
			}
			// A new material is built from the image's material, so the original material's values
			// stay unchanged.
			Material material = new Material(image.material);
			material.SetFloat("_CenterX", _center.x);
			material.SetFloat("_CenterY", _center.y);
			material.SetFloat("_InnerWidth", _innerWidth);
			material.SetFloat("_InnerHeight", _innerHeight);
			material.SetFloat("_OuterWidth", _outerWidth);
			material.SetFloat("_OuterHeight", _outerHeight);
			image.material = material;
		}
	}
}
