/*
 * Maps each TrellisState to a start and end frame in a lazily built static table, which
 * SetupFramesForKey copies into two out parameters.
 */
using System.Collections.Generic;
using Belsavel.Core;

namespace Belsavel.Game
{
	public class TrellisPbinUtils
	{
		private static Dictionary<TrellisState,FrameRange> _frames;
		private static Dictionary<TrellisState,FrameRange> _Frames{
			get
			{
				if( _frames == null )
				{
					Dictionary<TrellisState,FrameRange> startFrames = new Dictionary<TrellisState,FrameRange>();
					startFrames.Add( TrellisState.OpenIdle, 	new FrameRange(14, 19));
					// Opening ends on frame 14, where OpenIdle begins, and frames 20 and 34 fall
					// in no range.
					startFrames.Add( TrellisState.Opening, 		new FrameRange(0, 14));
					startFrames.Add( TrellisState.CloseIdle, 	new FrameRange(35, 39));
					startFrames.Add( TrellisState.Closing, 		new FrameRange(21, 33));
					_frames = startFrames;
					
				}
				
				return _frames;
			}
		}
		public static void SetupFramesForKey(TrellisState animationState, out int startFrame, out int endFrame)
		{
			// An unmapped state that yields the default FrameRange gives 0 and 0.
			FrameRange range = _Frames.GetValueOrDefault(animationState);
			
			startFrame = range.startFrame;
			endFrame = range.endFrame;
		}
	}
}
