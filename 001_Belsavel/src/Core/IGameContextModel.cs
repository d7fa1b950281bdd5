using Belsavel.Core.GameContext;

namespace Belsavel.Core {
    /// <summary>
    /// Models receive the controller through this call instead of looking it up.
    /// </summary>
    public interface IGameContextModel {

        /// <summary>
        /// Called when this model is added as a child to the GameContextController
        /// NOTE: This function assumes your GameContextModel is a child of the GameContextController.
        /// GameContextModels will be able to link to the GameContextController
        /// </summary>
        /// <param name='gcController'>
        /// Gc controller.
        /// </param>
        void InitGameContextModel(GameContextController gcController);
    }
}
