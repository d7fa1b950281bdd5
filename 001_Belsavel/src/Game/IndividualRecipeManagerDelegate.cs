/*
 * Tracks the recipes for one level in a waiting queue and a HUD list of up to three, and records
 * every recipe ever queued. SetupRecipesInHud fills the HUD from the head of the queue.
 * UpdateVisibleRecipes then marks completed recipes happy and refills the slots of babies that
 * have exited.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Belsavel.Core;


namespace Belsavel.Game
{
    public class IndividualRecipeManagerDelegate : IRecipeManagerDelegate
    {
        private List<Recipe> _queuedRecipes;

        public IList QueuedRecipes
        {
            get
            {
                return _queuedRecipes;
            }
        }

        public List<Recipe> RecipesInHud { get; set; }
        /// <summary>
        /// Gets every recipe passed to AddToQueuedRecipes and is never trimmed here.
        /// </summary>
        public List<Recipe> AllRecipes { get; set; }

        public IndividualRecipeManagerDelegate()
        {
            _queuedRecipes = new List<Recipe>();
            AllRecipes = new List<Recipe> ();
        }

        public void AddToQueuedRecipes(Recipe recipe, int wave)
        {
            _queuedRecipes.Add(recipe);
            AllRecipes.Add(recipe);
        }

        /// <summary>
        /// Replaces the HUD list and moves up to three recipes from the head of the queue, in
        /// order. With five queued, three move and two stay. This must run before any method that
        /// reads RecipesInHud.
        /// </summary>
        public void SetupRecipesInHud()
        {
            RecipesInHud = new List<Recipe>();
            int count = UnityEngine.Mathf.Min(3, _queuedRecipes.Count);
            for (int i = 0; i < count; ++i)
            {
                RecipesInHud.Add(_queuedRecipes[0]);
                _queuedRecipes.RemoveAt(0);
            }
        }

        
        /// <summary>
        /// Reused and cleared on each call. Exited recipes gather here so that RecipesInHud isn't
        /// changed while the first loop walks it.
        /// </summary>
        private List<Recipe> _recipesToRemove = new List<Recipe>();
        public void UpdateVisibleRecipes(RecipeManager manager)
        {   
            _recipesToRemove.Clear();
            
            for (int i = 0; i < RecipesInHud.Count; ++i)
            {
                var recipe = RecipesInHud[i];
                if (recipe.babyController.State == BabyController.BabyState.BabyStateExit)
                {
                    _recipesToRemove.Add(recipe);
                }
                else if (recipe.IsComplete())
                {
                    // The happy state is only forced from an idle state; other states are left as
                    // they are.
                    recipe.babyController.recipeCompleted = true;
                    
                    //Triggers the first fire of animation
                    if (recipe.babyController.State == BabyController.BabyState.BabyStateIdleSit || 
                            recipe.babyController.State == BabyController.BabyState.BabyStateIdleStand)
                    {
                        recipe.babyController.State = BabyController.BabyState.BabyStateHappy;
                    }
                }
            }

            if (_recipesToRemove.Count == 0)
            {
                return;
            }

            bool queueMoved = false;
            for (int i = 0; i < _recipesToRemove.Count; ++i)
            {
                var recipe = _recipesToRemove[i];
                // The index is looked up again for each recipe because an earlier RemoveAt can
                // shift the slots.
                var index = RecipesInHud.IndexOf(recipe);

                if (QueuedRecipes.Count > 0)
                {
                    var newRecipe = _queuedRecipes[0];

                    //Do this here so that it doesnt mess up the recipe index
                    newRecipe.AdjustResourceAmountIfNecessaryForRecipe();
                    
                    // The new recipe keeps the exited one's slot. HUD [A,B,C] with B exited and
                    // queue [D] becomes [A,D,C]; with an empty queue it becomes [A,C].
                    RecipesInHud[index] = newRecipe;
                    _queuedRecipes.RemoveAt(0);
                    queueMoved = true;
                }
                else
                {
                    RecipesInHud.RemoveAt(index);
                }
            }

            // Only a refill fires the event, so that babies are set up for the incoming recipes.
            if (queueMoved == true)
            {
                AppGameController.TriggerOnBabiesNeedUpdating();
            }
        }

        /// <summary>
        /// Queued recipes all count as incomplete. HUD [done, open, open] with two queued gives 2 +
        /// 2 = 4.
        /// </summary>
        public int NumberOfIncompleteRecipes()
        {
            int numIncomplete = 0;
            for (int i = 0; i < RecipesInHud.Count; ++i)
            {
                var recipe = RecipesInHud[i];
                if (recipe.IsComplete() == false)
                {
                    ++numIncomplete;
                }
            }
            numIncomplete += _queuedRecipes.Count;
            return numIncomplete;
        }
        
        public bool HasRecipesCompletedPendingAnimation()
        {
                for (int i = 0; i < RecipesInHud.Count; ++i)
                {
                        var recipe = RecipesInHud[i];
                        if (recipe.IsCompletePendingAnimation())
                        {
                                return true;
                        }
                }
                return false;
        }
   
    }
}
