/*
 * Serializable dictionary mapping each tile color to an integer count.
 */
using Belsavel.Core;
using System;

namespace Belsavel.Game
{
    [Serializable]
    public class TileTypeCountDictionary : SerializableDictionary<Tile.Color, int>
    {
    }
}
