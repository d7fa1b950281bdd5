/*
 * Draws one border piece by pointing its quad's UVs at one cell of a 4 by 4 texture atlas. The
 * cell is chosen by the 0 to 15 corner mask that AppBorderController sums, stored here as a
 * BorderDirection. The UVs are rewritten only when that value changes.
 */
using System.Collections.Generic;
using Belsavel.Core;
using UnityEngine;


namespace Belsavel.Game
{
	public class BorderTile : MonoBehaviour
	{
		Mesh _quadmesh;
		Mesh QuadMesh
		{
			get
			{
				if (_quadmesh == null)
				{
					// MeshFilter.mesh gives this renderer its own mesh instance, so UV edits here
					// do not change other tiles that share the asset.
					_quadmesh = GetComponent<MeshFilter>().mesh;
				}
				return _quadmesh;
			}
		}

		/// <summary>
		/// Each rect is a quarter of the atlas, given as (x, y, width, height) in UV units; None
		/// and Fill share the same cell.
		/// </summary>
		public static Dictionary<int,Rect> uvMap = new Dictionary<int, Rect> ()
		{
			{(int)BorderDirection.None, 		new Rect(0.25f,0.5f,0.25f,0.25f)},
			{(int)BorderDirection.UpRight,		new Rect(0.0f,0.75f,0.25f,0.25f)},
			{(int)BorderDirection.RightDown, 	new Rect(0.5f,0.75f,0.25f,0.25f)},
			{(int)BorderDirection.Right, 		new Rect(0.25f,0.75f,0.25f,0.25f)},
			{(int)BorderDirection.DownLeft, 	new Rect(0.5f,0.25f,0.25f,0.25f)},
			{(int)BorderDirection.DownRightUpLeft, new Rect(0.75f,0.5f,0.25f,0.25f)},
			{(int)BorderDirection.Down,		 	new Rect(0.5f,0.5f,0.25f,0.25f)},
			{(int)BorderDirection.DownRight,	new Rect(0.5f,0.0f,0.25f,0.25f)},
			{(int)BorderDirection.LeftUp, 		new Rect(0.0f,0.25f,0.25f,0.25f)},
			{(int)BorderDirection.Up,			new Rect(0.0f,0.5f,0.25f,0.25f)},
			{(int)BorderDirection.RightUpLeftDown, new Rect(0.75f,0.75f,0.25f,0.25f)},
			{(int)BorderDirection.RightUp,		new Rect(0.75f,0.0f,0.25f,0.25f)},
			{(int)BorderDirection.Left,			new Rect(0.25f,0.25f,0.25f,0.25f)},
			{(int)BorderDirection.UpLeft,		new Rect(0.25f,0.0f,0.25f,0.25f)},
			{(int)BorderDirection.LeftDown,		new Rect(0.0f,0.0f,0.25f,0.25f)},
			{(int)BorderDirection.Fill, 		new Rect(0.25f,0.5f,0.25f,0.25f)}
		};

		public int X { get; set; }
		public int Y { get; set; }

		/// <summary>
		/// Starts at Null, which no mask from 0 to 15 equals, so the first call with such a mask
		/// rewrites the UVs.
		/// </summary>
		BorderTile.BorderDirection _direction = BorderTile.BorderDirection.Null;
		public BorderTile.BorderDirection Direction { get { return _direction; } }

		public void UpdateUVsForDirection(BorderTile.BorderDirection direction)
		{
			if (_direction != direction)
			{
				_direction = direction;
			}
			else return;
			
			// A value missing from the map, such as Null, is recorded but leaves the old UVs in
			// place.
			if (!uvMap.ContainsKey((int)direction))
			{
				return;
			}

			Rect uv = uvMap[(int)direction];
			QuadMesh.uv = new Vector2[] {
				// left bottom - assuming the mesh has vertices in clockwise order
				new Vector2(uv.x, uv.y),
				// right top
				new Vector2(uv.x + uv.width, uv.y + uv.height),
				// right bottom
				new Vector2(uv.x + uv.width, uv.y),
				// left top
				new Vector2(uv.x, uv.y + uv.height),
			};
		}

		[System.FlagsAttribute]
		public enum BorderCorner : int
		{
			None = 0,
			TopLeft = 1,
			TopRight = 2,
			BottomRight = 4,
			BottomLeft = 8
		}

		public enum BorderDirection : int
		{
			Null = -1,
			None = 0,				
			UpRight = 1,  			
			RightDown = 2,
			Right = 3,
			DownLeft = 4,
			DownRightUpLeft = 5,
			Down = 6,
			DownRight = 7,
			LeftUp = 8,
			Up = 9,
			RightUpLeftDown = 10,
			RightUp = 11,
			Left = 12,
			UpLeft = 13,
			LeftDown = 14,
			Fill = 15
		}
		
	}
}
