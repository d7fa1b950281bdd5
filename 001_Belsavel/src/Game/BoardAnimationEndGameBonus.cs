/*
 * Flies an end-of-level bonus piece from the moves counter to a board slot, with a trail following
 * it, then makes the tile there special. MakeObject sets up the Bézier flight component and the
 * settings. StartAnimation runs one coroutine that waits, flies the piece, changes the tile,
 * scores it and tells the board a move was used. ShouldDestroy turns true only after that
 * coroutine has finished.
 */
using System.Collections;
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.Puzzle;
using Belsavel.UI;
using UnityEngine;
using Belsavel.Game.UI;
using Belsavel.Audio;

namespace Belsavel.Game
{
	public class BoardAnimationEndGameBonus : MonoBehaviour, IBoardAnimation
	{
		public static readonly float animationDuration = 1f;
		bool _typeChanged = false;
		SpecialTileType _specialTileType;
		TileSlot _destinationSlot;
		AnimationBezierCurve _animation;
		float _initialDelay;
		AppBoardController _boardController;
        string _sfxFileName;

		public static BoardAnimationEndGameBonus MakeObject(TileSlot destinationSlot, SpecialTileType specialTileType, float initialDelay, AppBoardController boardController, string sfxFilename)
		{
			GameObject animGameObject = new GameObject("FlyingEndGameBonus");
			animGameObject.AddComponent<AnimationBezierCurve>();
			BoardAnimationEndGameBonus obj = animGameObject.GetOrAddComponent<BoardAnimationEndGameBonus>();
			obj._specialTileType = specialTileType;
			obj._destinationSlot = destinationSlot;
			obj._animation = animGameObject.GetComponent<AnimationBezierCurve>();
			obj._initialDelay = initialDelay;
			obj._boardController = boardController;
            obj._sfxFileName = sfxFilename;
			return obj;
		}

		public bool ShouldDestroy()
		{
			if (!_typeChanged)
			{
				return false;
			}
			return true;
		}

		public void StartAnimation()
		{
			// The flag is cleared each time so a restarted animation is not torn down early.
			_typeChanged = false;
			StartCoroutine(ChangeType());
		}

        IEnumerator ChangeType()
		{
			yield return new WaitForSeconds(_initialDelay);

			// The flight always starts from the moves counter's world position, whatever position
			// was set before.
			gameObject.transform.position = PuzzleView.movesTextWorldPosition;

			ViewManagerRegistry.MainViewManager.CreateAtWorldPoint(AssetRegistry.Instance.GetAssetName("END_GAME_BONUS_TRAIL"), gameObject.transform.position, (GameObject obj) =>
			{
				FollowTransformUIObject followTransformUIObject = obj.GetOrAddComponent<FollowTransformUIObject>();
				// The trail follows this object's transform, so it tracks the piece along the
				// curve.
				followTransformUIObject.TargetTransform = gameObject.transform;

				obj.SetActive(true);
			});
			_animation.StartAnimation(_destinationSlot.transform.position, animationDuration, 0.0f, null);
			yield return new WaitForSeconds(animationDuration);

			// A type equal to None still flies but changes nothing, scores nothing and uses no
			// move.
			if (_specialTileType != SpecialTileType.None)
			{
				TilePrimaryPropertySpecialMessage specialMessage = new TilePrimaryPropertySpecialMessage();
				// The destination slot must still hold a tile when the flight ends; its colour is
				// kept and only the special type is added.
				specialMessage.tileColor = (int)_destinationSlot.TileObject.TileColor;
				specialMessage.specialType = (int)_specialTileType;

				TilePrimaryPropertySpecial special = new TilePrimaryPropertySpecial();
				special.SetupWithMessage(specialMessage);

                AudioController.Instance.PlaySFX(_sfxFileName, 1f);

				_destinationSlot.TileObject.PrimaryProperty = special;

				ScoreCalculator.TriggerScoreUpdatedForType(ScoreCalculator.ScoreType.EndGameBonusMove);
				// The score update for the bonus comes before the board is told a move was made.
				_boardController.UpdateGameWithMoveMade();
			}
			// This is set on both paths, so ShouldDestroy turns true once the flight ends.
			_typeChanged = true;
		}

		public void Destroy()
		{
			Destroy(this.gameObject);
		}
	}
}
