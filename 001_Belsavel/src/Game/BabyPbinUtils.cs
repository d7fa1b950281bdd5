/*
 * Supplies start and end frame numbers for named animations. Two lazily built static tables hold
 * the ranges: one for the prefix baby_quad and the biped table for every other prefix.
 * SetupFramesForKey picks a table from the prefix and copies the matching range into its two out
 * parameters.
 */
using System.Collections.Generic;
using Belsavel.Core;

namespace Belsavel.Game
{
	public class BabyPbinUtils
	{
		private static Dictionary<string,FrameRange> _quadStartFrames;
		private static Dictionary<string,FrameRange> _QuadStartFrames{
			get
			{
				// The table is built on first access and kept for the life of the process. The
				// biped table below has the same sixteen keys with different ranges.
				if( _quadStartFrames == null )
				{
					Dictionary<string,FrameRange> startFrames = new Dictionary<string,FrameRange>();
					startFrames.Add("idle",				new FrameRange(0, 42));
					startFrames.Add("idle2",			new FrameRange(43, 85));
					startFrames.Add("idle3",			new FrameRange(275, 325));
					startFrames.Add("sad",				new FrameRange(86, 179));
					startFrames.Add("walk",				new FrameRange(180, 194));
					startFrames.Add("eat",				new FrameRange(195, 248));
					startFrames.Add("happy",			new FrameRange(249, 274));
					// new_baby_happy reuses the happy range, so both keys play the same frames.
					startFrames.Add("new_baby_happy",	new FrameRange(249, 274));
					startFrames.Add("sleep_intro", 		new FrameRange(326, 354));
					startFrames.Add("sleep_idle",		new FrameRange(355, 423));
					startFrames.Add("sleep_outro",		new FrameRange(424, 450));
					startFrames.Add("thirsty_idle",		new FrameRange(451, 499));
					startFrames.Add("thirsty_drink",	new FrameRange(500, 549));
					startFrames.Add("gopher_enter",		new FrameRange(550, 568));
					startFrames.Add("gopher_idle",		new FrameRange(569, 612));
					startFrames.Add("gopher_end",		new FrameRange(613, 636));

					_quadStartFrames = startFrames;
					
				}
				
				return _quadStartFrames;
			}
		}

		private static Dictionary<string,FrameRange> _bipedStartFrames;
		private static Dictionary<string,FrameRange> _BipedStartFrames{
			get
			{
				if( _bipedStartFrames == null )
				{
					Dictionary<string,FrameRange> startFrames = new Dictionary<string,FrameRange>();
					startFrames.Add("idle",				new FrameRange(0, 51));
					startFrames.Add("idle2",			new FrameRange(52, 103));
					startFrames.Add("idle3",			new FrameRange(304, 332));
					startFrames.Add("sad",				new FrameRange(104, 182));
					startFrames.Add("walk",				new FrameRange(183, 204));
					startFrames.Add("eat",				new FrameRange(205, 266));
					startFrames.Add("happy",			new FrameRange(267, 303));
					startFrames.Add("new_baby_happy",	new FrameRange(267, 303));
					startFrames.Add("sleep_intro",		new FrameRange(333, 356));
					startFrames.Add("sleep_idle",		new FrameRange(357, 423));
					startFrames.Add("sleep_outro",		new FrameRange(424, 449));
					startFrames.Add("thirsty_idle",		new FrameRange(450, 503));
					startFrames.Add("thirsty_drink",	new FrameRange(504, 554));
					startFrames.Add("gopher_enter",		new FrameRange(555, 574));
					startFrames.Add("gopher_idle",		new FrameRange(575, 621));
					startFrames.Add("gopher_end",		new FrameRange(622, 640));

					_bipedStartFrames = startFrames;
					
				}

				return _bipedStartFrames;
			}
		}

		public static void SetupFramesForKey(string animationPrefix, string key, out int startFrame, out int endFrame)
		{
			FrameRange range;

			// The comparison is an exact, case-sensitive match, so any other prefix, including a
			// misspelled one, falls through to the biped table. A null prefix throws here.
			if( animationPrefix.Equals("baby_quad") )
			{
				range = _QuadStartFrames.GetValueOrDefault(key);
			}
			else
			{
				range = _BipedStartFrames.GetValueOrDefault(key);
			}
				
			// If the key is unknown and the lookup yields the default FrameRange, both outputs are
			// 0. Example: prefix baby_quad with key walk gives 180 and 194, while any other prefix
			// gives 183 and 204.
			startFrame = range.startFrame;
			endFrame = range.endFrame;
		}

	}
}
