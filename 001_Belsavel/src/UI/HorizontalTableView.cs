/*
 * Supplies TableViewBase with the horizontal axis: a cell's length is its width, each cell sits at
 * x = its start with y = 0, and the scroll position is the negated content x offset.
 */
using UnityEngine;

namespace Belsavel.UI
{
	/// <summary>
	/// A table whose cells run from left to right; ScrollX is 0 at the first cell.
	/// </summary>
	public class HorizontalTableView : TableViewBase
	{
		public float ScrollX
		{
			get { return ScrollPosition; }
			set { ScrollPosition = value; }
		}

		public float ScrollableWidth
		{
			get { return ScrollableLength; }
		}

		protected override float Length(Vector2 size)
		{
			return size.x;
		}

		protected override Vector2 CellPosition(float start)
		{
			return new Vector2(start, 0f);
		}

		protected override Vector2 ContentSize(float totalLength)
		{
			return new Vector2(totalLength, Content.sizeDelta.y);
		}

		protected override float ScrollPosition
		{
			// Content slides left as the table scrolls, so an anchoredPosition.x of -300 reads as
			// ScrollX 300; with no content it reads 0.
			get { return Content != null ? -Content.anchoredPosition.x : 0f; }
			set
			{
				if (Content != null)
				{
					Content.anchoredPosition = new Vector2(-value, Content.anchoredPosition.y);
				}
			}
		}
	}
}
