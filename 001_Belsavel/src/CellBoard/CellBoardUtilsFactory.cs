/*
 * Holds the app-wide ICellBoardUtils. On the first request it instantiates the class type picked
 * in the inspector, which is limited to ICellBoardUtils implementers. Otherwise it falls back to a
 * shared CellBoardUtils. Both instances are cached, so the chosen type is read only once.
 */
#region Usings

using System;

using Belsavel.Core;
using Belsavel.Items;

using UnityEngine;

using TypeReferences;

#endregion

namespace Belsavel.CellBoard
{
	/// <summary>
	/// Use this factory to access or replace CellBoardUtils classes that are used app-wide.
	/// </summary>
	public class CellBoardUtilsFactory : Singleton<CellBoardUtilsFactory>
	{	
		#region Utils Management

		[SerializeField, ClassExtends( typeof(ICellBoardUtils) )]
		private ClassTypeReference _cellBoardUtilsType;
		
		private ICellBoardUtils _cellBoardUtils;
		private ICellBoardUtils _defaultCellBoardUtils;

		public ICellBoardUtils GetCellBoardUtils()
		{
			if ( _cellBoardUtils == null )
			{
				if (_cellBoardUtilsType != null &&_cellBoardUtilsType.Type != null)
				{
					// Needs a public parameterless constructor; a result that doesn't cast to
					// ICellBoardUtils leaves the field null, and the fallback below is used.
					_cellBoardUtils = Activator.CreateInstance( _cellBoardUtilsType.Type ) as ICellBoardUtils;
				}
				
				if (_cellBoardUtils == null)
				{
					_cellBoardUtils = GetDefaultCellBoardUtils();
				}
			}
			
			return _cellBoardUtils;
		}
		
		public ICellBoardUtils GetDefaultCellBoardUtils()
		{
			if ( _defaultCellBoardUtils == null )
			{
				_defaultCellBoardUtils = new CellBoardUtils();
			}

			return _defaultCellBoardUtils;
		}
				
		#endregion
	}
}
