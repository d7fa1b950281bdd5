/*
 * Extension methods over board and cell messages: positions and rotations go through
 * CellBoardExtensions' server/client conversions, and cell state is kept as bits of each cell's
 * flags. A board holds its cells in a list plus the id-keyed _cellIdToCellDict, which is rebuilt
 * from the list whenever it is found empty. AddCell and RemoveCell update both, so list edits made
 * elsewhere need ReconstructCellDictionary.
 */
using System.Collections.Generic;
using Belsavel.Core;
using UnityEngine;

namespace Belsavel.CellBoard
{
	public static class BoardMessageExtensions
	{
		public static Vector3 GetPosition(this BoardMessage boardMessage)
		{
			return CellBoardExtensions.ServerToClientVector(boardMessage.x,0, boardMessage.z);
		}

		/// <summary>
		/// The client rectangle of a server rectangle given by its corner and size.
		/// </summary>
		public static IntRect ServerToClientIntRect(int serverX, int serverZ, int serverWidth, int serverHeight)
		{
			// Corner and size are converted separately and each component is rounded to the
			// nearest integer, so the width and height come from converting the server size as if
			// it were a position.
			Vector3 corner = CellBoardExtensions.ServerToClientVector(serverX, 0, serverZ);
			Vector3 size = CellBoardExtensions.ServerToClientVector(serverWidth, 0, serverHeight);
			return new IntRect(Mathf.RoundToInt(corner.x), Mathf.RoundToInt(corner.z), Mathf.RoundToInt(size.x), Mathf.RoundToInt(size.z));
		}

		public static Dictionary<ulong,ICellMessage> GetCellsAsDictionary (this BoardMessage boardMessage)
		{
			// An empty cache is taken as not yet built, so a board with no cells rebuilds on every
			// call; that rebuild is only a Clear plus an empty loop.
			if(boardMessage._cellIdToCellDict.IsEmpty()) {
				ReconstructCellDictionary(boardMessage);
			}
			return boardMessage._cellIdToCellDict;
		}
		
		public static void ReconstructCellDictionary (this BoardMessage boardMessage)
		{
			boardMessage._cellIdToCellDict.Clear();
			
			if(boardMessage.cells == null) {
				return;
			}
			
			// Every list entry is cast to ICellMessage, so an entry of another type throws here;
			// when two cells share an id, the later one in the list wins.
			for(var i = 0; i < boardMessage.cells.Count; i++) {
				var cell = (ICellMessage)boardMessage.cells[i];
				boardMessage._cellIdToCellDict[cell.BaseCell.cellId] = cell;
			}
		}
		
		public static ICellMessage GetCellById (this BoardMessage boardMessage, ulong cellId)
		{
			return boardMessage.GetCellsAsDictionary().GetValueOrDefault(cellId);
		}
		
		public static void AddCell(this BoardMessage boardMessage, ICellMessage cellMessage)
		{
			if(cellMessage != null) {
				boardMessage.cells.Add(cellMessage);
				// The cell goes into the list first: if the cache was empty it is rebuilt from the
				// list, which already holds the new cell, and the indexer then overwrites the same
				// key.
				boardMessage.GetCellsAsDictionary()[cellMessage.BaseCell.cellId] = cellMessage;
			}
		}
		
		public static void RemoveCell (this BoardMessage boardMessage, ulong cellId)
		{			
			var cell = boardMessage.GetCellById(cellId);
			if(cell != null) {
				// List.Remove drops only the first entry equal to the found cell.
				boardMessage.cells.Remove(cell);
				boardMessage._cellIdToCellDict.Remove(cellId);
			}
		}
	}

	public static class CellMessageExtensions
	{
		public static Vector3 GetPosition(this CellMessage message)
		{
			return CellBoardExtensions.ServerToClientVector(message.x,0, message.z);
		}

		public static void SetPosition(this CellMessage message, Vector3 position)
		{
			var serverPosition = CellBoardExtensions.ClientToServerVector(position);
			// Each axis is rounded to the nearest whole number, so a server x of 3.4 is stored as
			// 3.
			message.x = Mathf.RoundToInt(serverPosition.x);
			message.z = Mathf.RoundToInt(serverPosition.z);
		}

		public static Quaternion GetRotation(this CellMessage message)
		{
			return CellBoardExtensions.ServerToClientRotation(message.rotation);
		}

		public static void SetRotation(this CellMessage message, Quaternion rotation)
		{
			message.rotation = CellBoardExtensions.ClientToServerRotation(rotation);
		}

		public static bool IsFertilized (this CellMessage message)
		{
			return message.flags.GetBitValueForFlag((int)CellMessageFlags.Fertilized);
		}

		public static void SetIsFertilized (this CellMessage message, bool isFertilized)
		{
			message.flags = message.flags.SetBitValueForFlag((int)CellMessageFlags.Fertilized, isFertilized);
		}

		public static bool IsWatered (this CellMessage message)
		{
			return message.flags.GetBitValueForFlag((int)CellMessageFlags.Watered);
		}

		public static bool IsConstructable (this CellMessage message)
		{
			return message.flags.GetBitValueForFlag((int)CellMessageFlags.JustConstructed);
		}
		
		public static void SetIsConstructable (this CellMessage message, bool isConstructable)
		{
			message.flags = message.flags.SetBitValueForFlag((int)CellMessageFlags.JustConstructed, isConstructable);
		}
		
		public static bool IsInPreparation (this CellMessage message)
		{
			return message.flags.GetBitValueForFlag((int)CellMessageFlags.Prepping);
		}

		public static bool IsBoardAsset (this CellMessage message)
		{
			return message.flags.GetBitValueForFlag((int)CellMessageFlags.IsBoardAssetCell);
		}

		public static bool IsLocked (this CellMessage message)
		{
			return message.flags.GetBitValueForFlag((int)CellMessageFlags.IsLocked);
		}
		
		public static bool IsReady (this CellMessage message)
		{
			// Ready means the start time has been reached and the JustConstructed flag is clear.
			return !message.IsBeingBuilt() && !message.IsUnderConstruction();
		}

		public static bool IsBeingBuilt (this CellMessage message)
		{
			return message.BuildingTimeLeft() > 0;
		}

		public static long BuildingTimeLeft (this CellMessage message)
		{
			// Positive while startTime is still ahead: with startTime 1000 and Now 940 this
			// returns 60 and IsBeingBuilt is true; at Now 1000 it is 0 and building is over.
			return message.startTime - TimeUtils.Now;
		}

		public static bool IsUnderConstruction (this CellMessage message)
		{
			return message.IsConstructable();
		}
	}
}
