/*
 * Fills the puzzle screen's labels and stars from a PuzzleViewController in Configure, and keeps
 * the controller for later spotlight requests. It updates the progress bar, the new-baby count and
 * the quest notice when told. Labels, the slider and the notice are each checked for null, so a
 * layout missing one skips it. Its spotlight method maps a highlight type to the controller's
 * filter for a baby, the gopher or a boost.
 */
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.Quests;
using Belsavel.UI;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavel.Game.UI
{
	/// <summary>
	/// The puzzle screen around the board: level, score, moves and stars, the babies and boosts holders, the
	/// orangutan progress bar and the notices of new babies and completed quests. It gives a tutorial's spotlight
	/// on a baby, the gopher or a boost.
	/// </summary>
	public class PuzzleView : MonoBehaviour, IConfigurable<PuzzleViewController>, ITutorialSpotlightProvider
	{
		/// <summary>
		/// Where the moves counter is in the world (flying pieces and butterflies aim at it).
		/// </summary>
		public static Vector3 movesTextWorldPosition;

		public GameObject boostsHolder;

		[SerializeField] private GameObject _babiesHolder;
		[SerializeField] private FontController _levelText;
		[SerializeField] private FontController _scoreText;
		[SerializeField] private FontController _movesText;
		[SerializeField] private GameObject[] _stars;
		[SerializeField] private Slider _orangutanProgressBar;
		[SerializeField] private FontController _newBabiesText;
		[SerializeField] private GameObject _questCompleteNotice;

		/// <summary>
		/// Null until Configure runs; SpotlightFilterForType needs it set.
		/// </summary>
		private PuzzleViewController _controller;

		public GameObject BabiesHolder
		{
			get { return _babiesHolder; }
		}

		public void Configure(PuzzleViewController controller)
		{
			_controller = controller;
			SetText(_levelText, controller.GetCurrentLevelString());
			SetText(_scoreText, controller.GetCurrentScore().ToString());
			SetText(_movesText, controller.GetCurrentMoves().ToString());
			if (_stars != null)
			{
				int stars = controller.GetCurrentStars();
				for (int i = 0; i < _stars.Length; i++)
				{
					// With 2 stars and three star objects, the first two are shown and the third
					// hidden.
					_stars[i].SetActive(i < stars);
				}
			}
		}

		public void UpdateAfterShow()
		{
			if (_movesText != null)
			{
				// Read once the view is shown, so the static holds the counter's placed world
				// position.
				movesTextWorldPosition = _movesText.transform.position;
			}
		}

		public void UpdateOrangutanProgressBar(float progress, bool shouldAnimate)
		{
			if (_orangutanProgressBar != null)
			{
				// The value is set at once, whatever shouldAnimate says.
				_orangutanProgressBar.value = progress;
			}
		}

		public void UpdateNewBabyUI(List<int> unownedBabiesCompleted)
		{
			// The count shows only when there are new babies; otherwise the label is empty.
			SetText(_newBabiesText, unownedBabiesCompleted.Count > 0 ? unownedBabiesCompleted.Count.ToString() : string.Empty);
		}

		public void SetupQuestComplete(IQuest quest)
		{
			if (_questCompleteNotice != null)
			{
				_questCompleteNotice.SetActive(true);
			}
		}

		public ITutorialSpotlightFilter SpotlightFilterForType(TutorialHighlightType highlightType)
		{
			switch (highlightType)
			{
			case TutorialHighlightType.TutorialHighlightTypeGameHudBaby1:
			case TutorialHighlightType.TutorialHighlightTypeGameHudBaby2:
			case TutorialHighlightType.TutorialHighlightTypeGameHudBaby3:
				// The index is the type's distance from Baby1, so Baby2 gives 1 when the three
				// values are consecutive.
				return _controller.SpotlightFilterForBabyAtIndex(highlightType - TutorialHighlightType.TutorialHighlightTypeGameHudBaby1);
			case TutorialHighlightType.TutorialHighlightTypeFlyingGopher:
				// The gopher highlight is answered with the controller's orangutan filter.
				return _controller.SpotlightFilterForOrangutan();
			case TutorialHighlightType.TutorialHighlightTypePowerUp1:
			case TutorialHighlightType.TutorialHighlightTypePowerUp2:
			case TutorialHighlightType.TutorialHighlightTypePowerUp3:
				return _controller.SpotlightFilterForBoostAtIndex(highlightType - TutorialHighlightType.TutorialHighlightTypePowerUp1,
					GetComponentInParent<Canvas>().worldCamera);
			default:
				// A null result lets TutorialSpotlight try the next provider.
				return null;
			}
		}

		private static void SetText(FontController label, string text)
		{
			if (label != null)
			{
				label.text = text;
			}
		}
	}
}
