/*
 * Shows or hides a blaster tile's horizontal and vertical line objects to match its special type.
 */
using UnityEngine;
namespace Belsavel.Game
{
	public class TileBlasterLineHelper : MonoBehaviour
	{
		[SerializeField]
		private GameObject _horizontalLine;
		[SerializeField]
		private GameObject _verticalLine;
		/// <summary>
		/// CrossBlaster turns both lines on, RowBlaster only the horizontal one, ColumnBlaster only
		/// the vertical one, and any other type hides both.
		/// </summary>
		public void SetupForSpecialType(SpecialTileType specialTileType)
		{
			this._horizontalLine.SetActive(this.ShouldShowHorizontalLine(specialTileType));
			this._verticalLine.SetActive(this.ShouldShowVerticalLine(specialTileType));
		}
		private bool ShouldShowHorizontalLine(SpecialTileType specialTileType)
		{
			return specialTileType == SpecialTileType.RowBlaster || specialTileType == SpecialTileType.CrossBlaster;
		}
		private bool ShouldShowVerticalLine(SpecialTileType specialTileType)
		{
			return specialTileType == SpecialTileType.ColumnBlaster || specialTileType == SpecialTileType.CrossBlaster;
		}
	}
}
