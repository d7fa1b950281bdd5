using System.Collections.Generic;

namespace Belsavel.PerformanceTracking
{
	public interface IPerformanceListener
	{
		// Called after the device's tier has changed
		void UpdateOnTierChange(PerformanceTier lastTier, PerformanceTier newTier);
	
		// Higher priorities can stop from getting created in the list.
		int TrackingPriority();
	
		// Returns which tiers this listener will process on
		// ex:	A server side-only listener should not do anything in the client
		//		and would return an empty list		
		IEnumerable<PerformanceTier> GetTiers();	
	}
}
