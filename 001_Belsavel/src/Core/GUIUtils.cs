/*
 * Sets the IMGUI matrix so layouts drawn for a reference resolution stretch to the actual screen.
 */
using UnityEngine;
using Belsavel.Core.Initialization;

namespace Belsavel.Core
{
	public class GUIUtils
	{
		public GUIUtils()
		{
		}

		public static void ScaleGUIMatrixWithReferenceResolution(Vector2 referenceResolution)
		{
			// E.g. a 1920-wide screen with a 960 reference gives 2x horizontal scale.
			float hmultiplier = Screen.width / referenceResolution.x;
			float vmultiplier = Screen.height / referenceResolution.y;
			GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, 
				new Vector3(hmultiplier, vmultiplier, 1));
		}
	}
}
