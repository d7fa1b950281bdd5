/*
 * Tracks a settable score and a read-only star count against a list of target scores.
 */
using Belsavel.Levels;

using System.Collections.Generic;

namespace Belsavel.Puzzle
{	
	public interface IScoreCalculator
	{
		int Score { get; set; }
		int Stars { get; }
		
		List<int> TargetScores();
		
		void Initialize();
		
		void Reset();
	}
}
