/*
 * Models one baby's order in a match-three level: which tile or obstacle it wants (RecipeType),
 * how many are still needed, and status flags (RecipeState) that decide whether it can be fed and
 * which baby animation plays. Assigning CurrentRecipeState compares the old and new flag sets and
 * drives the attached BabyController. Assigning CurrentRecipeAmount clamps the value and refreshes
 * the baby's counter. Once the recipe starts, a finite-resource recipe is shrunk or swapped to its
 * backup type to match what the board still holds. The nested comparer orders recipes before they
 * claim tiles, and the extension class turns the integer fields of a RecipeAmountMessage into
 * these enums.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using Belsavel.Core.Initialization;
using Belsavel.Puzzle;


namespace Belsavel.Game
{
	[System.Serializable]
	public class Recipe : IInitializable, IRecipe
	{
		/// <summary>
		/// Values 1 to 6 are plain tile recipes and 7 to 35 are special-tile recipes. The Min and
		/// Max members reuse existing values as range bounds, and the sleepy value of 100 lies
		/// above RecipeTypeMax.
		/// </summary>
		public enum RecipeType
		{
			RecipeTypeNone			= 0,
			
			RecipeTypeTile1			= 1,
			RecipeTypeTile2			= 2,
			RecipeTypeTile3			= 3,
			RecipeTypeTile4			= 4,
			RecipeTypeTile5			= 5,
			RecipeTypeTile6			= 6,

			RecipeTypeNormalTileMax	= 6,
			
			RecipeTypeSpecialTileMin	= 7,

			RecipeTypeSpecialTile4RowAny	= 7,
			RecipeTypeSpecialTile4RowType1	= 8,
			RecipeTypeSpecialTile4RowType2	= 9,
			RecipeTypeSpecialTile4RowType3	= 10,
			RecipeTypeSpecialTile4RowType4	= 11,
			RecipeTypeSpecialTile4RowType5	= 12,
			RecipeTypeSpecialTile4RowType6	= 13,

			RecipeTypeSpecialTile4ColumnAny		= 14,
			RecipeTypeSpecialTile4ColumnType1	= 15,
			RecipeTypeSpecialTile4ColumnType2	= 16,
			RecipeTypeSpecialTile4ColumnType3	= 17,
			RecipeTypeSpecialTile4ColumnType4	= 18,
			RecipeTypeSpecialTile4ColumnType5	= 19,
			RecipeTypeSpecialTile4ColumnType6	= 20,

			RecipeTypeSpecialTile4SquareAny		= 21,
			RecipeTypeSpecialTile4SquareType1	= 22,
			RecipeTypeSpecialTile4SquareType2	= 23,
			RecipeTypeSpecialTile4SquareType3	= 24,
			RecipeTypeSpecialTile4SquareType4	= 25,
			RecipeTypeSpecialTile4SquareType5	= 26,
			RecipeTypeSpecialTile4SquareType6	= 27,

			RecipeTypeSpecialTile5CrossAny		= 28,
			RecipeTypeSpecialTile5CrossType1	= 29,
			RecipeTypeSpecialTile5CrossType2	= 30,
			RecipeTypeSpecialTile5CrossType3	= 31,
			RecipeTypeSpecialTile5CrossType4	= 32,
			RecipeTypeSpecialTile5CrossType5	= 33,
			RecipeTypeSpecialTile5CrossType6	= 34,

			RecipeTypeSpecialTile5Row		= 35,

			RecipeTypeSpecialTileMax		= 35,

			RecipeTypeMiningRecipe							= 36,
			RecipeTypeTileObstacleBreakable					= 37,
			RecipeTypeTileSlotHoney							= 38,
			RecipeTypeThirstyRecipe							= 39,
			RecipeTypeDoomAny								= 40,
			RecipeTypeDoomType1								= 41,
			RecipeTypeDoomType2								= 42,
			RecipeTypeDoomType3								= 43,
			RecipeTypeDoomType4								= 44,
			RecipeTypeDoomType5								= 45,
			RecipeTypeDoomType6								= 46,
			RecipeTypeMorphAny								= 47,
			RecipeTypeMorphType1							= 48,
			RecipeTypeMorphType2							= 49,
			RecipeTypeMorphType3							= 50,
			RecipeTypeMorphType4							= 51,
			RecipeTypeMorphType5							= 52,
			RecipeTypeMorphType6							= 53,
			RecipeTypeSpreader								= 54,
			RecipeTypeTileObstacleSuperLayeredBreakable		= 55,
			RecipeTypeOrangutanBreakable					= 56,
			RecipeTypeColoredAny							= 57,
			
			RecipeTypeMax			                = 57,

			/// <summary>
			/// Returned by CurrentRecipeType while the Sleepy flag is set, in place of the recipe's
			/// own type.
			/// </summary>
			RecipeTypeSleepyRecipe	= 100,
		
		}

		/// <summary>
		/// Bit flags combined with | and tested with &amp;. RecipeStateNone means no flag is set,
		/// and HasState treats it specially because ANDing with zero is always zero.
		/// </summary>
		public enum RecipeState
		{
			RecipeStateNone						= 0,
			RecipeStateSleepy					= 1,
			RecipeStateAngry					= 2,
			RecipeStateThirsty     				= 4,
			RecipeStateGopher     				= 8,
			RecipeStateBlockedByVortex			= 16,
			RecipeStateButterfly				= 32
		}

		/// <summary>
		/// Flags read from RecipeAmountMessage.recipeStateSet. A set bit makes
		/// CalculatedRecipeStateForRecipe skip the random roll for that state. The bit values
		/// differ from RecipeState (butterfly is 8 here and 32 there), so a value of one enum
		/// cannot be cast into the other.
		/// </summary>
		public enum RecipeStateSet
		{
			RecipeStateSetNone	= 0,
			RecipeStateSetSleepy	= 1,
			RecipeStateSetAngry	= 2,
			RecipeStateSetThirsty		= 4,
			RecipeStateSetButterfly	= 8
		}

		public enum RecipeOrder
		{
			RecipeOrderNone     = 0,
			RecipeOrderFIFO     = 1,
			RecipeOrderLIFO     = 2
		}
		
		
		/// <summary>
		/// Sort order used before feeding tiles; a negative result puts x first. A larger plate
		/// comes first. At equal positive plates, ColoredAny goes after any specific type. Then the
		/// higher RecipeType value comes first, and equal types fall back to the lower baby
		/// position. Example: plates 0 and 2 put the plate-2 recipe first; two plate-0 recipes of
		/// Tile2 and Tile5 put Tile5 first.
		/// </summary>
		public class DescendingPriorityComparer : IComparer<Recipe>
		{
			public int Compare(Recipe x, Recipe y)
			{
				if (x.plate > y.plate)
				{
					return -1;
				}
				if (y.plate > x.plate)
				{
					return 1;
				}
				
				if (x.plate > 0 && y.plate > 0 && x.plate == y.plate)
				{
					if (x.recipeType == RecipeType.RecipeTypeColoredAny && y.recipeType != RecipeType.RecipeTypeColoredAny)
					{
						return 1;
					}
					if (y.recipeType == RecipeType.RecipeTypeColoredAny && x.recipeType != RecipeType.RecipeTypeColoredAny)
					{
						return -1;
					}
				}

				if (x.recipeType < y.recipeType)	
				{
					return 1;
				}

				if (x.recipeType == y.recipeType)
				{

					// Reads babyController.position, so both recipes being compared must carry a
					// babyController.
					if (x.babyController.position > y.babyController.position)
					{
						return 1;
					}
					if (x.babyController.position < y.babyController.position)
					{
						return -1;
					}
					return 0;
				}

				return -1;
			}

		}

		/// <summary>
		/// A single shared instance, passed to List.Sort by RecipeManager.
		/// </summary>
		public static IComparer<Recipe> descendingComparer = new DescendingPriorityComparer();

		/// <summary>
		/// Only a false-to-true change runs AdjustResourceAmountIfNecessaryForRecipe, which reads
		/// board, so board must be assigned before this is first set to true. Setting true again,
		/// or setting false, does nothing more.
		/// </summary>
		public bool BaseRecipeStarted
		{
			get { return _baseRecipeStarted; }
			set 
			{ 
				bool prev = _baseRecipeStarted;
				_baseRecipeStarted = value;
				if (!prev && _baseRecipeStarted)
				{
					AdjustResourceAmountIfNecessaryForRecipe();
				}
			}
		}
		
		public int CurrentRecipeAmount
		{
			// Always refreshes the baby's displayed amount; call SetCurrentRecipeAmount(value,
			// false) to change the amount without a refresh.
			set { SetCurrentRecipeAmount(value, true); }
			get { return _currentRecipeAmount; }
		}

		public RecipeState CurrentRecipeState
		{
			// Only the first matching transition in the chain below plays, in this order: gopher
			// enter, gopher exit, sleepy exit, thirsty exit, vortex exit. Entering sleepy, thirsty
			// or vortex plays nothing here. With no babyController the new state is still stored
			// but nothing animates, which is the case during construction.
			set
			{
				if (_currentRecipeState != value)
				{
					RecipeState prevState = _currentRecipeState;
					_currentRecipeState = value;
					if (babyController == null)
					{
						return;
					}

					if (IsEnteringState(RecipeState.RecipeStateGopher, prevState, value))
					{
						babyController.State = BabyController.BabyState.BabyStateGopherEnter;
					}
					else if (IsExitingState(RecipeState.RecipeStateGopher, prevState, value))
					{
						babyController.State = BabyController.BabyState.BabyStateGopherExit;
						if (babyController.babyView != null)
						{
							babyController.babyView.Refresh();
						}
					}
					else if (IsExitingState(RecipeState.RecipeStateSleepy, prevState, value))
					{
						// Thirsty is read from the new value, so a baby that wakes but stays
						// thirsty moves to the thirsty animation and keeps its bubble. Example:
						// going from Sleepy|Thirsty to Thirsty picks SleepThirstyToThirsty. Going
						// from Sleepy|Thirsty to None takes this sleepy branch too, so the
						// thirsty-exit branch below does not run.
						bool thirsty = ((value & RecipeState.RecipeStateThirsty) != 0);
						if (thirsty)
						{
							babyController.State = BabyController.BabyState.BabyStateSleepThirstyToThirsty;
						}
						else if (babyController.State == BabyController.BabyState.BabyStateIntroSleep)
						{
							babyController.State = BabyController.BabyState.BabyStateIntro;
						}
						else if (babyController.State == BabyController.BabyState.BabyStateIntroSleepThirsty)
						{
							babyController.State = BabyController.BabyState.BabyStateIntroThirsty;
						}
						else
						{
							babyController.State = BabyController.BabyState.BabyStateSleepToIdle;
						}
						
						if (babyController.babyView != null)
						{
							if (!thirsty)
							{
								babyController.babyView.SetRecipeBubbleHidden(true, false);
							}
							babyController.babyView.Refresh();
						}
					}
					else if (IsExitingState(RecipeState.RecipeStateThirsty, prevState, value))
					{
						babyController.State = BabyController.BabyState.BabyStateThirstyDrink;
					}
					else if (IsExitingState(RecipeState.RecipeStateBlockedByVortex, prevState, value))
					{
						babyController.BlockedByVortex = false;
					}
				}
			}
			
			get { return _currentRecipeState; }
		}

		public BabyController babyController;
		public GopherBabyController gopherBabyController;

		/// <summary>
		/// Obstacle-based recipe types whose supply on the board can run out;
		/// AdjustResourceAmountIfNecessaryForRecipe acts only on these.
		/// </summary>
		public static bool IsFiniteResourceRecipe(RecipeType recipeType)
		{
			switch (recipeType)
			{
				case RecipeType.RecipeTypeMiningRecipe:
				case RecipeType.RecipeTypeTileObstacleBreakable:
				case RecipeType.RecipeTypeTileObstacleSuperLayeredBreakable:
				case RecipeType.RecipeTypeOrangutanBreakable:
					return true;
			}
			return false;
		}

		public bool IsComplete()
		{
			return (CurrentRecipeAmount <= 0);
		}

		/// <summary>
		/// True once the tiles already in flight cover the remaining amount, or the baby is marked
		/// completed. Example: an amount of 2 with 2 tiles in flight gives true before either tile
		/// lands.
		/// </summary>
		public bool IsCompletePendingAnimation()
		{
			return (CurrentRecipeAmount <= babyController.TilesFlyingToBaby || babyController.recipeCompleted);
		}

		/// <summary>
		/// The gopher (-1) and orangutan (-3) ids fail this test, and so does an unassigned id of
		/// 0, which keeps such recipes out of the queue.
		/// </summary>
		public bool CanBeUsedForBaby()
		{
			return (babyId > 0);
		}
	
		/// <summary>
		/// A recipe is feedable only after it has started, and only when it has no flags, or only
		/// the vortex and/or butterfly flags, and CurrentRecipeType is not replaced by sleepy or
		/// thirsty. Example: Butterfly|BlockedByVortex gives true; Butterfly|Angry gives false.
		/// </summary>
		public bool CanBeFed()
		{
			if (!BaseRecipeStarted)
			{
				return false;
			}
			return (HasState(RecipeState.RecipeStateNone) || (CurrentRecipeState == RecipeState.RecipeStateBlockedByVortex || CurrentRecipeState == RecipeState.RecipeStateButterfly || CurrentRecipeState == (RecipeState.RecipeStateButterfly | RecipeState.RecipeStateBlockedByVortex))) 
					&& (CurrentRecipeType() == recipeType);
		}

		public bool HasState(RecipeState state)
		{
			return HasState(CurrentRecipeState, state);
		}

		/// <summary>
		/// With both arguments None this returns true; otherwise it checks for any shared bit. So
		/// HasState(None) means "no flags at all", and HasState(x, None) is false for any non-empty
		/// x.
		/// </summary>
		public static bool HasState(RecipeState currentRecipeState, RecipeState state)
		{
			if (currentRecipeState == RecipeState.RecipeStateNone && state == RecipeState.RecipeStateNone)
			{
				return true;
			}
			return ((currentRecipeState & state) != 0);
		}
		
		/// <summary>
		/// Sleepy takes precedence over thirsty. While either flag is set, the baby asks for that
		/// instead of its own recipeType.
		/// </summary>
		public RecipeType CurrentRecipeType()
		{
			if (HasState(RecipeState.RecipeStateSleepy))
			{
				return RecipeType.RecipeTypeSleepyRecipe;
			}
			if (HasState(RecipeState.RecipeStateThirsty))
			{
				return RecipeType.RecipeTypeThirstyRecipe;
			}
			return recipeType;
		}

		public string IngredientImage()
		{
			return IngredientImage(CurrentRecipeState, recipeType);
		}

		/// <summary>
		/// State images take precedence over type images. Any type not listed, including None and
		/// the sleepy value, falls back to the first tile image. RecipeTypeSpecialTileMin has the
		/// same value as RecipeTypeSpecialTile4RowAny.
		/// </summary>
		public static string IngredientImage(RecipeState recipeState, RecipeType recipeType)
		{
			if (HasState(recipeState, RecipeState.RecipeStateSleepy))
			{
				return "alarm0_ui.png";				
			}
			else if (HasState(recipeState, RecipeState.RecipeStateThirsty))
			{
				return "obstacle_bowlfull.png";
			}
			else if (recipeType == RecipeType.RecipeTypeTile1)
			{
				return "type1_ui.png";
			}
			else if (recipeType == RecipeType.RecipeTypeTile2)
			{
				return "type2_ui.png";
			}
			else if (recipeType == RecipeType.RecipeTypeTile3)
			{
				return "type3_ui.png";
			}
			else if (recipeType == RecipeType.RecipeTypeTile4)
			{
				return "type4_ui.png";
			}
			else if (recipeType == RecipeType.RecipeTypeTile5)
			{
				return "type5_ui.png";
			}
			else if (recipeType == RecipeType.RecipeTypeTile6)
			{
				return "type6_ui.png";
			}
			else if (recipeType == RecipeType.RecipeTypeTileObstacleBreakable)
			{
				return "breakable1_ui.png";
			}
			else if (recipeType == RecipeType.RecipeTypeMiningRecipe)
			{
				return "breakable_mining_recipe_ui.png";
			}
			else if (recipeType == RecipeType.RecipeTypeTileSlotHoney)
			{
				return "honey_texture.png";
			}
			else if (recipeType == RecipeType.RecipeTypeSpecialTile4ColumnAny)
			{
				return "all_row.png";
			}
			else if (recipeType == RecipeType.RecipeTypeSpecialTile4ColumnType1)
			{
				return "pieces_128_red_juicebox_row.png";
			}
			else if (recipeType == RecipeType.RecipeTypeSpecialTile4RowType1)
			{
				return "pieces_128_red_juicebox_column.png";
			}
			else if (recipeType == RecipeType.RecipeTypeSpecialTile5CrossType1)
			{
				return "pieces_128_red_juicebox_cross.png";
			}
			else if (recipeType == RecipeType.RecipeTypeSpecialTile4ColumnType2)
			{
				return "pieces_128_yellow_juicebox_row.png";
			}
			else if (recipeType == RecipeType.RecipeTypeSpecialTile4RowType2)
			{
				return "pieces_128_yellow_juicebox_column.png";
			}
			else if (recipeType == RecipeType.RecipeTypeSpecialTile5CrossType2)
			{
				return "pieces_128_yellow_juicebox_cross.png";
			}
			else if (recipeType == RecipeType.RecipeTypeSpecialTile4ColumnType3)
			{
				return "pieces_128_blue_juicebox_row.png";
			}
			else if (recipeType == RecipeType.RecipeTypeSpecialTile4RowType3)
			{
				return "pieces_128_blue_juicebox_column.png";
			}
			else if (recipeType == RecipeType.RecipeTypeSpecialTile5CrossType3)
			{
				return "pieces_128_blue_juicebox_cross.png";
			}
			else if (recipeType == RecipeType.RecipeTypeSpecialTile4ColumnType4)
			{
				return "pieces_128_orange_juicebox_row.png";
			}
			else if (recipeType == RecipeType.RecipeTypeSpecialTile4RowType4)
			{
				return "pieces_128_orange_juicebox_column.png";
			}
			else if (recipeType == RecipeType.RecipeTypeSpecialTile5CrossType4)
			{
				return "pieces_128_orange_juicebox_cross.png";
			}
			else if (recipeType == RecipeType.RecipeTypeSpecialTile4ColumnType5)
			{
				return "pieces_128_green_juicebox_row.png";
			}
			else if (recipeType == RecipeType.RecipeTypeSpecialTile4RowType5)
			{
				return "pieces_128_green_juicebox_column.png";
			}
			else if (recipeType == RecipeType.RecipeTypeSpecialTile5CrossType5)
			{
				return "pieces_128_green_juicebox_cross.png";
			}
			else if (recipeType == RecipeType.RecipeTypeSpecialTile4ColumnType6)
			{
				return "pieces_128_purple_juicebox_row.png";
			}
			else if (recipeType == RecipeType.RecipeTypeSpecialTile4RowType6)
			{
				return "pieces_128_purple_juicebox_column.png";
			}
			else if (recipeType == RecipeType.RecipeTypeSpecialTile5CrossType6)
			{
				return "pieces_128_purple_juicebox_cross.png";
			}
			else if (recipeType == RecipeType.RecipeTypeSpecialTile4SquareAny)
			{
				return "all_bomb.png";
			}
			else if (recipeType == RecipeType.RecipeTypeSpecialTileMin)
			{
				return "all_column.png";
			}
			else if (recipeType == RecipeType.RecipeTypeSpecialTile5CrossAny)
			{
				return "all_cross.png";
			}
			else if (recipeType == RecipeType.RecipeTypeSpecialTile4SquareType1)
			{
				return "pieces_128_red_bomb_texture.png";
			}
			else if (recipeType == RecipeType.RecipeTypeSpecialTile4SquareType2)
			{
				return "pieces_128_yellow_bomb_texture.png";
			}
			else if (recipeType == RecipeType.RecipeTypeSpecialTile4SquareType3)
			{
				return "pieces_128_blue_bomb_texture.png";
			}
			else if (recipeType == RecipeType.RecipeTypeSpecialTile4SquareType4)
			{
				return "pieces_128_orange_bomb_texture.png";
			}
			else if (recipeType == RecipeType.RecipeTypeSpecialTile4SquareType5)
			{
				return "pieces_128_green_bomb_texture.png";
			}
			else if (recipeType == RecipeType.RecipeTypeSpecialTile4SquareType6)
			{
				return "pieces_128_purple_bomb_texture.png";
			}
			else if (recipeType == RecipeType.RecipeTypeSpecialTile5Row)
			{
				return "rainbow.png";
			}
			else if (recipeType == RecipeType.RecipeTypeSpreader)
			{
				return "popcorn_ui.png";
			}
			else if (recipeType == RecipeType.RecipeTypeMorphAny)
			{
				return "morph_any_ui.png";
			}
			else if (recipeType == RecipeType.RecipeTypeMorphType1)
			{
				return "morph_red_ui.png";
			}
			else if (recipeType == RecipeType.RecipeTypeMorphType2)
			{
				return "morph_yellow_ui.png";
			}
			else if (recipeType == RecipeType.RecipeTypeMorphType3)
			{
				return "morph_blue_ui.png";
			}
			else if (recipeType == RecipeType.RecipeTypeMorphType4)
			{
				return "morph_orange_ui.png";
			}
			else if (recipeType == RecipeType.RecipeTypeMorphType5)
			{
				return "morph_green_ui.png";
			}
			else if (recipeType == RecipeType.RecipeTypeMorphType6)
			{
				return "morph_purple_ui.png";
			}
			else if (recipeType == RecipeType.RecipeTypeTileObstacleSuperLayeredBreakable)
			{
				return "super_breakable_recipe_texture.png";
			}
			else if (recipeType == RecipeType.RecipeTypeOrangutanBreakable)
			{
				return "chocolate_recipe_texture.png";
			}
			else if (recipeType == RecipeType.RecipeTypeColoredAny)
			{
				return "recipe_any_colored.png";
			}
			else
			{
				return "type1_ui.png";
			}
		}

		/// <summary>
		/// Places the baby at a HUD slot. A sleepy recipe records the board's count of unfinished
		/// alarm clocks as blockingRecipeAmount. The vortex flag is recomputed from the board on
		/// every call, replacing whatever the level data set. Only one controller is presented,
		/// with babyController checked first.
		/// </summary>
		public void SetupBabyAt(GameObject parent, int position, AppPuzzleBoard board)
		{
			if (CanBeUsedForBaby() && HasState(RecipeState.RecipeStateSleepy))
			{
				blockingRecipeAmount = board.IncompleteAlarmClockCount();
			}
			if (babyController != null)
			{
				if (HasState(RecipeState.RecipeStateButterfly))
				{
					babyController.butterfly = true;
				}
				babyController.position = position;
				bool blocked = board.VorticesBlockRecipeType(recipeType);
				if (blocked)
				{
				  	babyController.BlockedByVortex = true;
					// Because this goes through the state setter, removing the flag below plays
					// the vortex-exit transition if the flag was set.
					CurrentRecipeState = CurrentRecipeState | RecipeState.RecipeStateBlockedByVortex;
				}
				else
				{
				  	babyController.BlockedByVortex = false;
					CurrentRecipeState = CurrentRecipeState & ~RecipeState.RecipeStateBlockedByVortex;
				}
				BabyController.Present(parent, babyController);
			}
			else if (gopherBabyController != null)
			{
				gopherBabyController.position = position;
				GopherBabyController.Present(parent, gopherBabyController);
			}
		}

		/// <summary>
		/// The stored value is clamped at zero, but the change check uses the raw argument.
		/// Example: setting an amount of 0 to -1 stores 0 and still runs the refresh. With refresh
		/// false the babyController is marked fedPreIntro instead, so that path expects a
		/// babyController.
		/// </summary>
		public void SetCurrentRecipeAmount(int amount, bool refresh)
		{
			if (_currentRecipeAmount != amount)
			{
				_currentRecipeAmount = Mathf.Max(amount, 0);
				if (refresh)
				{
					if (babyController != null && babyController.babyView != null)
					{
						babyController.UpdateAmount();
					}
					else if (gopherBabyController != null && gopherBabyController.babyView != null)
					{
						gopherBabyController.UpdateAmount();
					}
				}
				else
				{
					babyController.fedPreIntro = true;
				}
			}
		}

		/// <summary>
		/// Example: checking Sleepy with previous Angry and next Sleepy|Angry gives entering true.
		/// With previous and next swapped, IsExitingState gives true.
		/// </summary>
		public bool IsEnteringState(RecipeState stateToCheck, RecipeState previousState, RecipeState nextState)
		{
			int checkInt = (int) stateToCheck;
			int previousInt = (int) previousState;
			int nextInt = (int) nextState;
			bool previousYes = ( ( previousInt & checkInt ) != 0 );
			bool nextYes = ( ( nextInt & checkInt ) != 0 );
			return (!previousYes && nextYes);
		}

		public bool IsExitingState(RecipeState stateToCheck, RecipeState previousState, RecipeState nextState)
		{
			int checkInt = (int) stateToCheck;
			int previousInt = (int) previousState;
			int nextInt = (int) nextState;
			bool previousYes = ( ( previousInt & checkInt ) != 0 );
			bool nextYes = ( ( nextInt & checkInt ) != 0 );
			return (previousYes && !nextYes);
		}
		
		public GameObject FlyTarget()
		{
			if (babyController != null)
			{
				return babyController.babyView == null ? null : babyController.babyView.flyTarget;
			}
			else if (gopherBabyController != null)
			{
				return gopherBabyController.babyView == null ? null : gopherBabyController.babyView.flyTarget;
			}
			return null;
		}

		/// <summary>
		/// Must be paired with HandleTileReachedBaby. The in-flight count feeds
		/// IsCompletePendingAnimation and the claim limit in
		/// RecipeManager.RecipeTypesForCollectedTypes.
		/// </summary>
		public void HandleFlyTileToBaby()
		{
			if (babyController != null)
			{
				babyController.TilesFlyingToBaby++;
			}
			else if (gopherBabyController != null)
			{
				gopherBabyController.TilesFlyingToBaby++;
			}
		}

		public void HandleTileReachedBaby()
		{
			if (babyController != null)
			{
				babyController.TilesFlyingToBaby--;
			}
			else if (gopherBabyController != null)
			{
				gopherBabyController.TilesFlyingToBaby--;
			}
		}

		/// <summary>
		/// Acts only on finite-resource types. If the board holds at least the current amount,
		/// nothing changes. If it holds fewer but more than zero, both amounts drop: current 10
		/// with 4 remaining gives recipeAmount 4 and CurrentRecipeAmount 4. If none remain and a
		/// backup type with a positive amount exists, the recipe switches to it; otherwise it is
		/// left as is.
		/// </summary>
		public void AdjustResourceAmountIfNecessaryForRecipe()
		{
			if (!IsFiniteResourceRecipe(recipeType))
			{
				return;
			}
			int remainingAmount = board.RemainingFiniteResourceForRecipeType(recipeType);
			if (remainingAmount >= CurrentRecipeAmount)
			{
				return;
			}
			if (remainingAmount > 0)
			{
				recipeAmount = Mathf.Min(recipeAmount, remainingAmount);
				CurrentRecipeAmount = recipeAmount;
			}
			else if (backupRecipeType != RecipeType.RecipeTypeNone && backupAmount > 0)
			{
				recipeType = backupRecipeType;
				recipeAmount = backupAmount;
				CurrentRecipeAmount = recipeAmount;
			}
		}

		#region IInitializable implementation
		public string InitializeErrorMessage 
		{ 
			get
			{
				return null;
			}
		}
		public bool InitializedFailed 
		{ 
			get
			{
				return false;
			}
		}
		/// <summary>
		/// Gopher and orangutan recipes are ready once their gopher controller's view has
		/// initialized; all others need the babyController's view initialized. A missing controller
		/// or view counts as not ready.
		/// </summary>
		public bool IsInitialized 
		{ 
			get
			{
				if (babyId != RecipeManager.GOPHER_BABY_ID && babyId != RecipeManager.ORANGUTAN_BABY_ID)
				{
					if (babyController == null)
					{
						return false;
					}
					if (babyController.babyView == null)
					{
						return false;
					}
					if (!babyController.babyView.isInitialized)
					{
						return false;
					}
				}
				else
				{
					if (gopherBabyController == null)
					{
						return false;
					}
					if (gopherBabyController.babyView == null)
					{
						return false;
					}
					if (!gopherBabyController.babyView.isInitialized)
					{
						return false;
					}
				}
			
				return true;
			}
		}
		public void Initialize ()
		{
		}
		public void InitializeBeforeLogin()
		{
		}
		#endregion

		public Recipe()
		{
		}
		/// <summary>
		/// Order matters here. The amount and state are assigned before any controller exists, so
		/// they animate nothing. Board is assigned before BaseRecipeStarted turns true, because
		/// that runs the finite-resource check against it. The controller is created last and
		/// chosen by babyId.
		/// </summary>
		public Recipe(RecipeType recipeType_, int blockingRecipeAmount_, int recipeAmount_, RecipeState state_, int babyId_, int index_, RecipeType backupRecipeType_, int backupAmount_, int plate_, AppPuzzleBoard board_)
		{
			recipeType = recipeType_;
			blockingRecipeAmount = blockingRecipeAmount_;
			recipeAmount = recipeAmount_;
			CurrentRecipeAmount = recipeAmount_;
			CurrentRecipeState = state_;
			babyId = babyId_;
			index = index_;
			backupRecipeType = backupRecipeType_;
			backupAmount = backupAmount_;
			plate = plate_;
			board = board_;
			BaseRecipeStarted = true;
			
			if (babyId_ == RecipeManager.GOPHER_BABY_ID || babyId_ == RecipeManager.ORANGUTAN_BABY_ID)
			{
				gopherBabyController = new GopherBabyController(this);
			}
			else
			{
				babyController = new BabyController(this);
			}
			
		}
		
		public RecipeType recipeType;
		/// <summary>
		/// Set in SetupBabyAt to the board's count of unfinished alarm clocks for sleepy recipes.
		/// </summary>
		public int blockingRecipeAmount;
		/// <summary>
		/// Starting amount. CurrentRecipeAmount counts down from it, and
		/// AdjustResourceAmountIfNecessaryForRecipe lowers both together.
		/// </summary>
		public int recipeAmount;
		public int babyId;
		public int index;
		/// <summary>
		/// Type and amount used when a finite-resource recipe has nothing left on the board.
		/// Ignored unless the type is not None and the amount is positive.
		/// </summary>
		public RecipeType backupRecipeType;
		public int backupAmount;
		public AppPuzzleBoard board;
		private bool _baseRecipeStarted;
		private int _currentRecipeAmount;
		private RecipeState _currentRecipeState;
		/// <summary>
		/// While true, CanClearRecipeState with checkThirstyAnimation refuses to clear Thirsty.
		/// </summary>
		public bool pendingThirstyAnimation;
		/// <summary>
		/// When above zero, only tiles on slots that fulfil this plate type, and not emitted from a
		/// vortex, can feed the recipe. It is also the first sort key in the comparer.
		/// </summary>
		public int plate;
	}

	/// <summary>
	/// Casts the integer fields of level data into this file's enums.
	/// </summary>
	public static class RecipeAmountMessageExtensions
	{
		public static Recipe.RecipeType GetRecipeType(this RecipeAmountMessage message)
		{
			return (Recipe.RecipeType) message.recipeType;
		}

		public static Recipe.RecipeType GetBackupRecipeType(this RecipeAmountMessage message)
		{
			return (Recipe.RecipeType) message.backupRecipeType;
		}

		/// <summary>
		/// None matches only when no bits are set, the same rule as Recipe.HasState.
		/// </summary>
		public static bool HasStateSet(this RecipeAmountMessage message, Recipe.RecipeStateSet state)
		{
			Recipe.RecipeStateSet theState = (Recipe.RecipeStateSet) message.recipeStateSet;
			if (theState == Recipe.RecipeStateSet.RecipeStateSetNone && state == Recipe.RecipeStateSet.RecipeStateSetNone)
			{
				return true;
			}
			return ((theState & state) != 0);
		}
		
		/// <summary>
		/// Unlike HasStateSet, None never matches here, because nothing ANDed with zero is
		/// non-zero.
		/// </summary>
		public static bool HasState(this RecipeAmountMessage message, Recipe.RecipeState state_)
		{
			Recipe.RecipeState theState = (Recipe.RecipeState) message.recipeState;
			return ((theState & state_) != 0);
		}	
	};

}
