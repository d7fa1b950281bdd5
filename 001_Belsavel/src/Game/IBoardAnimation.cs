using UnityEngine;
using Belsavel.Core;

namespace Belsavel.Game {

    /// <summary>
    /// The interface used for modular animations that can be played on a Watercooler.
    /// </summary>
    public interface IBoardAnimation {

        /// <summary>
        /// Polled to decide when the animation gets Destroy.
        /// </summary>
        bool ShouldDestroy();

        void StartAnimation();

        void Destroy();
    }
} // end namespace Belsavel.Game
