using UnityEngine;

namespace Belsavel.CellBoard
{
	/// <summary>
	/// Layer masks from layer names, for physics queries.
	/// </summary>
	public static class LayerMaskExtensions
	{
		public static int NameToMask(string layerName)
		{
			int layer = LayerMask.NameToLayer(layerName);
			return layer < 0 ? 0 : 1 << layer;
		}

		public static int NamesToMask(params string[] layerNames)
		{
			return LayerMask.GetMask(layerNames);
		}
	}
}
