using UnityEngine;

namespace Belsavel.Game {
    public interface IBoardAnimationRecipeTarget {

        // Recipe target must expose its name of its prefab
        string FlyingPrefabName { get; }

        /// <summary>
        /// Whether the start position has to be converted into foreground space.
        /// </summary>
        bool ConvertStartPositionFromBoardToForeground { get; }
        
        /// <summary>
        /// Scale applied to the flying object.
        /// </summary>
        Vector3 FlyingObjectLocalScale { get; }

        void HandleAnimationStart();

        void HandleAnimationEnd();
    }

} // end namespace Belsavel.Game
