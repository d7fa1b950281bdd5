/*
 * Supplies start and end frame numbers from two lazily built static tables. One is keyed by
 * TilePrimaryPropertyGopher.AnimationState and the other by string names. Each Setup method copies
 * the matching range into its two out parameters. The class derives from MonoBehaviour but holds
 * only static members.
 */
using System.Collections.Generic;
using UnityEngine;
using Belsavel.Core;

namespace Belsavel.Game
{
	public class GopherPbinUtils : MonoBehaviour
	{
		private static Dictionary<TilePrimaryPropertyGopher.AnimationState,FrameRange> _boardFrames;
		private static Dictionary<TilePrimaryPropertyGopher.AnimationState,FrameRange> _BoardFrames{
			get
			{
				if( _boardFrames == null )
				{
					Dictionary<TilePrimaryPropertyGopher.AnimationState,FrameRange> startFrames = new Dictionary<TilePrimaryPropertyGopher.AnimationState,FrameRange>();
					startFrames.Add( TilePrimaryPropertyGopher.AnimationState.DigIn, 		new FrameRange(26, 54));
					// DigOut takes the earliest frames, before DigIn, and the nine states together
					// fill frames 0 through 162 with no gaps.
					startFrames.Add( TilePrimaryPropertyGopher.AnimationState.DigOut, 		new FrameRange(0, 25));
					startFrames.Add( TilePrimaryPropertyGopher.AnimationState.Idle, 		new FrameRange(55, 79));
					startFrames.Add( TilePrimaryPropertyGopher.AnimationState.DizzyStart, 	new FrameRange(107, 128));
					startFrames.Add( TilePrimaryPropertyGopher.AnimationState.Dizzy, 		new FrameRange(129, 150));
					startFrames.Add( TilePrimaryPropertyGopher.AnimationState.DizzyEnd, 	new FrameRange(151, 162));
					startFrames.Add( TilePrimaryPropertyGopher.AnimationState.FallStart, 	new FrameRange(80, 88));
					startFrames.Add( TilePrimaryPropertyGopher.AnimationState.Fall, 		new FrameRange(89, 92));
					startFrames.Add( TilePrimaryPropertyGopher.AnimationState.FallEnd, 		new FrameRange(93, 106));
					
					_boardFrames = startFrames;
					
				}
				
				return _boardFrames;
			}
		}
		public static void SetupBoardFramesForKey(TilePrimaryPropertyGopher.AnimationState animationState, out int startFrame, out int endFrame)
		{
			// An unknown state that yields the default FrameRange gives 0 for both outputs. Fall,
			// for example, gives 89 and 92.
			FrameRange range = _BoardFrames.GetValueOrDefault(animationState);
			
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
					// The string-keyed ranges continue after the state frames, starting at 163,
					// and several share an edge frame. For example, idle1 ends on 235 where
					// eat_start begins, and eat_start and eat_idle meet at 256.
					startFrames.Add("idle1",	new FrameRange(211, 235));
					startFrames.Add("intro",	new FrameRange(163, 183));
					startFrames.Add("eat_start",	new FrameRange(235, 256));
					startFrames.Add("eat_idle",	new FrameRange(256, 273));
					startFrames.Add("eat_end",	new FrameRange(273, 287));
					startFrames.Add("happy",	new FrameRange(288, 313));
					startFrames.Add("exit",	new FrameRange(314, 383));
					startFrames.Add("idle_sit",	new FrameRange(183, 210));
					
					_recipeFrames = startFrames;
					
				}
				
				return _recipeFrames;
			}
		}
		
		public static void SetupRecipeFramesForKey(string key, out int startFrame, out int endFrame)
		{
			FrameRange range = _RecipeFrames.GetValueOrDefault(key);
			
			startFrame = range.startFrame;
			endFrame = range.endFrame;
		}
	}
}
