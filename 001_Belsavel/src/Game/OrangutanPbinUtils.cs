/*
 * Supplies start and end frame numbers from two lazily built static tables, one keyed by
 * OrangutanWarningView.WarningState and one keyed by string names. Each is read through a Setup
 * method that copies the range into two out parameters.
 */
using System.Collections.Generic;
using UnityEngine;
using Belsavel.Core;

namespace Belsavel.Game
{
	public class OrangutanPbinUtils : MonoBehaviour
	{
		private static Dictionary<OrangutanWarningView.WarningState,FrameRange> _warningFrames;
		private static Dictionary<OrangutanWarningView.WarningState,FrameRange> _WarningFrames{
			get
			{
				if( _warningFrames == null )
				{
					Dictionary<OrangutanWarningView.WarningState,FrameRange> startFrames = new Dictionary<OrangutanWarningView.WarningState,FrameRange>();
					startFrames.Add( OrangutanWarningView.WarningState.WarningStateEnter, 		new FrameRange(0, 55));
					startFrames.Add( OrangutanWarningView.WarningState.WarningStateIdle, 		new FrameRange(56, 118));
					// None and PlayOnce reuse the Enter range, so all three give frames 0 to 55.
					startFrames.Add( OrangutanWarningView.WarningState.WarningStateNone, 		new FrameRange(0, 55));
					startFrames.Add( OrangutanWarningView.WarningState.WarningStatePlayOnce, 	new FrameRange(0, 55));
					startFrames.Add( OrangutanWarningView.WarningState.WarningStateExit, 		new FrameRange(119, 129));
					
					_warningFrames = startFrames;
					
				}
				
				return _warningFrames;
			}
		}
		public static void SetupWarningFramesForKey(OrangutanWarningView.WarningState key, out int startFrame, out int endFrame)
		{
			// A missing key that yields the default FrameRange leaves both outputs at 0. Exit, for
			// example, gives 119 and 129.
			FrameRange range = _WarningFrames.GetValueOrDefault(key);
			
			startFrame = range.startFrame;
			endFrame = range.endFrame;
		}

		
		private static Dictionary<string,FrameRange> _recipeFrames;
		private static Dictionary<string,FrameRange> _RecipeFrames{
			get
			{
				if( _recipeFrames == null )
				{
					Dictionary<string,FrameRange> startFrames = new Dictionary<string,FrameRange>();
					// These ranges start at 130, right after the last warning frame at 129, and
					// happy reuses the idle1 range of 174 to 224.
					startFrames.Add("idle1",	new FrameRange(174,224));
					startFrames.Add("intro",	new FrameRange(130, 173));
					startFrames.Add("eat_start",	new FrameRange(225, 254));
					startFrames.Add("eat_idle",	new FrameRange(255, 273));
					startFrames.Add("eat_end",	new FrameRange(274, 290));
					startFrames.Add("happy",	new FrameRange(174, 224));
					startFrames.Add("exit",	new FrameRange(291, 341));
					
					_recipeFrames = startFrames;
					
				}
				
				return _recipeFrames;
			}
		}
		
		public static void SetupRecipeFramesForKey(string key, out int startFrame, out int endFrame)
		{
			// Example: eat_idle gives 255 and 273.
			FrameRange range = _RecipeFrames.GetValueOrDefault(key);
			
			startFrame = range.startFrame;
			endFrame = range.endFrame;
		}
	}
}
