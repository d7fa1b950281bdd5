/*
 * Attribute that attaches a single fixed true/false flag, set in its constructor, to any kind of
 * code element.
 */
using System;
using UnityEngine;

namespace Belsavel.CellBoard
{
	[AttributeUsageAttribute( AttributeTargets.All )]
	public class ShouldAttachWhileBuildingAttribute : Attribute
	{
		private bool _shouldAttachWhileBuilding;

		public ShouldAttachWhileBuildingAttribute( bool value )
		{
			_shouldAttachWhileBuilding = value;
		}

		public bool ShouldAttachWhileBuilding
		{
			get { return _shouldAttachWhileBuilding; }
		}
	}
}
