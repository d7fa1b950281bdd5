/*
 * Extension helpers for a GroundBlockMessage, which stores one ground tile id per whole
 * client-space unit of an expansion's area. Setup copies the expansion's server position and size
 * and can fill the tile list. The tile accessors then map an (x, z) tile to a flat list index, and
 * they treat an index past the list's end as absent.
 */
#region Usings

using System;

using UnityEngine;

using Belsavel.Core;

#endregion

namespace Belsavel.CellBoard
{
	public static class GroundBlockMessageExtensions
	{
		public static void Setup(
			this GroundBlockMessage message, 
			int expansionId,
			int defaultGroundTileId = 0 )
		{
			message.expansionId = expansionId;
			
			var expansions = GameContextModel<ExpansionDictionaryMessage, SharedExpansionList>.Instance;
			var expansionMessage = expansions.GetExpansionById( expansionId );

			// Expects expansionId to name a known expansion, since BaseExpansion is read from the
			// lookup result.
			message.x = expansionMessage.BaseExpansion.GetServerX();
			message.z = expansionMessage.BaseExpansion.GetServerZ();

			message.width = expansionMessage.BaseExpansion.width;
			message.height = expansionMessage.BaseExpansion.height;

			message.groundTiles = new System.Collections.Generic.List<int>();

			// With no positive default the list stays empty, so GetTileId returns 0 and SetTileId
			// does nothing until tiles are added.
			if (defaultGroundTileId > 0)
			{
				for (int i=0; i<message.GetNumTilesX() * message.GetNumTilesZ(); i++)
				{
					message.groundTiles.Add( defaultGroundTileId );
				}
			}
		}

		public static int GetNumTilesX( this GroundBlockMessage message )
		{
			// Tile counts are the server size converted to client units and rounded to the nearest
			// integer.
			return Mathf.RoundToInt( message.width.ServerToClientDistance() );
		}
		
		public static int GetNumTilesZ( this GroundBlockMessage message )
		{
			return Mathf.RoundToInt( message.height.ServerToClientDistance() );
		}

		public static int GetX( this GroundBlockMessage message )
		{
			return Mathf.RoundToInt( message.x.ServerToClientDistance() );
		}

		public static int GetZ( this GroundBlockMessage message )
		{
			return Mathf.RoundToInt( message.z.ServerToClientDistance() );
		}
	
		public static int GetTileId( 
			this GroundBlockMessage message, 
			int x,
			int z )
		{
			var index = message.getIndexForTile( x, z );

			if (index < 0) 
			{
				return 0;
			}

			return message.groundTiles[index];
		}

		private static int getIndexForTile( 
			this GroundBlockMessage message,
			int x,
			int z )
		{
			var numTilesZ = message.GetNumTilesZ();
			// Tiles are laid out x-major: with 4 tiles along z, tile (2, 1) sits at index 1 + 2 *
			// 4 = 9.
			var index = z + x * numTilesZ;
			
			if (index >= message.groundTiles.Count)
			{
				// NOTE: users sometimes break their account and such things happen
				return -1;
			}
			return index;
		}

		public static void SetTileId(
			this GroundBlockMessage message,
			int x,
			int z,
			int tileId )
		{
			var index = message.getIndexForTile( x, z );

			if (index < 0) 
			{
				return;
			}

			message.groundTiles[index] = tileId;
		}

		public static Vector3 GetPosition( this GroundBlockMessage message )
		{
			return CellBoardExtensions.ServerToClientVector( message.x, 0, message.z );
		}

		public static bool IsExpansion( this GroundBlockMessage message )
		{
			return message.expansionId > 0;
		}
	}
}
