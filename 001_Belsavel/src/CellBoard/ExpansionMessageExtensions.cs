/*
 * Extension helpers that turn an ExpansionMessage's server-space position and size into
 * client-space Unity vectors and rectangles, read its flag bits and build its key. Position,
 * center and bounds all start from GetPosition and add a size converted by ServerToClientVector.
 */
#region

using Belsavel.Core;
using UnityEngine;

#endregion

namespace Belsavel.CellBoard
{
	public static class ExpansionMessageExtensions
	{
		public static Vector3 GetPosition( this ExpansionMessage message )
		{
			return CellBoardExtensions.ServerToClientVector( message.x, 0, message.z );
		}

		/// <summary>
		/// Returns the center point of the expansion in Unity.
		/// </summary>
		/// <param name="message">Message.</param>
		public static Vector3 GetCenter( this ExpansionMessage message )
		{
			// The center is the corner position plus half the converted size along x and z.
			Vector3 widthVector = CellBoardExtensions.ServerToClientVector( message.width / 2, 0, message.height / 2 );
			Vector3 position = message.GetPosition();
			return position + widthVector;
		}

		public static Rect GetBoundingRect( this ExpansionMessage message )
		{
			Vector3 widthVector = CellBoardExtensions.ServerToClientVector( message.width, 0, message.height );
			Vector3 position = message.GetPosition();

			// The rect lies on the ground plane: its x and y hold client x and z, and its width
			// and height come from the converted width and height.
			return new Rect( position.x, position.z, widthVector.x, widthVector.z );
		}

		public static IntRect GetIntBoundingRect( this ExpansionMessage message )
		{
			return new IntRect( message.GetBoundingRect() );
		}

		/// <summary>
		/// Returns the raw server coordinate, unconverted, unlike GetPosition.
		/// </summary>
		public static int GetServerX( this ExpansionMessage message )
		{
			return message.x;
		}

		public static int GetServerZ( this ExpansionMessage message )
		{
			return message.z;
		}

		public static bool IsDisabled( this ExpansionMessage message )
		{
			return BitManipulationUtils.GetBitValueForFlag( message.flags, 1 );
		}

		public static bool IsLocked( this ExpansionMessage message )
		{
			return BitManipulationUtils.GetBitValueForFlag( message.flags, 2 ); 
		}

		public static bool NeverHasSign( this ExpansionMessage message )
		{
			return BitManipulationUtils.GetBitValueForFlag( message.flags, 32 ); 
		}

		public static string GetExpansionKey( this ExpansionMessage message )
		{
			// For example, expansionId 12 gives "expansion12".
			return "expansion" + message.expansionId;
		}
	}
}
