/*
 * Raises C# events from Unity's renderer visibility callbacks; Unity only calls these on objects
 * that have a Renderer.
 */
using UnityEngine;

namespace Belsavel.CellBoard
{
	public class CellItemVisibilityChecker : MonoBehaviour
	{
		public delegate void ItemBecameInvisibleDelegate();

		public delegate void ItemBecameVisibleDelegate();

		public event ItemBecameInvisibleDelegate ItemBecameInvisible = () => { };

		public event ItemBecameVisibleDelegate ItemBecameVisible = () => { };

		private void OnBecameInvisible()
		{
			ItemBecameInvisible();
		}

		private void OnBecameVisible()
		{
			ItemBecameVisible();
		}
	}
}
