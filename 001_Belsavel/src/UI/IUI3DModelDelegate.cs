using UnityEngine;

namespace Belsavel.UI
{
	public interface IUI3DModelDelegate
	{
		/// <summary>
		/// The world size the model is fitted into, the shaders to swap on its renderers and their
		/// replacement, and the call made after the model was moved to its packed place.
		/// </summary>
		Vector2 ImageWorldSize { get; }
		string[] ShadersToReplace { get; }
		string ShaderToReplaceWith { get; }
		void OnRepackingComplete(UI3DModel model);
	}
}
