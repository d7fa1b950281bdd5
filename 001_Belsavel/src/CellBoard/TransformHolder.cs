using UnityEngine;

namespace Belsavel.CellBoard
{
	/// <summary>
	/// Points at a transform inside an item's art, such as the anchor that call-to-action icons
	/// and highlights attach to.
	/// </summary>
	public class TransformHolder : MonoBehaviour
	{
		public Transform transformRef;
	}
}
