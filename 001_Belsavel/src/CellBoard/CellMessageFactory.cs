using System;
using Belsavel.Core;
using UnityEngine;

namespace Belsavel.CellBoard
{
	// Manages CellMessage instantiation, and use of variant classes
	public class CellMessageFactory
	{
		// Locations that deserialize messages call MakeCellMessage, which by default
		// instantiates the standard CellMessage. A game may call SetCellMessageType at
		// initialization to prefer a derived class; any subsequent call to MakeCellMessage
		// then gets that class instead.
		private static Type _cellMessageType;

		public CellMessageFactory ()
		{
		}

		/// <summary>
		/// The chosen type must implement ICellMessage and have a public parameterless constructor,
		/// or creation or the cast fails.
		/// </summary>
		public static ICellMessage MakeCellMessage (int flags)
		{
			Type t = typeof(CellMessage);
			if (_cellMessageType != null)
				t = _cellMessageType;

			var cellMessage = (ICellMessage)Activator.CreateInstance(t);
			cellMessage.BaseCell.flags = flags;
			return cellMessage;
		}

		/**
		 * Set the class to return from MakeCellMessage
		 */
		public static void SetCellMessageType (Type cellMessageType)
		{
			// A null type sets creation back to the standard CellMessage.
			_cellMessageType = cellMessageType;
		}
	}
}
