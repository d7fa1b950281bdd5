/*
 * Fills the win screen from a LevelCompletionViewController and animates newly acquired babies
 * into a collection badge, three at a time. Configure sets the texts, star sprite, high-score
 * sticker and share buttons, then calls SetupNewBabies for wave 0. Each prefab load callback adds
 * its cell to _newBabyCells; the callback for the wave's last index starts PlayCollectionAnimation
 * unless the level has post-game tutorial steps. The animation flies the wave, then builds the
 * next wave or finishes. _canExit blocks next, replay and close while a wave is flying.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Collections.Generic;

using Belsavel.Core;
using Belsavel.Levels;
using Belsavel.Puzzle;
using Belsavel.UI;

namespace Belsavel.Game.UI
{
	/// <summary>
	/// A "You Win!" screen that displays your new high score for this game, 
	/// your star rating, new baby acquisitions, and the ability to share your results.
	/// </summary>
	public class LevelWinView : MonoBehaviour, ITutorialSpotlightProvider, IConfigurable<LevelCompletionViewController>
	{
		[SerializeField] private FontController _levelNumberText;
		[SerializeField] private FontController _scoreText;
		[SerializeField] private Image _starImage;

		[SerializeField] private GameObject _replayKitObject; // Apple's internal ReplayKit UI
		[SerializeField] private Button _shareSheetButton;
		[SerializeField] private GameObject _shareSheetObject; // iOS Share sheet UI

		[SerializeField] private GameObject _highScoreSticker;

		[SerializeField] private Image _babyContentImage;

		[SerializeField] private GameObject _defaultContentView;
		[SerializeField] private GameObject _newBabyContentView;
		[SerializeField] private GameObject _newBabyContainer;
		[SerializeField] private GameObject _newBabyText;
		[SerializeField] private GameObject _collectionBadge;

		/// <summary>
		/// Grows across all waves and is never cleared, so wave N's cells sit from index N*3; its
		/// count against babiesAcquired.Count decides whether another wave follows.
		/// </summary>
		private List<LevelWinAnimalCell> _newBabyCells = new List<LevelWinAnimalCell>();
		/// <summary>
		/// Wave w covers babiesAcquired from w*3 up to but not including min(w*3 + 3, count).
		/// </summary>
		private int _newBabyAnimatingWaveIndex;
		/// <summary>
		/// False while a wave is flying, which makes OnNextClick, OnClickReplay and OnClickClose
		/// return early.
		/// </summary>
		private bool _canExit;

		private LevelCompletionViewController _controller;
		public LevelsLeaderboardView leaderboardView;
		/// <summary>
		/// Created in Configure only when there are new babies; PlayCollectionAnimation adds to it
		/// and StopCoroutines stops each helper it holds.
		/// </summary>
		private List<CoroutineHelper> _coroutineHelpers;

		public void Configure (LevelCompletionViewController inputController)
		{
			_controller = inputController;
			
			// Appends to the label's existing text, so a second Configure call would append the
			// level again.
			this._levelNumberText.text += " " + this.GetLevelText(this._controller.GetLevelNumber());
			this._scoreText.text = this._controller.GetScoreText();
			this._controller.StopRecordingIfNeeded();

			int starsCompleted = this._controller.GetStarsCompleted();

			// Only ratings above zero load a sprite, e.g. 2 stars loads star_progress_large_2.png;
			// zero leaves the image unchanged.
			if(starsCompleted > 0 && this._starImage != null){
				this._starImage.AsyncLoadSprite ("star_progress_large_" + starsCompleted + ".png");
			}

			this._highScoreSticker.SetActive(this._controller.GetIsNewHighScore());
			// Both share buttons start hidden; ReplayKit wins when both are allowed, and neither
			// shows when neither is allowed.
			this._replayKitObject.SetActive(false);
			this._shareSheetObject.SetActive(false);

			if (this._controller.ShouldShowReplayKitButton()) {
				this._replayKitObject.SetActive(true);
				this._shareSheetObject.SetActive(false);

			} else if (this._controller.ShouldShowShareSheetButton()) {
				this._replayKitObject.SetActive(false);
				this._shareSheetObject.SetActive(true);
			}

			// Exits start allowed; only the collection animation turns them off.
			_canExit = true;

			// A null or empty list shows the default content and hides the badge.
			bool hasNewBabies = _controller.babiesAcquired != null && _controller.babiesAcquired.Count > 0;

			_defaultContentView.SetActive(!hasNewBabies);
			_newBabyContentView.SetActive(hasNewBabies);

			_collectionBadge.SetActive(hasNewBabies);
			// The new-baby text stays hidden until the last wave has finished flying.
			_newBabyText.SetActive(false);

			if(hasNewBabies)
				_coroutineHelpers = new List<CoroutineHelper>();

			_newBabyAnimatingWaveIndex = 0;
			// An empty list still reaches SetupNewBabies, which then builds nothing because limit
			// is 0.
			if(_controller.babiesAcquired != null)
				SetupNewBabies(_newBabyAnimatingWaveIndex);
		}

		public void SetupNewBabies(int wave)
		{
			int count = _controller.babiesAcquired.Count;

			// For 7 babies, wave 0 covers indices 0–2, wave 1 covers 3–5 and wave 2 covers only 6,
			// since limit = min(9, 7).
			int start = wave*3;
			int limit = Math.Min(start + 3, count);

			// Removes the previous wave's containers before this wave's are built.
			_newBabyContainer.DestroyAllChildren();

			for(int i = start; i < limit; ++i)
			{
				// Copies the loop variable so each asynchronous load callback reads its own index.
				int index = i;
				var containerGameObject = new GameObject("BabyContainer");
				containerGameObject.transform.SetParent(_newBabyContainer.transform, false);
				// A fixed 150 × 150 layout size lets the container's layout place each slot before
				// its prefab has loaded.
				var layoutElement = containerGameObject.AddComponent<LayoutElement>();

				layoutElement.minHeight = 150.0f;
				layoutElement.minWidth = 150.0f;
				layoutElement.preferredWidth = 150.0f;
				layoutElement.preferredHeight = 150.0f;

				// The callback resolves the baby's metadata by id, loads its sprite from
				// texturePrefix and records the cell.
				PrefabLoader.InstantiateOnObject(containerGameObject, "LevelWinAnimalCell", (GameObject loadedObject) =>
				{
	
					int babyId = _controller.babiesAcquired[index];
    				MetaBabyMessage metaBaby = GameContextModel<BabiesMessage, Babies>.Instance.BabyForBabyId(babyId);

					LevelWinAnimalCell animalCell = loadedObject.GetComponent<LevelWinAnimalCell>();
					animalCell.animalImage.AsyncLoadSprite(string.Format("{0}.png", metaBaby.texturePrefix));
					_newBabyCells.Add(animalCell);


					// Only the callback for the wave's last index may start the animation; with
					// post-game tutorial steps it is not started here.
					if(index == limit - 1)
					{
						// Wait for tutorial check to see if we should start playing animation
						if(_controller.appLevelData.tutorial == null ||
						   _controller.appLevelData.tutorial.postGameSteps.IsEmpty<TutorialStepMessage>())
						{
							PlayCollectionAnimation();
						}
						
					}
					
				}, string.Empty);
			}
		}

		/// <summary>
		/// The share button stays disabled while the controller's UpdateScore coroutine runs;
		/// UpdateAfterScoreAnimated enables it again.
		/// </summary>
		public void UpdateScore()
		{
			if (_shareSheetButton != null) {
				this._shareSheetButton.interactable = false;
			}

			StartCoroutine (_controller.UpdateScore(_scoreText, this));
		}

		public void UpdateAfterScoreAnimated()
		{
			if (_shareSheetButton != null) {
				this._shareSheetButton.interactable = true;

			}
		}

		/// <summary>
		/// Generates string text for the display level of the completed level
		/// </summary>
		/// <returns>The level text for this completed game.</returns>
		public string GetLevelText(int levelId) 
		{
			return this._controller.appLevelData.levelData.displayString;
		}
		
		/// <summary>
		/// Executes on next level button click
		/// </summary>
		public void OnNextClick()
		{
			if(!_canExit)
				return;
			
			this._controller.ExitToMap(/* didWin */ true, /* resetActiveQuest */ false, this._controller.NextLevelId());
		}

		/// <summary>
		/// Executes on replay kit button click
		/// </summary>
		public void OnClickReplayKit() {
			this._controller.ShowReplayPreview();
		}

		/// <summary>
		/// Executes on replay button click
		/// </summary>
		public void OnClickReplay()
		{
			if(!_canExit)
				return;

			this._controller.ReplayLevel(/* win */ true);
		}

		/// <summary>
		/// Executes on publish score button click
		/// </summary>
		public void OnClickShare()
		{
			this._controller.ShareScreenShot();

		}

		/// <summary>
		/// Executes if close is clicked when the 'you win' screen LevelWinView is displayed
		/// </summary>
		public void OnClickClose()
		{
			if(!_canExit)
				return;
			
			// Close exits with didWin false even from the win screen, still passing the next level
			// id.
			this._controller.ExitToMap(/* didWin */ false, /* resetActiveQuest */ false, this._controller.NextLevelId());
		}

		public void PlayCollectionAnimation()
		{
			// Runs through CoroutineHelper and keeps the helper so StopCoroutines can stop it;
			// this needs _coroutineHelpers, which Configure creates only when there are new
			// babies.
			CoroutineHelper helper = CoroutineHelper.StartCoroutine(PlayCollectionAnimationInternal());
			_coroutineHelpers.Add(helper);
		}


		private IEnumerator PlayCollectionAnimationInternal()
		{
			_canExit = false;

			// endIndex gives the number of cells in this wave for the wait below.
			int startIndex = _newBabyAnimatingWaveIndex*3;
			int endIndex = Math.Min(startIndex + 3, _newBabyCells.Count);
			// Animate the babies flying into the header to the achievement indicator icon
			for(int i = startIndex; i < _newBabyCells.Count; ++i)
			{
				if( _newBabyCells[i] == null) 
					continue;

				// worldPositionStays keeps each cell where it is on screen while making the badge
				// its parent, so the local target Vector3.zero is the badge's own origin.
				_newBabyCells[i].transform.SetParent(_collectionBadge.transform, /* worldPositionStays */ true);

				// Delays stagger by 0.5 s per cell, e.g. 0.5, 1.0 and 1.5 s for a full wave.
				CoroutineHelper helper = CoroutineHelper.StartCoroutine(_newBabyCells[i].Fly(LevelWinAnimalCell.FLY_INITIAL_DELAY 
                                 + ((i - startIndex) * 0.5f), Vector3.zero));
				_coroutineHelpers.Add(helper);
			}

			// Waits until the wave's last cell lands: for three cells 0.5 + 2 × 0.5 + 1.0 = 2.5 s.
			yield return new WaitForSeconds(LevelWinAnimalCell.FLY_INITIAL_DELAY 
			                                + ((endIndex - startIndex - 1) * 0.5f) 
			                                + LevelWinAnimalCell.FLY_TIME);

			// Fewer cells than babies means another wave remains; _canExit stays false while the
			// next wave loads and its last callback restarts this animation.
			if(_newBabyCells.Count < _controller.babiesAcquired.Count)
			{
				_newBabyAnimatingWaveIndex++;
				SetupNewBabies(_newBabyAnimatingWaveIndex);
			}
			else
			{
				// Only after the final wave does the tutorial hear that the collection animation
				// finished.
				TutorialAction.OnCollectionAnimationFinished();

				// Collection Badge has finished.
				_collectionBadge.SetActive(false);
				_newBabyText.SetActive(true);

				_canExit = true;
			}
		}

		public void StopCoroutines()
		{
			if (_coroutineHelpers != null) {
				for(int i = 0; i < _coroutineHelpers.Count; ++i)
				{
					_coroutineHelpers[i].Stop();
				}
			}
		}


		/// <summary>
		/// Only the level-complete rewards highlight gets a filter: a rectangle sized to the baby
		/// image's preferred size, placed at that image's screen point through the parent canvas's
		/// camera; any other type returns null.
		/// </summary>
		public ITutorialSpotlightFilter SpotlightFilterForType(TutorialHighlightType highlightType)
		{
			Canvas canvas  = GetComponentInParent<Canvas>();

			switch(highlightType)
			{
			case TutorialHighlightType.TutorialHighlightTypeLevelCompleteRewards:
				{
					// Calculate where the baby cell should be and apply that to the spotlight filter
					RectTransform rectTransform = (RectTransform) _babyContentImage.transform;
					Vector2 positionInScreenSpace = RectTransformUtility.WorldToScreenPoint(canvas.worldCamera, rectTransform.position);

					
					// Create the dimensions based on the ScrollRect view size
					TutorialSpotlightFilterRectangle filter  =  new TutorialSpotlightFilterRectangle(_babyContentImage.preferredWidth,
					                                                                                _babyContentImage.preferredHeight, 
					                                                                                _babyContentImage.preferredWidth, 
					                                                                                _babyContentImage.preferredHeight, 
					                                                                                positionInScreenSpace);
					return filter;
				}
			}

			return null;
		}
	}
}
