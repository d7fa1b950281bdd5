using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

using Belsavel.Puzzle;
using Belsavel.Energy;
using Belsavel.Core;
using Belsavel.Core.GameContext;
using Belsavel.Levels;
using Belsavel.UI;

namespace Belsavel.Game.UI
{
	/// <summary>
	/// A "You Lost" screen that displays the number of remaining lives, 
	/// your level of completion for the game, and the option to share your results.
	/// </summary>
	public class LevelLoseView : MonoBehaviour, IConfigurable<LevelCompletionViewController>
	{
		[SerializeField] private FontController _levelNumberText;
		[SerializeField] private Image _character;
		[SerializeField] private List<Toggle> _lives;

		[SerializeField] private GameObject _replayKitObject; // Apple's internal ReplayKit UI
		[SerializeField] private GameObject _shareSheetObject; // iOS Share sheet UI

		 [SerializeField] private FontController _score;

		private LevelCompletionViewController _controller;
		public LevelsLeaderboardView leaderboardView;

		public void Configure (LevelCompletionViewController inputController)
		{
			_controller = inputController;

			// Configures the level number of the game
			this._levelNumberText.text += " " + this.GetLevelText(this._controller.GetLevelNumber());

			// Configures the number of heart lives left for the player
			int currentLives = GameContextModel<IUserInfoMessage, EnergyManager>.Instance.Energy();
			if (GameContextModel<IUserInfoMessage, EnergyManager>.Instance.IsInfiniteEnergyActive()) {
				currentLives = GameContextModel<IUserInfoMessage, EnergyManager>.Instance.MaxEnergy();
			}

			for (int i = 0; i < this._lives.Count; ++i) {
				_lives[i].isOn = i <= currentLives;
			}

			this._controller.StopRecordingIfNeeded();
			this._replayKitObject.SetActive(false);
			this._shareSheetObject.SetActive(false);

			// Configures the ReplayKit/Share sheet buttons of the end-level screen
			if (this._controller.ShouldShowReplayKitButton()) {
				this._replayKitObject.SetActive(true);
				this._shareSheetObject.SetActive(false);

			} else if (this._controller.ShouldShowShareSheetButton()) {
				this._replayKitObject.SetActive(false);
				this._shareSheetObject.SetActive(true);
			}

			// Configures the score the player's received for this game
			_score.text = _controller.score.ToString("n0");
		}

		/// <summary>
		/// Generates string text for the display level of the completed game
		/// </summary>
		/// <returns>The level text for this completed game.</returns>
		public string GetLevelText(int levelId) {
			return this._controller.appLevelData.levelData.displayString;
		}

		private void OnEnable()
		{
			int currentLives = GameContextModel<IUserInfoMessage, EnergyManager>.Instance.Energy ();

			if( !GameContextModel<IUserInfoMessage, EnergyManager>.Instance.IsInfiniteEnergyActive() 
				&& currentLives < _lives.Count)
			{
				LoseHeart(_lives[currentLives]);
			}
		}

		private void LoseHeart(Toggle lifeToggle)
		{
			StartCoroutine(LoseHeartCoroutine (lifeToggle));
		}

		private IEnumerator LoseHeartCoroutine(Toggle lifeToggle)
		{
			yield return new WaitForSeconds (0.5f);
			Animator animator = lifeToggle.GetComponentsInChildren<Animator> (true) [0];
			animator.SetTrigger ("LoseHeart");
		}

		/// <summary>
		/// Executes on replay kit button click
		/// </summary>
		public void OnClickReplayKit() {
			this._controller.ShowReplayPreview();
		}

		/// <summary>
		/// Executes on quit button click
		/// </summary>
		public void GiveUpButtonPressed() {
			this._controller.ExitToMap(false, false, 0);
		}

		/// <summary>
		/// Executes on replay button click
		/// </summary>
		public void ReplayButtonPressed() {
			this._controller.ReplayLevel(false);
		}

		/// <summary>
		/// Executes on publish score button click
		/// </summary>
		public void ShareSheetButtonPressed() {
			this._controller.ShareScreenShot();
		}
	}
}
