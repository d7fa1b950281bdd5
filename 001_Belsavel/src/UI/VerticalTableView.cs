using UnityEngine;

namespace Belsavel.UI
{
	/// <summary>
	/// A table whose cells run from top to bottom; ScrollY is 0 at the first cell.
	/// </summary>
	public class VerticalTableView : TableViewBase
	{
		public float ScrollY
		{
			get { return ScrollPosition; }
			set { ScrollPosition = value; }
		}

		protected override float Length(Vector2 size)
		{
			return size.y;
		}

		protected override Vector2 CellPosition(float start)
		{
			return new Vector2(0f, -start);
		}

		protected override Vector2 ContentSize(float totalLength)
		{
			return new Vector2(Content.sizeDelta.x, totalLength);
		}

		protected override float ScrollPosition
		{
			get { return Content != null ? Content.anchoredPosition.y : 0f; }
			set
			{
				if (Content != null)
				{
					Content.anchoredPosition = new Vector2(Content.anchoredPosition.x, value);
				}
			}
		}
	}
}
