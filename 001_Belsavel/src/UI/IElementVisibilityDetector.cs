/*
 * Tracks element visibility inside a boundary, with dirty flags for layout and visibility and
 * arrays of visibility and its change.
 */
using UnityEngine;

namespace Belsavel.UI
{
	public interface IElementVisibilityDetector
	{
		RectTransform ElementsContainer { set; }
		RectTransform VisibilityBoundary { set; }
		
		bool IsLayoutDirty { get; set; }
		bool IsVisibilityDirty { get; set; }
		
		int[] ElementsVisibility { get; }
		int[] ElementsVisibilityDelta { get; }
		
		void UpdateElementsVisibility();
	}
}
