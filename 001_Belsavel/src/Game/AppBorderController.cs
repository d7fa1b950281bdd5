/*
 * Builds the grid of border tiles drawn around a level's playable slots and sets their shapes. The
 * grid has one more point than the board in each direction, and each point gets a 4-bit mask from
 * the Normal or Gopher slots that touch it; cast to BorderTile.BorderDirection, that mask picks
 * the tile's texture. SetupForLevel must run first, since it sets Width, Height and the world
 * offset; RecalculateBorderForRow then re-masks rows from the live board. On disable the tiles are
 * either destroyed or handed to the object pool.
 */
using Belsavel.Puzzle;
using Belsavel.Levels;
using Belsavel.Core;
using Belsavel.Core.Protobuf;
using UnityEngine;

namespace Belsavel.Game
{
    public class AppBorderController : MonoBehaviour
    {
        /// <summary>
        /// Holds the board's MaxBoardHeight; WorldPositionFromGamePosition subtracts each row from
        /// it, so larger rows sit lower on screen.
        /// </summary>
        int _maxHeight;

        [SerializeField]
        int _width;
        public int Width { get { return _width; } set { _width = value; } }

        [SerializeField]
        int _height;
        public int Height { get { return _height; } set { _height = value; } }

        BorderTile[,] _borderTiles;
        Vector3 _worldOffset;

        Transform _borderTileParent;
        Transform BorderTileParent
        {
            get
            {
                if (_borderTileParent == null)
                {
            _borderTileParent = GameObject.Find("Border").transform;
                }
                return _borderTileParent;
            }
        }

        static Transform _borderTilePrefab;
        /// <summary>
        /// This name is both the Resources path and the key under which tiles are fetched from and
        /// returned to the object pool.
        /// </summary>
        static string _PREFAB_NAME = "Prefabs/TileBorder";
        static Transform BorderTilePrefab
        {
            get
            {
                if (_borderTilePrefab == null)
                {
                    _borderTilePrefab = Resources.Load<Transform>(_PREFAB_NAME);
                }
                return _borderTilePrefab;
            }
        }

        BorderTile[,] BorderTiles
        {
            get
            {
                // Rebuilt when missing or when its size is not (Height + 1) by (Width + 1), so
                // changing Width or Height makes the next access create a fresh grid, indexed
                // [row, column].
                if (_borderTiles == null || _borderTiles.GetLength(0) != Height + 1 || _borderTiles.GetLength(1) != Width + 1)
                {
                    _borderTiles = new BorderTile[Height + 1, Width + 1];
                    for (int row = 0; row <= Height; row++)
                    {
                        for (int col = 0; col <= Width; col++)
                        {
							_borderTiles [row, col] = MakeBorderTile (col, row);
                        }
                    }
                }
                return _borderTiles;
            }
        }

        public void SetupForLevel(ILevelDataMessage levelData, IPuzzleBoard board)
        {
            AppLevelDataMessage levelDataMessage = (AppLevelDataMessage)levelData;
            // Both axes are centred on MaxBoardHeight, and y is lowered one more unit. Example:
            // MaxBoardHeight 9 and a zero board_offset give (-4.5, -5.5, 0), so grid point column
            // 0, row 0 lands at (-4.5, 3.5).
            _worldOffset = new Vector3(-(board.MaxBoardHeight / 2.0f) + AppBoardController.board_offset.x, -(board.MaxBoardHeight / 2.0f) - 1 + AppBoardController.board_offset.y, 0.0f);

            Width = board.Width;
            Height = board.Height;
            _maxHeight = board.MaxBoardHeight;

            int[,] tileTypeCount = new int[Height + 1, Width + 1];
            foreach (var levelSlot in levelDataMessage.appLevel.slots)
            {
                int x = levelSlot.tileSlot.x;
                int y = levelSlot.tileSlot.y;
                TileSlot.Type slotType = levelSlot.GetSlotType();
                if (slotType == TileSlot.Type.Normal || slotType == TileSlot.Type.Gopher)
                {
                    // Each playable slot adds bit 1 to its own grid point, 2 to the point on its
                    // right, 4 to the point below-right and 8 to the point below. A point shared
                    // by four playable slots sums to 15 (Fill), while the top-left point of a lone
                    // slot gets only 1.
                    tileTypeCount[y, x] += 1;
                    tileTypeCount[y, x + 1] += 2;
                    tileTypeCount[y + 1, x + 1] += 4;
                    tileTypeCount[y + 1, x] += 8;
                }
            }

            string material = "border_tile_material_0";
            int maxX = tileTypeCount.GetUpperBound(1);
            int maxY = tileTypeCount.GetUpperBound(0);
            
            for (int x = 0; x <= maxX; x++)
            {
                for (int y = 0; y <= maxY; y++)
                {
                    // The loops pass (row, column); SetupBorderTile calls its parameters x then y
                    // but uses the first as the row index.
                    SetupBorderTile(y, x, material, (BorderTile.BorderDirection) tileTypeCount[y, x]);
                }
            }
        }

        public void RecalculateBorderForRow(int topVisibleRow, IPuzzleBoard board)
        {
            // Slots above topVisibleRow are not counted, so grid row topVisibleRow gets only bits
            // 1 and 2 from the top visible slot row and shows as an upper edge.
            int[,] tileTypeCount = new int[Height + 1, Width + 1];
            for (int x = 0; x < Width; x++)
            {
                for (int y = topVisibleRow; y < Height; y++)
                {
                    TileSlot.Type slotType = board.SlotAtPosition<TileSlot>(x, y).SlotType;
                    if (slotType == TileSlot.Type.Normal || slotType == TileSlot.Type.Gopher)
                    {
                        tileTypeCount[y, x] += 1;
                        tileTypeCount[y, x + 1] += 2;
                        tileTypeCount[y + 1, x + 1] += 4;
                        tileTypeCount[y + 1, x] += 8;
                    }
                }
            }
            
            int maxX = tileTypeCount.GetUpperBound(1);
            int maxY = tileTypeCount.GetUpperBound(0);
            
            for (int x = 0; x <= maxX; x++)
            {
                // Starting one row higher resets grid row topVisibleRow - 1, which no counted slot
                // touches, to mask 0 (None).
                for (int y = topVisibleRow - 1; y <= maxY; y++)
                {
                    BorderTiles[y, x].UpdateUVsForDirection((BorderTile.BorderDirection)tileTypeCount[y, x]);
                }
            }
        }

        BorderTile MakeBorderTile(int x, int y)
        {
			// Asks the object pool for a tile under the border object; when it gives null, the
			// prefab is instantiated and parented without keeping its world position.
			GameObject cachedObject = ObjectPool.Instance.InstantiateOnObject ( BorderTileParent.gameObject, _PREFAB_NAME );


			Transform borderTileTransform = null;

			if (cachedObject == null) {
				borderTileTransform = Instantiate (BorderTilePrefab, Vector3.zero, Quaternion.identity);
				borderTileTransform.SetParent (BorderTileParent,	false);
			} else {
				borderTileTransform = cachedObject.transform;
			}
				
			BorderTile borderTile = borderTileTransform.gameObject.GetComponent<BorderTile>();
            borderTile.X = x;
            borderTile.Y = y;
            borderTileTransform.gameObject.name = "BorderTile (" + x + "," + y + ")";
            
            return borderTile;
        }


        void SetupBorderTile(int x, int y, string materialName, BorderTile.BorderDirection direction)
        {
            BorderTiles[x, y].transform.position = WorldPositionFromGamePosition(y, x);
            BorderTiles[x, y].UpdateUVsForDirection(direction);
        }

        

     
        public Vector3 WorldPositionFromGamePosition(int x, int y)
        {
            return new Vector3(x + _worldOffset.x, _maxHeight - y + _worldOffset.y, 0.0f); // sets the z to zero
        }

        void DestroyBorderTile(int x, int y)
        {
            // Destroys only the BorderTile component; the GameObjects are destroyed by the child
            // loop in Clear.
            Destroy(BorderTiles[x, y]);
        }

        public void Clear()
        {
            if (_borderTiles != null)
            {
                for (int y = 0; y <= _borderTiles.GetUpperBound(1); y++)
                {
                    for (int x = 0; x <= _borderTiles.GetUpperBound(0); x++)
                    {
                        DestroyBorderTile(x, y);
                    }
                }
                _borderTiles = null;
            }
            if ( _borderTileParent != null )
            {
                //loop over the remaining tiles and delete them
                foreach ( Transform t in _borderTileParent )
                {
                    Destroy(t.gameObject);
                }
            }
        }

		/// <summary>
		/// Hands each tile to the pool under the prefab name and destroys any tile the pool
		/// refuses; tiles are skipped when there is no pool instance. Dropping the grid makes the
		/// next BorderTiles access fetch tiles again.
		/// </summary>
		void AddBorderTilesToPool()
		{
			if ( _borderTiles != null )
			{
				for ( int i = 0; i < BorderTiles.GetLength(0); i++ )
				{
					for ( int j = 0; j < BorderTiles.GetLength(1); j++ )
					{
						BorderTile borderTile = BorderTiles[i,j];

						if ( borderTile == null ) continue;
						if ( ObjectPool.Instance == null ) continue;

						if ( ObjectPool.Instance.AddObject ( borderTile.gameObject, _PREFAB_NAME, 81 ) == false  )
						{
							Destroy( BorderTiles[i,j].gameObject );
						}
					}
				}

				_borderTiles = null;
			}
		}

		//This is called when a level is being left or when the level if full destroyed (e.g. when you  finish the level)
		//when the board is being recreated (on hover) the clear function should not be called, only AddBorderTilesToPool
		void OnDisable()
		{
			// When memory is to be saved, the tiles are destroyed; otherwise they are pooled so
			// the next setup can reuse them.
			if ( ApplicationController.ShouldSaveMemory() )
			{
				this.Clear ();
			}
			else
			{
				this.AddBorderTilesToPool ();
			}
		}
    }
}
