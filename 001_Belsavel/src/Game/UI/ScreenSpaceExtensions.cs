using UnityEngine;

namespace Belsavel.UI
{
	/// <summary>
	/// Conversions between the game's world (seen by the main camera), the screen and the UI canvas.
	/// </summary>
	public static class ScreenSpaceExtensions
	{
		/// <summary>
		/// The point of the canvas that shows over the given world position.
		/// </summary>
		public static Vector3 GetUIWorldPoint(this Canvas canvas, Vector3 worldPosition)
		{
			Vector2 screenPoint = RectTransformUtility.WorldToScreenPoint(Camera.main, worldPosition);
			Vector3 canvasPoint;
			RectTransformUtility.ScreenPointToWorldPointInRectangle((RectTransform)canvas.transform, screenPoint, canvas.worldCamera, out canvasPoint);
			return canvasPoint;
		}

		/// <summary>
		/// The screen rect covered by world bounds, as the main camera shows them (without one, as on the map, the world
		/// is the screen, as for GetUIWorldPoint).
		/// </summary>
		public static Rect GetScreenRect(this Bounds bounds)
		{
			Vector2 min = RectTransformUtility.WorldToScreenPoint(Camera.main, bounds.min);
			Vector2 max = RectTransformUtility.WorldToScreenPoint(Camera.main, bounds.max);
			return new Rect(Mathf.Min(min.x, max.x), Mathf.Min(min.y, max.y), Mathf.Abs(max.x - min.x), Mathf.Abs(max.y - min.y));
		}

		public static Vector2 GetScreenCenter(this RectTransform rectTransform, Camera camera)
		{
			return RectTransformUtility.WorldToScreenPoint(camera, rectTransform.TransformPoint(rectTransform.rect.center));
		}
	}
}
