/*
 * Static recording facade whose methods either do nothing or report false, so callers see replay
 * recording as unavailable and never recording.
 */
using UnityEngine;

namespace Belsavel.Game
{
	public class ReplayKitUtils
	{
		public static bool IsReplayKitAvailable(int levelId)
		{
			return false;
		}
		
		public static bool IsCurrentlyRecording()
		{
			return false;
		}
		
		public static void StartRecording(bool enableMic)
		{

		}
		
		public static void StopRecording()
		{
		}
		
		public static void DiscardRecording()
		{
		}
		
		public static void StopAndDiscardRecording()
		{
		}

		public static void ShowReplayPreview()
		{
		}
	}
}
