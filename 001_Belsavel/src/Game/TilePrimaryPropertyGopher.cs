/*
 * Drives a gopher obstacle as two linked state machines: state is the gopher's logical phase, and
 * animationState is what its board view should play. The board view is created asynchronously from
 * the Gopher prefab and registers this object as its mesh's animation delegate. Each
 * SetAnimationState call refreshes the view, and AnimationDidFinish picks the next animation when
 * one ends. A match stuns the gopher by setting message.count to 1, which blocks CanMove until
 * DoEndTurnAction clears it at a turn end. The gopher cannot be swapped, removed or boosted, and
 * its recipe ingredient matches nothing.
 */
using System;
using System.Collections.Generic;

using Belsavel.Audio;
using Belsavel.Core;
using Belsavel.Core.Protobuf;

using UnityEngine;

namespace Belsavel.Game
{
	public class TilePrimaryPropertyGopher : TilePrimaryPropertyBreakable, IS8MeshDelegate
	{
		public enum State
		{
			Idle,
			DigIn,
			DigOut,
			Dizzy,
			FallStart,
			Fall,
			FallEnd
		}
		public enum AnimationState
		{
			Idle,
			DigIn,
			DigOut,
			DizzyStart,
			Dizzy,
			DizzyEnd,
			FallStart,
			Fall,
			FallEnd
		}
		
		/// <summary>
		/// Null until the prefab loads, so SetAnimationState refreshes the view only once it has
		/// been set.
		/// </summary>
		private TilePrimaryPropertyGopherBoardView _boardView;
		
		/// <summary>
		/// Set by DoEndTurnAction, and CanMove refuses while it is true.
		/// </summary>
		public bool hasMovedThisTurn;
		
		public State state;
		public AnimationState animationState;
		
		public bool readyForGopherMode;
		
		private IRecipeIngredient _recipeIngredient;
		public override IRecipeIngredient RecipeIngredient
		{
			get
			{
				if (_recipeIngredient == null)
				{
					_recipeIngredient = new RecipeIngredientNoMatch(); // gopher can't free up recipes as it matches with nothing
				}
				
				return _recipeIngredient;
			}
		}
		
		public override void SetupGameObject(Tile parent, ITileProperty previousPrimaryProperty)
		{
			DestroyGameObject();
			
			gameObject = new GameObject();
			parent.tileBehaviour.AddChild(gameObject.transform, false);
			
			PrefabLoader.InstantiateOnObject(gameObject, "Gopher", delegate(UnityEngine.GameObject loadedObject)
			{
				_boardView = loadedObject.GetComponent<TilePrimaryPropertyGopherBoardView>();
				_boardView.Configure(this);
				// A gopher still in its default Idle animation starts by digging in. Otherwise the
				// view replays the animation that was already set, for example when the tile is
				// set up again.
				if (animationState == AnimationState.Idle)
				{
					StartDigIn();
				}
				else
				{
					_boardView.Refresh();
				}
				
				if (previousPrimaryProperty != null)
				{
					previousPrimaryProperty.DestroyGameObject();
				}
			});
		}
		
		public override bool AffectedByBoost(BonusType bonusType)
		{
			return false;
		}
		
		public override bool CanFall()
		{
			return true;
		}
		
		public override bool PreventsScroll()
		{
			return false;
		}
		
		public override bool CanBeSwapped()
		{
			return false;
		}
		
		public override bool CanBeRemoved()
		{
			return false;
		}
		
		public override TilePrimaryPropertyType PropertyType()
		{
			return TilePrimaryPropertyType.Gopher;
		}
		
		/// <summary>
		/// Mesh, material and damage particle names are all empty, because the visuals come from
		/// the Gopher prefab loaded in SetupGameObject.
		/// </summary>
		public override string MeshNameForCount()
		{
			return String.Empty;
		}
		
		public override string MaterialName()
		{
			return String.Empty;
		}
		
		public override string DamageParticleName()
		{
			return String.Empty;
		}
		
		public override void StartFall()
		{
			// Ignored while already falling, so repeated calls do not restart the animation or
			// replay the sound. A call made during FallStart still restarts it.
			if (state == State.Fall)
			{
				return;
			}
			
			state = State.FallStart;
			
			SetAnimationState(AnimationState.FallStart);
			AudioController.Instance.PlaySFX("sfx_gopher_fall.wav", 1.0f, 0.0f);
		}
		
		public override void EndFall()
		{
			if (state == State.FallEnd)
			{
				return;
			}
			
			state = State.FallEnd;
			
			SetAnimationState(AnimationState.FallEnd);
			AudioController.Instance.PlaySFX("sfx_gopher_land.wav", 1.0f, 0.0f);
		}
		
		/// <summary>
		/// A match stuns the gopher instead of removing it: count 1 marks the stun, the Dizzy state
		/// is entered, and false is returned where the other properties return true.
		/// </summary>
		public override bool UpdateWithMatch(Tile t, MatchedTiles match, float delay)
		{
			SetAnimationState(AnimationState.DizzyStart);
			
			AudioController.Instance.PlaySFXNoOverlap("sfx_gopher_stun.wav", 10, 1.0f);
			
			message.count = 1;
			
			state = State.Dizzy;
			return false;
		}
		
		private void StartDigIn()
		{
			if (state == State.DigIn)
			{
				return;
			}
			
			state = State.DigIn;
			
			SetAnimationState(AnimationState.DigIn);
		}
		
		public void StartDigOut()
		{
			if (state == State.DigOut)
			{
				return;
			}
			
			state = State.DigOut;
			
			SetAnimationState(AnimationState.DigOut);
		}
		
		private void EndDizzy()
		{
			if (state == State.Idle)
			{
				return;
			}
			
			state = State.Idle;
			
			SetAnimationState(AnimationState.DizzyEnd);
		}
		
		public bool CanMove()
		{
			// Movement is blocked both after the gopher has moved this turn and while it is
			// stunned (count above 0).
			if (hasMovedThisTurn || message.count > 0)
			{
				return false;
			}
			
			return true;
		}
		
		/// <summary>
		/// Trace: after a match, count is 1. The first turn end sets hasMovedThisTurn, clears count
		/// and plays DizzyEnd with state Idle. The next turn end finds hasMovedThisTurn already set
		/// and starts digging in.
		/// </summary>
		public void DoEndTurnAction()
		{
			if (hasMovedThisTurn)
			{
				StartDigIn();
				return;
			}
			
			hasMovedThisTurn = true;
			
			if (message.count > 0)
			{
				message.count = 0;
				EndDizzy();
				return;
			}
		}
		
		private void SetAnimationState(AnimationState newAnimationState)
		{
			animationState = newAnimationState;
			if (_boardView != null)
			{
				_boardView.Refresh();
			}
		}
		
		private bool ShouldEnterGopherMode()
		{
			return false;
		}
		
		private void EnterGopherMode()
		{
		}
		
		public override List<Tile.TileType> TypesForQuestCounts()
		{
			return new List<Tile.TileType>{ Tile.TileType.TileTypeGopher };
		}
		
		public override int GetMaxCount()
		{
			// Count only ever takes the values 0 and 1 here, acting as the stun flag.
			return 1;
		}
		
		/// <summary>
		/// Refresh plays each animation once without looping, so idle and dizzy keep playing only
		/// because they are restarted here each time they finish. DigIn ends in the idle animation
		/// while state stays DigIn, FallStart moves on to Fall, and FallEnd returns state to Idle
		/// but plays the dig-in animation.
		/// </summary>
		public void AnimationDidFinish()
		{
			switch (state)
			{
			case State.DigIn:
				SetAnimationState(AnimationState.Idle);
				break;
			case State.DigOut:
				if (ShouldEnterGopherMode())
				{
					EnterGopherMode();
				}
				else
				{
					state = State.DigIn;
					SetAnimationState(AnimationState.DigIn);
				}
				break;
			case State.Idle:
				SetAnimationState(AnimationState.Idle);
				break;
			case State.Dizzy:
				SetAnimationState(AnimationState.Dizzy);
				break;
			case State.FallStart:
				state = State.Fall;
				SetAnimationState(AnimationState.Fall);
				break;
			case State.FallEnd:
				state = State.Idle;
				SetAnimationState(AnimationState.DigIn);
				break;
			}
		}
		
		public override void TileActivationDidChange(bool active)
		{}
	}
}
