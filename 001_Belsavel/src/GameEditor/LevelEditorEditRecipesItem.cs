/*
 * Shows one recipe of the level editor's recipe list and forwards taps on it to the owning
 * LevelEditorEditRecipesUIController. Setup fills whichever Text and Image references are assigned
 * from a RecipeAmountMessage, turns state flags into YES, MAYBE or NO, and turns the plate number
 * into a name. Reset clears those references so the item can be reused for another recipe.
 * Configure must supply the controller before OnItemTap or OnDeleteTap run, since both call
 * through _controller, and Index is the value handed back to it.
 */
using Belsavel.Core;
using Belsavel.Game;
using UnityEngine;
using UnityEngine.UI;
using Belsavel.UI;

namespace Belsavel.GameEditor
{
    public class LevelEditorEditRecipesItem : MonoBehaviour, ICollectionViewElement, IConfigurable<LevelEditorEditRecipesUIController>
    {
        /// <summary>
        /// Setup checks each of these references for null and skips it when it is not assigned.
        /// </summary>
        [SerializeField]
        private Text _index;
        [SerializeField]
        private Image _image;
        [SerializeField]
        private Text _amount;
        [SerializeField]
        private Text _babyId;
        [SerializeField]
        private Text _thirsty;
        [SerializeField]
        private Text _wave;
        [SerializeField]
        private Text _sleepy;
        [SerializeField]
        private Text _butterfly;
        [SerializeField]
        private Text _plate;
        /// <summary>
        /// The two labels are used without a null check whenever _sleepy or _wave is assigned, so
        /// each must be assigned along with its value field.
        /// </summary>
        [SerializeField]
        private Text _sleepyLabel;
        [SerializeField]
        private Text _waveLabel;
        
        /// <summary>
        /// Set from outside and passed back to the controller on each tap; Setup does not change
        /// it.
        /// </summary>
        public int Index { get; set; }

        /// <summary>
        /// levelType decides whether the wave and sleepy rows are visible; the other rows are shown
        /// for every level type.
        /// </summary>
        public void Setup(LevelType levelType, RecipeAmountMessage recipe)
        {
            //Set Image to Recipe Selection Type
            if (_image != null)
            {
                // The sprite comes from the controller's shared RecipeTypeImages table, keyed by
                // recipe.recipeType cast to Recipe.RecipeType, and is loaded asynchronously.
                _image.AsyncLoadSprite(LevelEditorEditRecipesUIController.RecipeTypeImages[(Recipe.RecipeType)recipe.recipeType], null);
            }

            //Set Label to Recipe Index
            if (_index != null)
            {
                _index.text = recipe.index.ToString();
            }

            //Set Label to Recipe Amount
            if (_amount != null)
            {
                _amount.text = recipe.amount.ToString();
            }

            if (_babyId != null)
            {
                _babyId.text = recipe.babyId.ToString();
            }

            //Set Thirsty Label
            if (_thirsty != null)
            {
                // Three-way display: without the thirsty state set the answer is NO; with it,
                // HasState picks YES, otherwise MAYBE.
                if (recipe.HasStateSet(Recipe.RecipeStateSet.RecipeStateSetThirsty))
                {
                    if (recipe.HasState(Recipe.RecipeState.RecipeStateThirsty))
                    {
                        _thirsty.text = "YES";
                    }
                    else
                    {
                        _thirsty.text = "MAYBE";
                    }
                }
                else
                {
                    _thirsty.text = "NO";
                }
            }

            //Set Sleepy and Wave
            if (_wave != null)
            {
                // The wave row is shown only for Wave levels, with waveId as its value; for other
                // types both the label and value objects are deactivated.
                if (levelType == LevelType.Wave)
                {
                    _waveLabel.gameObject.SetActive(true);
                    _wave.gameObject.SetActive(true);
                    _waveLabel.text = "Wave";
                    _wave.text = recipe.waveId.ToString();
                }
                else
                {
                    _waveLabel.gameObject.SetActive(false);
                    _wave.gameObject.SetActive(false);
                }
            }
           
            if (_sleepy != null)
            {
                // Shown only for Sleepy levels, with the same NO, MAYBE and YES rule as thirsty
                // applied to the sleepy state.
                if (levelType == LevelType.Sleepy)
                {
                    _sleepyLabel.gameObject.SetActive(true);
                    _sleepy.gameObject.SetActive(true);
                    _sleepyLabel.text = "Asleep";
                    if (recipe.HasStateSet(Recipe.RecipeStateSet.RecipeStateSetSleepy))
                    {
                        if (recipe.HasState(Recipe.RecipeState.RecipeStateSleepy))
                        {
                            _sleepy.text = "YES";
                        }
                        else
                        {
                            _sleepy.text = "MAYBE";
                        }
                    }
                    else
                    {
                        _sleepy.text = "NO";
                    }
                }
                else
                {
                    _sleepyLabel.gameObject.SetActive(false);
                    _sleepy.gameObject.SetActive(false);
                }
            }

            if (_butterfly != null)
            {
                // Unlike wave and sleepy, butterfly state is shown for every level type.
                if (recipe.HasStateSet(Recipe.RecipeStateSet.RecipeStateSetButterfly))
                {
                    if (recipe.HasState(Recipe.RecipeState.RecipeStateButterfly))
                    {
                        _butterfly.text = "YES";
                    }
                    else
                    {
                        _butterfly.text = "MAYBE";
                    }
                }
                else
                {
                    _butterfly.text = "NO";
                }
            }

            //if theres a plate
            if (_plate != null)
            {
                // recipe.plate is an int compared with the Plate values, and any unlisted number
                // also shows NONE.
                switch (recipe.plate)
                {
                    case ((int)Plate.NoPlate):
                        _plate.text = "NONE";
                        break;
                    case ((int)Plate.NormalPlate):
                        _plate.text = "NORMAL";
                        break;
                    case ((int)Plate.SilverPlate):
                        _plate.text = "SILVER";
                        break;
                    case ((int)Plate.GoldPlate):
                        _plate.text = "GOLD";
                        break;
                    case ((int)Plate.HolidayPlate):
                        _plate.text = "HOLIDAY";
                        break;
                    default:
                        _plate.text = "NONE";
                        break;
                }
            }
        }

        /// <summary>
        /// Clears texts and the sprite but leaves _plate and the active state of the wave and
        /// sleepy rows unchanged; Setup sets those again.
        /// </summary>
        public void Reset()
        {
            if (_image != null)
            {
                _image.sprite = null;
            }

            if (_index != null)
            {
                _index.text = string.Empty;
            }

            if (_amount != null)
            {
                _amount.text = string.Empty;
            }

            if (_babyId != null)
            {
                this._babyId.text = string.Empty;
            }

            if (_thirsty != null)
            {
                _thirsty.text = string.Empty;
            }

            if (_wave != null)
            {
                _wave.text = string.Empty; ;
            }

            if (_sleepy != null)
            {
                _sleepy.text = string.Empty; ;
            }

            if (_butterfly != null)
            {
                _butterfly.text = string.Empty;
            }

            if (_waveLabel != null)
            {
                _waveLabel.text = string.Empty;
            }

            if (_sleepyLabel != null)
            {
                _sleepyLabel.text = string.Empty;
            }
        }

        /// <summary>
        /// Passes the tapped button along with Index so the controller knows which recipe was
        /// chosen.
        /// </summary>
        public void OnItemTap(Button button)
        {
            _controller.RecipeItemTapped(button,Index);
        }

        public void OnDeleteTap()
        {
            _controller.RecipeDeleteTapped(Index);
        }

        private LevelEditorEditRecipesUIController _controller;

        /// <summary>
        /// Stores the controller that both tap handlers call.
        /// </summary>
        public void Configure(LevelEditorEditRecipesUIController controller)
        {
            _controller = controller;
        }
    }

}
