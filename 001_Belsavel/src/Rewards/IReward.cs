using Belsavel.Core.GameContext;
using Belsavel.Rewards;
using Belsavel.Currency;

namespace Belsavel.Rewards
{
	public interface IReward
	{	
		/// <summary>
		/// Applies the reward.
		/// </summary>
		void Apply ();
		
        // name sounds to be used in the interactive mode
		 string InteractiveSoundName { get; set; }
	
		// Returns the sprite name for h/medium quality versions of the icon of this reward
		string DisplaySpriteName();
		
		// Returns the sprite name for an X-Large sprite for use on the map UI, or whereever
		string DisplaySpriteNameLarge {get; set;}
		
		// Returns the sprite name for an animated icon to be used in interactive rewards
		string DisplayInteractiveSpriteName();
		
		// Pull easily-displayed (localized) string out
		string DisplayText();
		
		// Pulls the preferred prefab name, or just STANDARD if none is set
		string DisplayPrefabName();
				
		// Num of items this reward contains
		int Count();

        // Defined in mob_interactive_reward
		int RewardPositionCategory();
	}
}
