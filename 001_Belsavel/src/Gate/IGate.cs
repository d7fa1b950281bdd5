/*
 * Read-only gate requirements by source id: gems, friends and maturity time.
 */
namespace Belsavel.Gate {
	public interface IGate	{
		int sourceId {get;}
		int requiredGems {get;}
		int requiredFriends {get;}
		int maturityTime {get;}
	}


}
