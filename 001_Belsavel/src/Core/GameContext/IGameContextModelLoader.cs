namespace Belsavel.Core.GameContext {
    /// <summary>
    /// Interface for classes that load models. This LoaderCommand will be passed
    /// into coroutines that load various assets
    /// </summary>
	public interface IGameContextModelLoader {
		/// <summary>
		/// Loads models into the given controller.
		/// </summary>
		void LoadModels (GameContextController gameContextController);
	}
}
