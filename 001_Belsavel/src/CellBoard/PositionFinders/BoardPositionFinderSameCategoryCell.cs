/*
 * Recommends a spot for a new item beside existing cells of the same category. Those cells are
 * sorted by distance to the board center, and the first free adjacent slot of the nearest cell
 * that has one is used. If none has a free neighbour, the nearest free position around the closest
 * cell is used; with no cells of that category at all, the nearest free position from the board
 * center is used. The two branches differ only in rotation: a rotatable cell takes the rotation of
 * the cell it is placed beside, while one that can't rotate keeps its own.
 */
using Belsavel.Core;
using System.Collections.Generic;
using UnityEngine;

namespace Belsavel.CellBoard.PositionFinders
{
    public class BoardPositionFinderSameCategoryCell : IBoardPositionFinder
    {
        #region IBoardPositionFinder implementation

        public TransformData? GetRecommendedPointForNewItem(Cell cell, BoardManager boardManager)
        {
            if(cell.CanRotateCell())
            {
                Cell[] cellsWithCategory = Cell.GetCellsWithCategory(cell.item.Category,0);
                if (cellsWithCategory.IsEmpty())
                {
                    // No rotation is passed here, unlike the matching case in the non-rotating
                    // branch.
                    return TransformData.MakeNullable(boardManager.GetNearestFreePositionFromPoint(boardManager.BoardCenter));
                }

                // Sort by closeness to the board center
                List<Cell> sortedCells = new List<Cell>(cellsWithCategory);
                sortedCells.Sort(Cell.CompareCellsByDistanceToBoardCenter);
                
                // Find the first cell with an open spot nearby
                foreach (Cell aCell in sortedCells)
                {
                    Vector3[] positions = boardManager.GetFreePositionsAdjacentToCell(aCell);
                    if (!positions.IsEmpty())
                    {
                        // The neighbour's rotation is copied so the new cell lines up with it.
                        return new TransformData(positions.GetFirst(), aCell.transform.rotation);
                    }
                }
            
                // Searches outward rings from the closest cell. The result is null if no free slot
                // turns up before the rings cover the board.
                Cell firstCell = sortedCells.GetFirst();
                Vector3? pos = boardManager.GetNearestFreePositionFromCell(firstCell);
                return TransformData.MakeNullable(pos, firstCell.transform.rotation);
            }
            else
            {
                Cell[] cellsWithCategory = Cell.GetCellsWithCategory(cell.item.Category,0);
                if (cellsWithCategory.IsEmpty())
                {
                    return TransformData.MakeNullable(boardManager.GetNearestFreePositionFromPoint(boardManager.BoardCenter), cell.transform.rotation);
                }
                
                // Sort by closeness to the board center
                List<Cell> sortedCells = new List<Cell>(cellsWithCategory);
                sortedCells.Sort(Cell.CompareCellsByDistanceToBoardCenter);
                
                // Find the first cell with an open spot nearby
                foreach (Cell aCell in sortedCells)
                {
                    Vector3[] positions = boardManager.GetFreePositionsAdjacentToCell(aCell);
                    if (!positions.IsEmpty())
                    {
                        // A cell that can't rotate keeps its own rotation wherever it is placed.
                        return new TransformData(positions.GetFirst(), cell.transform.rotation);
                    }
                }

                Cell firstCell = sortedCells.GetFirst();
                Vector3? firstOpenPosition = boardManager.GetNearestFreePositionFromCell(firstCell);
                return TransformData.MakeNullable(firstOpenPosition, cell.transform.rotation);
            }
        }

        #endregion
    }
}
