/*
 * Scrolls a ScrollRect so a content child, chosen by index, comes into view by turning the child's
 * offsets into normalized scroll positions. Padding values are fractions from 0 to 1 that pull the
 * target back toward the left edge horizontally and toward the previous child vertically.
 */
using UnityEngine;
using UnityEngine.UI;
using Belsavel.Core;


namespace Belsavel.UI
{
	[RequireComponent(typeof(ScrollRect))]
	public class ScrollSpatialHandler : MonoBehaviour, ICollectionSpatialHandler
	{
		private ScrollRect _scrollRect;


		public ScrollSpatialHandler()
		{
		}


		private void Awake()
		{
			_scrollRect = gameObject.GetRequiredComponent<ScrollRect>();
		}


		public void MoveToIndex(int index, float horizontalPadding = 0f, float verticalPadding = 0f, bool animated = false)
		{
			float horizontalTarget = 0f;
			float verticalTarget = 0f;

			RectTransform content = _scrollRect.content;
			if( content != null )
			{
				RectTransform bounds = _scrollRect.transform as RectTransform;
				// These are the scrollable ranges: content size minus viewport size.
				var maxWidth = content.rect.width - bounds.rect.width;
				var maxHeight = content.rect.height - bounds.rect.height;

				horizontalPadding = Mathf.Clamp(horizontalPadding, 0f, 1f);
				verticalPadding = Mathf.Clamp(verticalPadding, 0f, 1f);

				if( index >= 0 && index < content.childCount )
				{
					RectTransform rectTransform = content.GetChild(index) as RectTransform;
					if( rectTransform != null && content != null && bounds != null )
					{
						// Example: offsetMin.x 400, padding 0.25 and maxWidth 800 give (400 - 100)
						// / 800 = 0.375.
						horizontalTarget = (rectTransform.offsetMin.x - rectTransform.offsetMin.x * horizontalPadding) / maxWidth;
						// A vertical position of 1 is the top. Example: a child top 200 below the
						// content top with maxHeight 800 gives 1 - 200 / 800 = 0.75.
						verticalTarget = 1 - (-rectTransform.offsetMax.y) / maxHeight;

						if( index > 0 && verticalPadding > 0f )
						{
							RectTransform nextRectTransform = content.GetChild(index - 1) as RectTransform;
							float nextVertivalNormalizedPosition = 1 - (-nextRectTransform.offsetMax.y) / maxHeight;
							// Blends toward the child at index - 1; a padding of 1 lands exactly
							// on that child's position.
							verticalTarget += (nextVertivalNormalizedPosition - verticalTarget) * verticalPadding;
						}
					}
				}
			}

			// With an invalid index or no content, both targets stay 0, so the view scrolls to the
			// left and bottom.
			_scrollRect.horizontalNormalizedPosition = Mathf.Clamp(horizontalTarget, 0f, 1f);
			_scrollRect.verticalNormalizedPosition = Mathf.Clamp(verticalTarget, 0f, 1f);
		}
	}
}
