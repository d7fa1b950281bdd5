using UnityEngine;

namespace Belsavel.CellBoard
{
    /// <summary>
    /// Converts between server and client board coordinates. A board tile is one client unit and
    /// 120 server units (an item's tile count is its server width and height over 120). The
    /// server's x axis is the client's z axis and the server's z axis the client's x axis (a ground
    /// block's server width runs along client z, as its expansion rectangle shows). Rotations are
    /// degrees about the vertical axis on both sides.
    /// </summary>
    public static class CellBoardExtensions
    {
        public const float kServerUnitsPerTile = 120f;

        public static Vector3 ServerToClientVector(int x, int y, int z)
        {
            return ServerToClientVector(new Vector3(x, y, z));
        }

        public static Vector3 ServerToClientVector(Vector3 serverVector)
        {
            return new Vector3(serverVector.z, serverVector.y, serverVector.x) / kServerUnitsPerTile;
        }

        public static Vector3 ClientToServerVector(this Vector3 clientVector)
        {
            return new Vector3(clientVector.z, clientVector.y, clientVector.x) * kServerUnitsPerTile;
        }

        public static float ServerToClientDistance(this int serverDistance)
        {
            return serverDistance / kServerUnitsPerTile;
        }

        public static Quaternion ServerToClientRotation(int serverRotation)
        {
            return Quaternion.Euler(0f, serverRotation, 0f);
        }

        public static int ClientToServerRotation(this Quaternion clientRotation)
        {
            return Mathf.RoundToInt(clientRotation.eulerAngles.y) % 360;
        }
    }
}
