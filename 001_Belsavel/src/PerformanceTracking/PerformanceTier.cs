/*
 * Device performance tiers spaced ten apart, so a higher value means a stronger tier.
 */
namespace Belsavel.PerformanceTracking
{
	public enum PerformanceTier
	{
		DEGENERATE = 20,
		LOW = 30, 
		MEDIUM = 40, 
		HIGH = 50, 
		ULTRA = 60	
	}
}
