/*
 * Fills a move-wall-deco message in one call from the old and new grid points, item id and
 * orientations.
 */
using UnityEngine;
using Belsavel.CellBoard;
using Belsavel.Core;

namespace Belsavel.Core.ChangeEvents
{
	public static class MoveWallDecoChangeEventMessageExtensions
	{
		public static void Setup(
			this MoveWallDecoChangeEventMessage message,
			IntVector2 point, IntVector2 newPoint,
			int itemId, WallOrientation orientation, WallOrientation newOrientation)
		{
			// IntVector2 holds grid depth in y, so each point's y goes into the message's z field.
			message.x = point.x;
			message.z = point.y;
			message.newX = newPoint.x;
			message.newZ = newPoint.y;
			message.itemId = itemId;
			message.orientation = orientation;
			message.newOrientation = newOrientation;
		}
	}
}
