/*
 * In Start, applies the configured sorting layer and order to the TrailRenderer. An empty layer
 * name or an order of 0 leaves that renderer setting as it was.
 */
using UnityEngine;

namespace Belsavel.Core
{
	[RequireComponent(typeof(TrailRenderer))]
	public class TrailRendererSortingOrder : MonoBehaviour
	{
		public string sortingLayerName;
		public int sortingOrderInLayer;
		
		#region MonoBehaviour

		void Start()
		{
			var trailRenderer = GetComponent<TrailRenderer>();
			
			if (!string.IsNullOrEmpty(sortingLayerName))
			{
				trailRenderer.sortingLayerName = sortingLayerName;
			}
			
			if (sortingOrderInLayer != 0)
			{
				trailRenderer.sortingOrder = sortingOrderInLayer;
			}
		}
	
		#endregion
	}
}
