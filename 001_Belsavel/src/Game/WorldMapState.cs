using System;


namespace Belsavel.Game {
	
	//Represents the players current overall progress state when the player returns to the World Map
	[Serializable]
	public enum WorldMapState {
		/// <summary>
		/// Serializable enum. Members are stored by position, so adding members in the middle or
		/// reordering them changes stored values.
		/// </summary>
		WorldMapStateNone,
		//	Occurs whenever one or more levels is completed by the user.
		WorldMapStateLevelComplete,
		/// <summary>
		/// Each member names one step of the world map flow.
		/// </summary>
		WorldMapStateQuestCompleted,
		WorldMapStateShowCompleteCollectionRewards,
		WorldMapStateOutOfEnergyPromotionShown, // IMPORTANT: This state does not mean that there is an out of energy promotion being shown right now.
												// It means that the current instance of worldMapDialog should not show the promotion.
		WorldMapStateShowNarrativeAfterLevel,
		WorldMapStateFlyUserProfile,
		WorldMapStateGoToNextWorld,
		WorldMapStateFlyUserProfileWorldStart,
		WorldMapStateUnlockLevel,
		WorldMapStateWorldMapTutorial, // the level the user played by default is not showing. show tutorial for WorldMapTutorial
		/// <summary>
		/// Gate states: reached, unlocked, tutorial and check.
		/// </summary>
		WorldMapStateReachGate,
		WorldMapStateGateUnlocked,
		WorldMapStateGateTutorial,
		WorldMapStateCheckGate,
		WorldMapStateShowNarrativeBeforeLevel,
		WorldMapStateOpenLevelSelectDialog
	}
}
