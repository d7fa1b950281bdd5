/*
 * Holds the puzzle grid of tile slots and answers queries about positions, neighbours, rows,
 * columns, diagonals and move validity. Initialize must run first to supply the factories, the
 * validators and the shared world offset. After that, the Slots property builds the Width by
 * Height grid lazily through SlotFactory on first use. Only rows from topVisibleRow up to
 * topVisibleRow plus MaxBoardHeight are interactable, and the enumerators, neighbour lists and
 * most queries are limited to that window. The two enumerator classes walk a 2D slot array column
 * by column, and the second one skips slots without a tile.
 */
using Belsavel.Levels;
using Belsavel.Core.Protobuf;
using System.Collections;
using UnityEngine;

namespace Belsavel.Puzzle
{
  public abstract class PuzzleBoard : MonoBehaviour, IPuzzleBoard
  {
    [SerializeField] private int _width;
    [SerializeField] private int _height;
    [SerializeField] private int _maxBoardHeight;

    /// <summary>
    /// This field is static, so every board shares one offset. The static
    /// WorldPositionFromGamePosition overload reads it as well, and the most recent Initialize call
    /// sets its value.
    /// </summary>
    protected static Vector2 _worldOffset;

    /// <summary>
    /// A buffer of MaxBoardHeight rows that is refilled from the window each time an enumerator is
    /// requested.
    /// </summary>
    private ITileSlot[,] _visibleTileSlots;

    /// <summary>
    /// The first row of the interactable window; moving it changes what the enumerators, neighbour
    /// links and row checks see.
    /// </summary>
    public int topVisibleRow = 0;
    protected ITileSlot[,] _slots;
    public abstract void SetupForLevel( ILevelDataMessage levelData );

    public int Width
    {
      get { return _width; }
      set { _width = value; }
    }

    public int Height
    {
      get { return _height; }
      set { _height = value; }
    }

    public int MaxBoardHeight
    {
      get { return _maxBoardHeight; }
      set { _maxBoardHeight = value; }
    }

    public IBoardInitializer BoardInitializer { get; set; }
    public ITilePicker TilePicker { get; set; }
    public IMatchFinder MatchFinder { get; set; }
    public ITileSlotFactory SlotFactory { get; set; }
    public ITileFactory TileFactory { get; set; }
    private IMoveValidator MoveValidator { get; set; }
    /// <summary>
    /// The exclusive upper bound of the window. With topVisibleRow 2 and MaxBoardHeight 8, rows 2
    /// through 9 are interactable.
    /// </summary>
    public int FirstNonInteractableRow { get { return topVisibleRow + MaxBoardHeight; } }

    protected ITileSlot[,] Slots
    {
      get
      {
        // The grid is rebuilt only when it is missing or when its second dimension differs from
        // Height.
        if ( _slots == null || _slots.GetLength( 1 ) != Height )
        {
          _slots = new ITileSlot[Width, Height];

          for ( int i = 0; i < Width; i++ )
          {
            for ( int j = 0; j < Height; j++ )
            {

              // Each slot receives its world position and its grid coordinates, so SlotFactory
              // must already be set by Initialize.
              _slots[i, j] = SlotFactory.MakeTileSlot( WorldPositionFromGamePosition( i, j ), i, j );
            }
          }

          // Neighbour links need the whole grid, so they are set only after every slot exists.
          UpdateSlotNeighbors();
        }

        return _slots;
      }
    }

    public bool SlotsInitialized { get { return _slots != null; } }

    private void Awake()
    {
      // A MaxBoardHeight of zero from serialized data means the whole board height is visible.
      if ( MaxBoardHeight == 0 )
        MaxBoardHeight = Height; // default

      // The buffer is sized once here from Width and MaxBoardHeight.
      _visibleTileSlots = new ITileSlot[Width, MaxBoardHeight];
    }

    /// <summary>
    /// A pre-Awake initialization step that is called in the PuzzleGame MonoBehaviour.
    /// </summary>
    /// <param name="boardInitializer_"></param>
    /// <param name="tilePicker_"></param>
    /// <param name="slotFactory_"></param>
    /// <param name="tileFactory_"></param>
    /// <param name="worldOffset_"></param>
    public void Initialize( IBoardInitializer boardInitializer_, ITilePicker tilePicker_, IMatchFinder matchFinder_, IMoveValidator moveValidator_, ITileSlotFactory slotFactory_, ITileFactory tileFactory_, Vector2 worldOffset_ )
    {
      BoardInitializer = boardInitializer_;
      TilePicker = tilePicker_;
      MatchFinder = matchFinder_;
      MoveValidator = moveValidator_;
      SlotFactory = slotFactory_;
      TileFactory = tileFactory_;
      _worldOffset = worldOffset_;
    }

    public T SlotAtPosition<T>( float x, float y ) where T : ITileSlot
    {
      // Casting truncates toward zero, so for example -0.5 becomes 0 and passes the bounds check.
      return SlotAtPosition<T>( (int)x, (int)y );
    }

    public T SlotAtPosition<T>( int x, int y ) where T : ITileSlot
    {
      // Out-of-range coordinates and empty cells both return default(T), and the cast throws if
      // the stored slot is not a T.
      if ( x < 0 || x >= Width || y < 0 || y >= Height )
        return default(T);

      var slot = Slots[x, y];
      if ( slot == null )
        return default(T);

      return (T)slot;
    }

    public ITile AddTileAtSlot( int x, int y, ProtobufMessage message )
    {
      return AddTileAtSlot( SlotAtPosition<ITileSlot>( x, y ), message );
    }

    public ITile AddTileAtSlot( ITileSlot slot, ProtobufMessage message )
    {
      return TileFactory.MakeTileForSlot( message, slot );
    }

    /// <summary>
    /// TileFactory does the creation and also receives this board.
    /// </summary>
    public ITile AddFallingTile( ITileSlot slot, Vector3 position, ProtobufMessage message )
    {
      return TileFactory.MakeFallingTileForSlot( message, slot, position, this );
    }

    public Vector3 WorldPositionFromGamePosition( int x, int y )
    {
      return WorldPositionFromGamePosition( x, y, Height, MaxBoardHeight );
    }

    /// <summary>
    /// Game row 0 is drawn highest. With maxBoardHeight 8 and zero offset, (3, 0) maps to (3, 8, 0)
    /// and (3, 8) maps to (3, 0, 0).
    /// </summary>
    public static Vector3 WorldPositionFromGamePosition( int x, int y, int height, int maxBoardHeight )
    {
      // min board y is closest to floor, so we invert y
      return new Vector3
      (
        x                    + _worldOffset.x,
        maxBoardHeight - y   + _worldOffset.y,
        0
      );
    }

    private void SetupVisibleSlots()
    {
      for ( int x = 0; x < Width; x++ )
      {
        // Shifts the window rows so that row topVisibleRow lands at buffer index 0. This requires
        // FirstNonInteractableRow to be no greater than Height.
        for ( int y = topVisibleRow; y < FirstNonInteractableRow; y++ )
        {
          _visibleTileSlots[x, y - topVisibleRow] = Slots[x, y];
        }
      }
    }

    public SlotEnumerator<T> SlotEnumerator<T>() where T : ITileSlot
    {
      // The shared buffer is refilled on every call, so enumerators handed out earlier also see
      // the refreshed contents.
      SetupVisibleSlots();
      return new SlotEnumerator<T>( _visibleTileSlots );
    }

    public SlotWithTileEnumerator<T> SlotWithTileEnumerator<T>() where T : ITileSlot
    {
      SetupVisibleSlots();
      return new SlotWithTileEnumerator<T>( _visibleTileSlots );
    }

    public bool RowIsInteractable( int row )
    {
      // Rows below topVisibleRow, and rows at or past FirstNonInteractableRow, fall outside the
      // window.
      return ( row >= topVisibleRow && row < FirstNonInteractableRow );
    }

    public System.Collections.Generic.List<ITileSlot> SlotsInRow( int row )
    {
      var list = new System.Collections.Generic.List<ITileSlot>();

      if ( !RowIsInteractable( row ) )
        return list;

      for ( int x = 0; x < Width; x++ )
      {
        var slot = SlotAtPosition<ITileSlot>( x, row );
        // Stops at the first missing slot instead of skipping it, so a gap cuts the row short.
        if ( slot == null )
          break;
        list.Add( slot );
      }

      return list;
    }

    public System.Collections.Generic.List<ITileSlot> SlotsInDiagonals( int row, int column )
    {
      var list = new System.Collections.Generic.List<ITileSlot>();

      for ( int x = 0; x < Width; x++ )
      {
        for ( int y = topVisibleRow; y < FirstNonInteractableRow; y++ )
        {
          // Matches both diagonals through the given point, comparing x with row and y with
          // column. For row 2 and column 3, slot (0, 1) matches because 3-1 equals 2-0, and slot
          // (4, 1) matches because 3-1 equals 4-2. The centre slot (2, 3) is included.
          if ( ( column - y == row - x ) || ( column - y == x - row ) )
          {
            var slot = SlotAtPosition<ITileSlot>( x, y );
            // Unlike the row and column queries, a missing slot here is skipped and the search
            // goes on.
            if ( slot == null )
              continue;
            list.Add( slot );
          }
        }
      }
      return list;
    }

    public System.Collections.Generic.List<ITileSlot> SlotsInColumn( int column )
    {
      var list = new System.Collections.Generic.List<ITileSlot>();

      var x = column;
      // Returns only the window part of the column and stops at the first missing slot, so an
      // out-of-range column gives an empty list.
      for ( int y = topVisibleRow; y < FirstNonInteractableRow; y++ )
      {
        var slot = SlotAtPosition<ITileSlot>( x, y );
        if ( slot == null )
          break;
        list.Add( slot );
      }
      return list;
    }

    public bool IsValidMove( params ITileSlot[] slots )
    {
      for ( int i = 0; i < slots.Length; i++ )
      {
        // Null entries are skipped in this check but are still passed to MoveValidator.
        if ( slots[i] == null )
          continue;

        // Any slot outside the window rejects the move before MoveValidator is consulted.
        if ( !RowIsInteractable( slots[i].Y ) )
          return false;
      }

      return MoveValidator.IsValidMove( this, slots );
    }

    public void Clear()
    {
      // Before Initialize there is nothing to clear. Otherwise the factory is cleared and the grid
      // is dropped, so the next Slots access builds a fresh one.
      if ( SlotFactory == null )
        return;

      SlotFactory.Clear();
      _slots = null;
    }

    public void Reset()
    {
      // Moves the window back to the top and rebuilds the neighbour links to match.
      topVisibleRow = 0;
      UpdateSlotNeighbors();
    }


    public void UpdateSlotNeighbors()
    {
      // Does nothing before the grid exists; Slots calls this method itself once it has built the
      // grid.
      if ( !SlotsInitialized )
        return;

      for ( int i = 0; i < Width; i++ )
      {
        for ( int j = 0; j < Height; j++ )
        {
          // The lists are cleared first so that repeated calls, such as after the window moves, do
          // not add duplicate links.
          _slots[i, j].Neighbors.Clear();
          // Offsets for the four orthogonal directions in grid coordinates, so diagonal cells are
          // never neighbours.
          int[] xIterator = new int[] { -1,  1,  0,  0 };
          int[] yIterator = new int[] {  0,  0, -1,  1 };

          for ( int k = 0; k < xIterator.Length; k++ )
          {
            int x = _slots[i, j].X + xIterator[k];
            int y = _slots[i, j].Y + yIterator[k];

            // Neighbours outside the window are left out, so a slot on topVisibleRow gets no link
            // to the row before it. A slot just outside the window can still link to a slot inside
            // it.
            if ( x < 0 || y < topVisibleRow || x >= Width || y >= FirstNonInteractableRow )
              continue;

            _slots[i, j].Neighbors.Add( _slots[x, y] );
          }
        }
      }
    }
  }

  /// <summary>
  /// This enumerator should only enumerate over the tiles in the game board's
  /// visibile range. Only iterates over the top rows of the board detemined
  /// by MaxBoardHeight.
  /// </summary>
  public class SlotEnumerator<T> : IEnumerator where T : ITileSlot
  {
    ITileSlot[,] _slots;
    int _xPosition;
    int _width;
    int _height;
    int _yPosition = -1;

    /// <summary>
    /// Keeps a reference to the given array rather than a copy and reads its dimensions once.
    /// </summary>
    public SlotEnumerator( ITileSlot[,] slots )
    {
      _slots = slots;
      _width = slots.GetLength( 0 );
      _height = slots.GetLength( 1 );
      // Reset puts the cursor just before the first cell, at x 0 and y -1.
      Reset();
    }

    object IEnumerator.Current { get { return Current; } }

    /// <summary>
    /// Walks down each column before moving right. In a 2 by 2 array the order is (0,0), (0,1),
    /// (1,0), (1,1); after that x equals the width and the method returns false.
    /// </summary>
    public bool MoveNext()
    {
      _yPosition++;
      if ( _yPosition == _height )
      {
        _yPosition = 0;
        _xPosition++;
      }
      return ( _xPosition < _width && _yPosition < _height );
    }

    public void Reset()
    {
      _xPosition = 0;
      _yPosition = -1;
    }

    /// <summary>
    /// Current is valid only after MoveNext returns true, because before that y is -1.
    /// </summary>
    public T Current { get { return (T)_slots[_xPosition, _yPosition]; } }
  }


  /// <summary>
  /// Works like SlotEnumerator, but MoveNext stops only on slots whose HasTile is true, and foreach
  /// can use the object directly.
  /// </summary>
  public class SlotWithTileEnumerator<T> : IEnumerator where T : ITileSlot
  {
    ITileSlot[,] _slots;
    int _xPosition;
    int _width;
    int _height;
    int _yPosition = -1;

    public SlotWithTileEnumerator( ITileSlot[,] slots )
    {
      _slots = slots;
      _width = slots.GetLength( 0 );
      _height = slots.GetLength( 1 );
      Reset();
    }

    object IEnumerator.Current { get { return Current; } }

    public bool MoveNext()
    {
      GoToNextIndex();
      // CanMoveNext is tested first, so Current is not read once the cursor has run past the end.
      while ( CanMoveNext() && !Current.HasTile() )
      {
        GoToNextIndex();
      }
      return CanMoveNext();
    }


    /// <summary>
    /// Takes the same column-by-column step as SlotEnumerator.MoveNext.
    /// </summary>
    private void GoToNextIndex()
    {
      _yPosition++;
      if ( _yPosition == _height )
      {
        _yPosition = 0;
        _xPosition++;
      }
    }

    private bool CanMoveNext()
    {
      return ( _xPosition < _width && _yPosition < _height );
    }

    public void Reset()
    {
      _xPosition = 0;
      _yPosition = -1;
    }

    public T Current { get { return (T)_slots[_xPosition, _yPosition]; } }

    /// <summary>
    /// Returns itself without resetting, so a second foreach continues from the current position
    /// and yields nothing once the walk is exhausted.
    /// </summary>
    public SlotWithTileEnumerator<T> GetEnumerator()
    {
      return this;
    }
  }
}
