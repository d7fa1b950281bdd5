namespace Belsavel.Core {
	public interface ISceneChangeResettable {

		/// <summary>
		/// Called on a scene change so that state is reset.
		/// </summary>
		void ResetOnSceneChange (); //sort of like OnSceneUnloaded
	}
}
