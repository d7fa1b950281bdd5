using System.Collections.Generic;
using UnityEngine;

namespace Belsavel.Core
{
	/// <summary>
	/// Camera helpers: show, hide or toggle layers in the culling mask, and pause a camera (it renders
	/// nothing, its mask kept aside) until Resume gives its mask back.
	/// </summary>
	public static class CameraExtensions
	{
		private static Dictionary<Camera, int> _pausedCullingMasks = new Dictionary<Camera, int>();

		public static void LayerCullingShow(this Camera camera, string layerName)
		{
			camera.cullingMask |= 1 << LayerMask.NameToLayer(layerName);
		}

		public static void LayerCullingHide(this Camera camera, string layerName)
		{
			camera.cullingMask &= ~(1 << LayerMask.NameToLayer(layerName));
		}

		public static void LayerCullingToggle(this Camera camera, int layerMask)
		{
			camera.cullingMask ^= layerMask;
		}

		public static void Pause(this Camera camera)
		{
			if (camera == null || _pausedCullingMasks.ContainsKey(camera))
			{
				return;
			}
			_pausedCullingMasks.Add(camera, camera.cullingMask);
			camera.cullingMask = 0;
		}

		public static void Resume(this Camera camera)
		{
			int cullingMask;
			if (camera == null || !_pausedCullingMasks.TryGetValue(camera, out cullingMask))
			{
				return;
			}
			_pausedCullingMasks.Remove(camera);
			camera.cullingMask = cullingMask;
		}
	}
}
