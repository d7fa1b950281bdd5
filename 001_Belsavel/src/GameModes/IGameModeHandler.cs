/*
 * Registers a game object as a handler.
 */
using UnityEngine;

namespace Belsavel.GameModes {
    
    public interface IGameModeHandler {

        void AddHandler(GameObject obj);

    }

}
