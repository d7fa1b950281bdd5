using UnityEngine;

namespace Belsavel.CellBoard
{
    /// <summary>
    /// Converts between server and client board coordinates. The server's x axis is the client's
    /// z axis and the server's z axis the client's x axis (a ground block's server width runs
    /// along client z, as its expansion rectangle shows); distances keep their size. Rotations are
    /// degrees about the vertical axis on both sides.
    /// </summary>
    public static class CellBoardExtensions
    {
        public static Vector3 ServerToClientVector(int x, int y, int z)
        {
            return new Vector3(z, y, x);
        }

        public static Vector3 ServerToClientVector(Vector3 serverVector)
        {
            return new Vector3(serverVector.z, serverVector.y, serverVector.x);
        }

        public static Vector3 ClientToServerVector(this Vector3 clientVector)
        {
            return new Vector3(clientVector.z, clientVector.y, clientVector.x);
        }

        public static float ServerToClientDistance(this int serverDistance)
        {
            return serverDistance;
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
