/*
 * Calls a delegate when Unity reports a dimension change and the width or height differs from the
 * last rect seen. The remembered rect starts at zero, so the first call with a non-zero size
 * fires.
 */
using UnityEngine;


namespace Belsavel.UI
{
	public class RectTransformEventHandler : MonoBehaviour
	{
		public OnRectTransformDimensionsChangeDelegate onRectTransformDimensionsChangeDelegate;
		private Rect _previousRect = new Rect();


		public RectTransformEventHandler()
		{
		}


		public void OnRectTransformDimensionsChange()
		{
			Rect currentRect = ((RectTransform)transform).rect;
			if( _previousRect.width != currentRect.width ||
				_previousRect.height != currentRect.height )
			{
				if( onRectTransformDimensionsChangeDelegate != null )
				{
					onRectTransformDimensionsChangeDelegate();
				}
			}

			_previousRect = currentRect;
		}
	}
}
