/*
 * Reseeds Unity's global Random with the previous result before every draw, so the sequence
 * depends only on the seed and the number of draws, and all callers share one lazily created
 * instance.
 */
using UnityEngine;

namespace Belsavel.Game {
	public class RandomNumberGenerator {
    	public RandomNumberGenerator () { }

    	private int _currentSeed;

		static RandomNumberGenerator _instance;

		public static RandomNumberGenerator Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new RandomNumberGenerator() ;
				}

				return _instance;
			}
		}
		
		private static int _RAND_MAX = int.MaxValue;

		public void InitWithSeed(int seed)
		{
			_currentSeed = seed;
		}

		public int NextNumber()
		{
			// Reseeding here keeps other uses of UnityEngine.Random between calls from shifting
			// this sequence.
			Random.seed = _currentSeed;
			_currentSeed = Random.Range(0, _RAND_MAX);
			return _currentSeed;
		}
		
		public double NextDouble()
		{
			// The integer Range excludes its upper bound, so the result lies in [0, 1).
			return (double)NextNumber()/(double)_RAND_MAX;
		}
		
		// inclusive
		public int RandForMaxSeeded(int max)
		{
			// The remainder keeps max itself reachable; for example, max 3 gives 0 to 3.
			return NextNumber() % (max + 1);
		}
	}
}
