/*
 * Stores a rectangle's inner and outer sizes and its center. IsInSpotlight tests a point against
 * the inner rectangle only, and SetupMaterial writes all six values into a copy of the image's
 * material as shader floats.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Belsavel.Game
{
	/// <summary>
	/// A rectangular tutorial spotlight around a screen point: fully lit inside the inner rectangle, fading out
	/// to the outer one.
	/// </summary>
	public class TutorialSpotlightFilterRectangle : ITutorialSpotlightFilter
	{
		private float _outerWidth;
		private float _outerHeight;
		private float _innerWidth;
		private float _innerHeight;
		private Vector2 _center;

		public TutorialSpotlightFilterRectangle(float outerWidth, float outerHeight, float innerWidth, float innerHeight, Vector2 center)
		{
			_outerWidth = outerWidth;
			_outerHeight = outerHeight;
			_innerWidth = innerWidth;
			_innerHeight = innerHeight;
			_center = center;
		}

		public bool IsInSpotlight(int x, int y)
		{
			// Example: with center (100,100) and an inner size of 40×20, the point (118,109) is
			// inside (18 ≤ 20, 9 ≤ 10). The point (121,100) is outside.
			return Mathf.Abs(x - _center.x) <= _innerWidth / 2f && Mathf.Abs(y - _center.y) <= _innerHeight / 2f;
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
