using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Belsavel.UI
{
	/// <summary>
	/// A horizontal scroll view of pages: let go, it comes to rest on the nearest page.
	/// </summary>
	public class ScrollRectStep : ScrollRect, IEndDragHandler
	{
		public int numberOfHorizontalSteps;

		public void OnEndDrag(PointerEventData eventData)
		{
			if (numberOfHorizontalSteps > 1)
			{
				float step = Mathf.Round(horizontalNormalizedPosition * (numberOfHorizontalSteps - 1));
				horizontalNormalizedPosition = step / (numberOfHorizontalSteps - 1);
			}
		}
	}
}
