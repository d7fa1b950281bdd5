/*
 * Feeds recipes to the HUD in waves. Recipes are queued under a wave index; SetupRecipesInHud
 * takes up to three from wave 0. UpdateVisibleRecipes, called again and again, waits until no HUD
 * recipe still needs ingredients, makes those babies happy and signals them to exit, then loads
 * the whole next wave once every exiting baby has reached the exited state. _exitingBabies carries
 * the babies still leaving from one call to the next.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Belsavel.Game
{

  public class WaveRecipeManagerDelegate: IRecipeManagerDelegate {

    private List<List<Recipe>> _queuedRecipes;
    private List<Recipe> _exitingBabies = new List<Recipe>();

    public WaveRecipeManagerDelegate() {
      _queuedRecipes = new List<List<Recipe>>();
      AllRecipes = new List<Recipe>();
    }

    public IList QueuedRecipes {
      get { return _queuedRecipes; }
    }

    public List<Recipe> RecipesInHud { get; set; }

    public List<Recipe> AllRecipes { get; set; }

    public void AddToQueuedRecipes(Recipe recipe, int wave) {
      // Pads with empty waves: adding first to wave 2 creates waves 0, 1 and 2, and the empty ones
      // stay queued.
      while ( wave >= _queuedRecipes.Count ) {
        _queuedRecipes.Add(new List<Recipe>());
      }
      _queuedRecipes[wave].Add(recipe);
      AllRecipes.Add(recipe);
    }

    public void SetupRecipesInHud() {
      RecipesInHud = new List<Recipe>();
      if ( _queuedRecipes.Count == 0 ) {
        return;
      }

      var baseRecipes = _queuedRecipes[0];
      // A wave 0 of 5 recipes puts 3 in the HUD and leaves 2 at wave 0, which then arrive as the
      // next wave; an empty wave 0 is simply dropped.
      var numberOfRecipesUpTo3 = Mathf.Min(3, baseRecipes.Count);
      for ( int i = 0; i < numberOfRecipesUpTo3; ++i ) {
        RecipesInHud.Add(baseRecipes[i]);
      }
      
      baseRecipes.RemoveRange(0, numberOfRecipesUpTo3);
      if ( baseRecipes.Count == 0 ) {
        _queuedRecipes.RemoveAt(0);
      }
    }

    public void UpdateVisibleRecipes(RecipeManager manager) {
      // Despite the name, this turns true as soon as any HUD recipe still has a positive amount,
      // and then the method returns early.
      bool hasAllRecipes = false;
      for ( int i = 0; i < RecipesInHud.Count; ++i ) {
        Recipe hudRecipe = RecipesInHud[i];
        if ( hudRecipe.CurrentRecipeAmount > 0 ) {
          hasAllRecipes = true;
        }
        else if ( hudRecipe.babyController.babyView != null ) {
          // Finished recipes hide their bubble even while others are still being filled.
          hudRecipe.babyController.babyView.SetRecipeBubbleHidden(true, false);
        }
      }
      if ( hasAllRecipes ) {
        return;
      }
      
      for ( int i = 0; i < RecipesInHud.Count; ++i ) {
        RecipesInHud[i].babyController.State = BabyController.BabyState.BabyStateHappy;
      }
      
      if ( RecipesInHud.Count > 0 ) {
        _exitingBabies.Clear();
        _exitingBabies.AddRange(RecipesInHud);
        RecipeManager.TriggerOnBabiesCanExit();
        RecipesInHud.Clear();
      }

      // Walks backwards so RemoveAt does not skip the element after a removed one.
      for ( int i = _exitingBabies.Count-1; i >= 0; --i ) {
        if ( _exitingBabies[i].babyController.State == BabyController.BabyState.BabyStateExited ) {
          _exitingBabies.RemoveAt(i);
        }
      }
      
      bool anyRecipeAdded = false;
      // The next wave loads only after every exiting baby has left, and it loads whole, without
      // the cap of three; an empty queued wave is removed without adding anything.
      if ( _exitingBabies.Count == 0 && QueuedRecipes.Count > 0 ) {
        var recipes = _queuedRecipes[0];
        for ( int i = 0; i < recipes.Count; ++i ) {
          var recipe = recipes[i];
          recipe.AdjustResourceAmountIfNecessaryForRecipe();
          RecipesInHud.Add(recipe);

          anyRecipeAdded = true;
        }
        
        _queuedRecipes.RemoveAt(0);
      }

      if ( anyRecipeAdded ) {        
        AppGameController.TriggerOnBabiesNeedUpdating();
      }
    }
    
    public int NumberOfIncompleteRecipes() {
      int numberOfRecipesLeft = 0;
      // Counts incomplete HUD recipes plus every recipe still queued in any wave.
      for ( int i = 0; i < RecipesInHud.Count; ++i ) {
        Recipe hudRecipe = RecipesInHud[i];
        if ( !hudRecipe.IsComplete() ) {
          numberOfRecipesLeft += 1;
        }
      }

      for ( int i = 0; i < _queuedRecipes.Count; ++i ) {
        numberOfRecipesLeft += _queuedRecipes[i].Count;
      }
      return numberOfRecipesLeft;
    }

    public bool HasRecipesCompletedPendingAnimation() {
      // Gives true for an empty HUD list.
      for ( int i = 0; i < RecipesInHud.Count; ++i ) {
        Recipe hudRecipe = RecipesInHud[i];
        if ( !hudRecipe.IsCompletePendingAnimation() ) {
          return false;
        }
      }
      return true;
    }
  }

}
