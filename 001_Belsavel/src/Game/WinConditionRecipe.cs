/*
 * Win condition for recipe levels, wrapping a RecipeManager set up from the level data and board.
 * Most members pass straight through to it; UpdateForRecipe and CompleteGoal also call WinGame.
 * ProcessPendingTileRemovals decides where each removed tile flies: to its nearest vortex, to a
 * recipe, or out as a breakable toy for the orangutan. Reset clears the animation list and the
 * manager.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Belsavel.Game {

  [Serializable]
  public class WinConditionRecipe {
    private BoardAnimationList _animations = new BoardAnimationList();
    private RecipeManager _recipeManager = new RecipeManager();

    public WinConditionRecipe(AppLevelDataMessage levelData, AppPuzzleBoard board) {
      _recipeManager.SetupForLevel(levelData, board);
    }

    public void UpdateForRecipe(Recipe recipe) {
      _recipeManager.AddTileToRecipe(recipe);

      // The goal is checked after every added tile, so the tile that completes the last recipe
      // wins the game.
      if ( ReachedGoal() ) {
        AppGameController.Instance.WinGame();
      }
    }

    public void UpdateProgressWithTileRemoval(TileSlot tileSlot, AppGameController gameController, AppBoardController boardController, MatchedTiles match, ITilePrimaryProperty primaryProperty) {
      gameController.AddPendingRemoval(tileSlot, match, primaryProperty);
    }
    
    public void UpdateProgressWithSlotPropertyRemoval(TileSlot tileSlot, AppGameController gameController, AppBoardController boardController, TileSlotProperty property) {
      gameController.AddPendingSlotPropertyRemoval(tileSlot, property);
    }

    /// <summary>
    /// Fixed answers: a single match is never reported as completing the goal, and there is no
    /// progress text.
    /// </summary>
    public bool CanProgressBeCompleteWithMatch(MatchedTiles match) {
      return false;
    }
    
    public string GoalProgress() {
      return "";
    }
    
    public int WinConditionRemaining() {
      return _recipeManager.NumberOfIncompleteRecipes();
    }

    public void ProcessPendingTileRemovals(List<PendingRemoval> pendingRemovals, AppGameController gameController) {
      // Collected tiles are keyed by the pending removal's index, which the recipe branch below
      // looks up.
      RecipeManager.CollectedTiles usefulCollection = _recipeManager.RecipeTypesForCollectedTypes(pendingRemovals);
      List<RecipeManager.CollectedTile> recipesToTellThatVortexWillBeRemoved = new List<RecipeManager.CollectedTile>();
      for ( int i = 0; i < pendingRemovals.Count; ++i ) {
        PendingRemoval pendingRemoval = pendingRemovals[i];
        GameObject removeView = pendingRemoval.slot.gameObject;
        var nearestVortex = gameController.NearestVortexForRecipeIngredient(removeView, pendingRemoval.recipeIngredient);
        // A nearby vortex takes the tile first, unless that tile was itself emitted from a vortex.
        if ( !pendingRemoval.emittedFromVortex && nearestVortex != null ) {
          // Without a match there is no removal delay, so the flight starts at once.
          var delay = pendingRemoval.match == null ? 0 : pendingRemoval.match.RemovalDelay;
          gameController.AddFlyingVortexAmount(
            nearestVortex,
            pendingRemoval.recipeIngredient,
            pendingRemoval.slot, delay,
            width: 1, height: 1
          );
        }
        else if ( usefulCollection.recipes.ContainsKey(pendingRemoval.index) ) {
          var collectedTile = usefulCollection.recipes[pendingRemoval.index];
          
          if ( collectedTile.emittedFromVortex ) {
            recipesToTellThatVortexWillBeRemoved.Add(collectedTile);
          }

          // Staggers flights by 0.05 seconds per collected index: index 2 with a removal delay of
          // 0.3 starts at 0.4.
          var delay = collectedTile.removalDelay + collectedTile.index * 0.05f;
          gameController.AddFlyingRecipeAmount(this, collectedTile, delay, width: 1, height: 1);
        }
        else if (pendingRemoval.recipeIngredient.FulfillsRecipe(Recipe.RecipeType.RecipeTypeOrangutanBreakable) 
                   && pendingRemoval.match != null 
                   && pendingRemoval.match.activatingSpecial != null 
                   && pendingRemoval.match.activatingSpecial.removedByOrangutan) {
          // it's a breakable toy
          var start = pendingRemoval.slot.transform.position;
          
          // No need to delay to let the vortex charge for toys.
          gameController.AddFlyingBreakableOrangutanAmount(
            start,
            BabyView.exitPosition,
            pendingRemoval.recipeIngredient.FlyingIngredientImage,
            delay: 0f);
        }
      }

      // Babies are told about vortex removal only after every flight has been queued.
      if ( recipesToTellThatVortexWillBeRemoved.Count > 0 ) {
        for ( int i = 0; i < recipesToTellThatVortexWillBeRemoved.Count; ++i ) {
          recipesToTellThatVortexWillBeRemoved[i].recipe.babyController.VortexRemoved();
        }
      }
    }

    public List<Recipe> RecipesInHud() {
      return _recipeManager.RecipesInHud;
    }

    public void UpdateHudForGopherEntry(AppPuzzleBoard board) {
      _recipeManager.EnterGopherMode(board);
    }

    public void UpdateHudForGopherExit() {
      _recipeManager.ExitGopherMode();
    }

    public Recipe PriorityRecipe() {
      return _recipeManager.gopherRecipe;
    }

    /// <summary>
    /// Exists checks the stored original recipe, while IsShowing checks the gopher recipe currently
    /// displayed.
    /// </summary>
    public bool PriorityRecipeExists() {
      return _recipeManager.gopherOriginalRecipe != null;
    }

    public bool PriorityRecipeIsShowing() {
      return _recipeManager.gopherRecipe != null;
    }

    public bool IsRecipeType(IRecipeIngredient recipeIngredient, TileSlot slot) {
      return _recipeManager.IsRecipeType(recipeIngredient, slot);
    }

    public void UpdateVisibleRecipes() {
      _recipeManager.UpdateVisibleRecipes();
    }

    public int QueuedRecipeCount() {
      return _recipeManager.QueuedRecipes.Count;
    }

    public void ClearRecipeStateForVisibleRecipesOfTypeRecipes(Recipe.RecipeState recipeState, Recipe.RecipeType recipeType) {
      _recipeManager.ClearRecipeStateForVisibleRecipesOfTypeRecipes(recipeState, recipeType);
    }

    public void ClearRecipeStateForAllVisibleRecipes(Recipe.RecipeState recipeState) {
      _recipeManager.ClearRecipeStateForAllVisibleRecipes(recipeState);
    }

    public bool HasEarnedBabyRewards() {
      return _recipeManager.BabiesAcquirable().Count > 0;
    }

    /// <summary>
    /// Waits on the baby controllers of the recipes in the HUD at the time of the call; recipes
    /// added later are not waited on.
    /// </summary>
    public IEnumerator WaitForInitialization(MonoBehaviour parent) {
      List<Belsavel.Core.Initialization.IInitializable> initializables = new List<Belsavel.Core.Initialization.IInitializable>();

      for ( int i = 0; i < _recipeManager.RecipesInHud.Count; ++i ) {
        initializables.Add(_recipeManager.RecipesInHud[i].babyController);
      }
      
      yield return parent.StartCoroutine(new Belsavel.Core.Initialization.WaitForInitialization(initializables));
    }

    public List<Recipe> FirstNRecipesThatCanBeCleared(Recipe.RecipeState recipeState, int n) {
      return _recipeManager.FirstNRecipesThatCanBeCleared(recipeState, n);
    }

    public List<int> BabiesAcquirable() {
      return _recipeManager.BabiesAcquirable();
    }

    public void BringBabiesBackForEncore(GameObject recipeHolder, AppPuzzleBoard board) {
      _recipeManager.BringBabiesBackForEncore(recipeHolder, board);
    }

    public bool IsBabiesEncoreComplete() {
      return _recipeManager.IsBabiesEncoreComplete();
    }

    public void UpdateBlockedState(List<TilePrimaryPropertyVortex> breakableVortices) {
      _recipeManager.UpdateBlockedState(breakableVortices);
    }

    public bool HasTilesFlyingToRecipe() {
      return _recipeManager.HasTilesFlyingToRecipe();
    }

    public List<Butterfly> ClearableButterflies() {
      return _recipeManager.ClearableButterflies();
    }

    /// <summary>
    /// Marks the manager complete and wins without checking ReachedGoal.
    /// </summary>
    public void CompleteGoal() {
      _recipeManager.Complete();
      AppGameController.Instance.WinGame();
    }

    public bool ReachedGoal() {
      return _recipeManager.IsComplete();
    }

    public void Reset() {
      _animations.Clear();
      _recipeManager.Clear();
    }
  }
}
