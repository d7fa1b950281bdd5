/*
 * Pairs a particle asset file name with the special tile type it goes with; the constructor sets
 * both fields once.
 */
using Belsavel.Core;
using Belsavel.Puzzle;
using UnityEngine;

namespace Belsavel.Game
{
    public class ParticleDescriptor
    {
        public string fileName;
        public SpecialTileType specialTileType;

        public ParticleDescriptor(string fileName_, SpecialTileType specialTileType_)
        {
            fileName = fileName_;
            specialTileType = specialTileType_;
        }
    }
}
