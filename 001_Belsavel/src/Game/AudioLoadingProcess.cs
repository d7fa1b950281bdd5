using Belsavel.Audio;
using Belsavel.Core;

namespace Belsavel.Game
{
	/// <summary>
	/// Loads a sound into the audio controller's cache ahead of its first use.
	/// </summary>
	public class AudioLoadingProcess : IAsyncProcess
	{
		private readonly string _filename;

		public event AsyncProcessor.OnCompleteAction OnComplete = delegate { };

		public AudioLoadingProcess(string filename)
		{
			_filename = filename;
		}

		public void Start()
		{
			AudioController.Instance.GetAsycAudioAsset(_filename, null, (clip, options) => OnComplete(this));
		}
	}
}
