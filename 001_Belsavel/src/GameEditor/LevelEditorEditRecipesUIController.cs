/*
 * Drives a level-editor panel that lists, adds, edits and deletes recipe entries in the edited
 * level's goal. The goal keeps recipes as a list of dictionaries, each mapping a
 * RecipeAmountMessage to its amount, and every message carries an index that counts across the
 * whole list. The collection view reads that flat numbering through GetElementsCount and
 * GetElementData. Form controls are filled by SetupRecipe and read back by ConstructRecipeMessage,
 * and the add/update button's label decides whether OnRecipeAddUpdateTapped adds or replaces an
 * entry. Start must wire this object into the collection view before any reload.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Belsavel.Core;
using Belsavel.Core.Protobuf;
using Belsavel.Game;
using Belsavel.UI;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavel.GameEditor 
{
	public class LevelEditorEditRecipesUIController : MonoBehaviour, ICollectionElementDataProvider<RecipeAmountMessage>, ICollectionElementCallbackSubscriber, ICollectionViewDataProvider
	{
		/// <summary>
		/// Button labels that also act as the panel's mode: OnRecipeAddUpdateTapped compares the
		/// label text against these to pick AddRecipe or UpdateRecipe.
		/// </summary>
		public const string ADD_BUTTON_STR = "Add Button";
		public const string UPDATE_BUTTON_STR = "Update Button";

		[SerializeField] private GridLayoutGroup _recipeLayout;
		[SerializeField] private CollectionView _recipeCollectionView;
		[SerializeField] private GameObject _recipeTypeContent;

		[SerializeField] private InputField _amountInputField;
		[SerializeField] private InputField _waveInputField;
		[SerializeField] private InputField _babyIdInputField;
		[SerializeField] private Button _sleepyButton;
		[SerializeField] private Button _thirstyButton;
		[SerializeField] private Button _butterflyButton;
		[SerializeField] private Button _plateButton;

		[SerializeField] private Text _waveLabel;
		[SerializeField] private Text _sleepyLabel;

		[SerializeField] private Image _recipeTypeImage;
		[SerializeField] private Button _addUpdateButton;
		
		/// <summary>
		/// Button whose label OnDropdownItemTapped overwrites; it is set through SetCurrentButton
		/// and must be assigned before a dropdown item is tapped.
		/// </summary>
		private Button _currentDropdownButton;
		/// <summary>
		/// List item currently loaded into the form, or null in add mode; tapping it again switches
		/// back to add mode.
		/// </summary>
		private Button _currentItemButton;

		/// <summary>
		/// Recipe.RecipeType chosen in the palette or loaded from a message, stored as int because
		/// that is how ConstructRecipeMessage writes it into recipeType.
		/// </summary>
		private int _recipeType;
		/// <summary>
		/// Global index of the entry being edited, taken from the message in
		/// SetupRecipe(RecipeAmountMessage) and matched by UpdateRecipe.
		/// </summary>
		private int _updateIndex;

		private static Dictionary<Recipe.RecipeType,string> _recipeTypeImages;
		/// <summary>
		/// Built on first access and then shared by all instances; both the palette and the preview
		/// image look up sprite names here. Looking up a type that is not a key makes the indexer
		/// throw KeyNotFoundException.
		/// </summary>
		public static Dictionary<Recipe.RecipeType,string> RecipeTypeImages
		{
			get
			{
				if (_recipeTypeImages == null)
				{
					_recipeTypeImages = new Dictionary<Recipe.RecipeType,string>();
					_recipeTypeImages.Add(Recipe.RecipeType.RecipeTypeNone, "normal.png");
					_recipeTypeImages.Add(Recipe.RecipeType.RecipeTypeTile1,"editor_recipe_1.png");
					_recipeTypeImages.Add(Recipe.RecipeType.RecipeTypeTile2, "editor_recipe_6.png");
					_recipeTypeImages.Add(Recipe.RecipeType.RecipeTypeTile3, "editor_recipe_11.png");
					_recipeTypeImages.Add(Recipe.RecipeType.RecipeTypeTile4, "editor_recipe_16.png");
					_recipeTypeImages.Add(Recipe.RecipeType.RecipeTypeTile5, "editor_recipe_21.png");
					_recipeTypeImages.Add(Recipe.RecipeType.RecipeTypeTile6, "editor_recipe_26.png");
					_recipeTypeImages.Add(Recipe.RecipeType.RecipeTypeSpecialTileMin, "editor_recipe_31.png");
					_recipeTypeImages.Add(Recipe.RecipeType.RecipeTypeSpecialTile4RowType1, "editor_recipe_2.png");
					_recipeTypeImages.Add(Recipe.RecipeType.RecipeTypeSpecialTile4RowType2, "editor_recipe_7.png");
					_recipeTypeImages.Add(Recipe.RecipeType.RecipeTypeSpecialTile4RowType3, "editor_recipe_12.png");
					_recipeTypeImages.Add(Recipe.RecipeType.RecipeTypeSpecialTile4RowType4, "editor_recipe_17.png");
					_recipeTypeImages.Add(Recipe.RecipeType.RecipeTypeSpecialTile4RowType5, "editor_recipe_22.png");
					_recipeTypeImages.Add(Recipe.RecipeType.RecipeTypeSpecialTile4RowType6, "editor_recipe_27.png");
					_recipeTypeImages.Add(Recipe.RecipeType.RecipeTypeSpecialTile4ColumnAny, "editor_recipe_32.png");
					_recipeTypeImages.Add(Recipe.RecipeType.RecipeTypeSpecialTile4ColumnType1, "editor_recipe_3.png");
					_recipeTypeImages.Add(Recipe.RecipeType.RecipeTypeSpecialTile4ColumnType2, "editor_recipe_8.png");
					_recipeTypeImages.Add(Recipe.RecipeType.RecipeTypeSpecialTile4ColumnType3, "editor_recipe_13.png");
					_recipeTypeImages.Add(Recipe.RecipeType.RecipeTypeSpecialTile4ColumnType4, "editor_recipe_18.png");
					_recipeTypeImages.Add(Recipe.RecipeType.RecipeTypeSpecialTile4ColumnType5, "editor_recipe_23.png");
					_recipeTypeImages.Add(Recipe.RecipeType.RecipeTypeSpecialTile4ColumnType6, "editor_recipe_28.png");
					_recipeTypeImages.Add(Recipe.RecipeType.RecipeTypeSpecialTile4SquareAny, "editor_recipe_33.png");
					_recipeTypeImages.Add(Recipe.RecipeType.RecipeTypeSpecialTile4SquareType1, "editor_recipe_4.png");
					_recipeTypeImages.Add(Recipe.RecipeType.RecipeTypeSpecialTile4SquareType2, "editor_recipe_9.png");
					_recipeTypeImages.Add(Recipe.RecipeType.RecipeTypeSpecialTile4SquareType3, "editor_recipe_14.png");
					_recipeTypeImages.Add(Recipe.RecipeType.RecipeTypeSpecialTile4SquareType4, "editor_recipe_19.png");
					_recipeTypeImages.Add(Recipe.RecipeType.RecipeTypeSpecialTile4SquareType5, "editor_recipe_24.png");
					_recipeTypeImages.Add(Recipe.RecipeType.RecipeTypeSpecialTile4SquareType6, "editor_recipe_29.png");
					_recipeTypeImages.Add(Recipe.RecipeType.RecipeTypeSpecialTile5CrossAny, "editor_recipe_34.png");
					_recipeTypeImages.Add(Recipe.RecipeType.RecipeTypeSpecialTile5CrossType1, "editor_recipe_5.png");
					_recipeTypeImages.Add(Recipe.RecipeType.RecipeTypeSpecialTile5CrossType2, "editor_recipe_10.png");
					_recipeTypeImages.Add(Recipe.RecipeType.RecipeTypeSpecialTile5CrossType3, "editor_recipe_15.png");
					_recipeTypeImages.Add(Recipe.RecipeType.RecipeTypeSpecialTile5CrossType4, "editor_recipe_20.png");
					_recipeTypeImages.Add(Recipe.RecipeType.RecipeTypeSpecialTile5CrossType5, "editor_recipe_25.png");
					_recipeTypeImages.Add(Recipe.RecipeType.RecipeTypeSpecialTile5CrossType6, "editor_recipe_30.png");
					_recipeTypeImages.Add(Recipe.RecipeType.RecipeTypeSpecialTile5Row, "editor_recipe_35.png");
					_recipeTypeImages.Add(Recipe.RecipeType.RecipeTypeMiningRecipe, "breakable_mining1_texture.png");
					_recipeTypeImages.Add(Recipe.RecipeType.RecipeTypeTileObstacleBreakable, "breakable1_texture.png");
					_recipeTypeImages.Add(Recipe.RecipeType.RecipeTypeTileSlotHoney, "honey_texture.png");
					_recipeTypeImages.Add(Recipe.RecipeType.RecipeTypeThirstyRecipe, "editor_obstacle_13.png");
					_recipeTypeImages.Add(Recipe.RecipeType.RecipeTypeMorphAny, "editor_obstacle_30.png");
					_recipeTypeImages.Add(Recipe.RecipeType.RecipeTypeMorphType1, "editor_obstacle_31.png");
					_recipeTypeImages.Add(Recipe.RecipeType.RecipeTypeMorphType2, "editor_obstacle_32.png");
					_recipeTypeImages.Add(Recipe.RecipeType.RecipeTypeMorphType3, "editor_obstacle_33.png");
					_recipeTypeImages.Add(Recipe.RecipeType.RecipeTypeMorphType4, "editor_obstacle_34.png");
					_recipeTypeImages.Add(Recipe.RecipeType.RecipeTypeMorphType5, "editor_obstacle_35.png");
					_recipeTypeImages.Add(Recipe.RecipeType.RecipeTypeMorphType6, "editor_obstacle_36.png");
					_recipeTypeImages.Add(Recipe.RecipeType.RecipeTypeTileObstacleSuperLayeredBreakable, "editor_obstacle_42.png");
					_recipeTypeImages.Add(Recipe.RecipeType.RecipeTypeOrangutanBreakable, "editor_obstacle_49.png");
					_recipeTypeImages.Add(Recipe.RecipeType.RecipeTypeSpreader, "editor_obstacle_37.png");
					_recipeTypeImages.Add(Recipe.RecipeType.RecipeTypeColoredAny, "editor_recipe_57.png");
				}
				return _recipeTypeImages;
			}
		}
		
		/// <summary>
		/// On the first activation Unity calls OnEnable before Start, so DataProvider is still
		/// unset and Start does the first reload. Later re-enables reload here so the list shows
		/// edits made while the panel was hidden.
		/// </summary>
		private void OnEnable()
		{
			if (_recipeCollectionView != null && _recipeCollectionView.DataProvider != null)
			{
				_recipeCollectionView.ReloadData();
			}
		}

		private void Start()
		{
			if (_recipeCollectionView != null)
			{
				_recipeCollectionView.ElementCallbackSubscriber = this;
				_recipeCollectionView.DataProvider = this;
				_recipeCollectionView.ReloadData();
			}
			PopulateRecipeTypes();
		}

		public void Refresh()
		{
			SetupRecipe();
		}

		/// <summary>
		/// GetComponentsInChildren without includeInactive skips inactive objects, so a hidden wave
		/// field keeps its text.
		/// </summary>
		public void Clear()
		{
			InputField[] inputs = GetComponentsInChildren<InputField>();

			foreach (InputField input in inputs)
			{
				input.text = "0";
			}
		}

		/// <summary>
		/// Resets the form to a blank new recipe and puts the button into add mode. It leaves
		/// _updateIndex and _currentItemButton as they were.
		/// </summary>
		private void SetupRecipe()
		{
			LevelType levelType = Singleton<EditorBoardController>.Instance.editedLevel.goal.levelType;

			if (_recipeTypeImage != null)
			{
				_recipeTypeImage.AsyncLoadSprite(RecipeTypeImages[Recipe.RecipeType.RecipeTypeNone]);
				_recipeType = (int)Recipe.RecipeType.RecipeTypeNone;
			}
			
			if (_amountInputField != null)
			{
				_amountInputField.text = "0";
			}

			if (_babyIdInputField != null)
			{
				_babyIdInputField.text = "0";
			}

			// The wave field only applies to Wave levels; elsewhere it is hidden, and
			// ConstructRecipeMessage does not read it.
			if (_waveInputField != null)
			{
				if (levelType == LevelType.Wave)
				{
					_waveInputField.gameObject.SetActive(true);
					_waveInputField.text = "0";
					_waveLabel.gameObject.SetActive(true);
				}
				else
				{
					_waveInputField.gameObject.SetActive(false);
					_waveLabel.gameObject.SetActive(false);
				}
			}

			if (_sleepyButton != null)
			{
				if (levelType == LevelType.Sleepy)
				{
					_sleepyButton.gameObject.SetActive(true);
					_sleepyButton.GetComponentInChildren<Text>().text = "No";
					_sleepyLabel.gameObject.SetActive(true);
				}
				else
				{
					_sleepyButton.gameObject.SetActive(false);
					_sleepyLabel.gameObject.SetActive(false);
				}
			}

			if (_thirstyButton != null)
			{
				_thirstyButton.GetComponentInChildren<Text>().text = "No";
			}

			if (_butterflyButton != null)
			{
				_butterflyButton.GetComponentInChildren<Text>().text = "No";
			}

			if (_plateButton != null)
			{
				_plateButton.GetComponentInChildren<Text>().text = "None";
			}	
			
			if (_addUpdateButton != null)
			{
				_addUpdateButton.GetComponentInChildren<Text>().text = ADD_BUTTON_STR;
			}
		}

		/// <summary>
		/// Loads an existing message into the form and records its index for UpdateRecipe. Each
		/// tri-state button shows "No" when the state-set bit is off, "Maybe" when that bit is on
		/// and the state bit off, and "Yes" when both are on. This is the inverse of
		/// ConstructRecipeMessage.
		/// </summary>
		private void SetupRecipe(RecipeAmountMessage recipeMessage)
		{
			LevelType levelType = Singleton<EditorBoardController>.Instance.editedLevel.goal.levelType;
			_updateIndex = recipeMessage.index;

			if (_recipeTypeImage != null)
			{
				_recipeTypeImage.AsyncLoadSprite(RecipeTypeImages[(Recipe.RecipeType)recipeMessage.recipeType]);
				_recipeType = recipeMessage.recipeType;
			}
			
			if (_amountInputField != null)
			{
				_amountInputField.text = recipeMessage.amount.ToString();
			}

			if (_babyIdInputField != null)
			{
				_babyIdInputField.text = recipeMessage.babyId.ToString();
			}

			if (_waveInputField != null)
			{
				if (levelType == LevelType.Wave)
				{
					_waveInputField.gameObject.SetActive(true);
					_waveInputField.text = recipeMessage.waveId.ToString();
					_waveLabel.gameObject.SetActive(true);
				}
				else
				{
					_waveInputField.gameObject.SetActive(false);
					_waveLabel.gameObject.SetActive(false);
				}
			}

			if (_sleepyButton != null)
			{
				if (levelType == LevelType.Sleepy)
				{
					if (recipeMessage.HasStateSet(Recipe.RecipeStateSet.RecipeStateSetSleepy))
					{
						_sleepyButton.gameObject.SetActive(true);

						if (recipeMessage.HasState(Recipe.RecipeState.RecipeStateSleepy))
						{
							_sleepyButton.GetComponentInChildren<Text>().text = "Yes";
						}
						else
						{
							_sleepyButton.GetComponentInChildren<Text>().text = "Maybe";
						}	
					}
					else
					{
						_sleepyButton.gameObject.SetActive(true);
						_sleepyButton.GetComponentInChildren<Text>().text = "No";
						_sleepyLabel.gameObject.SetActive(true);
					}
				}
				else
				{
					_sleepyButton.gameObject.SetActive(false);
					_sleepyLabel.gameObject.SetActive(false);
				}
			}

			if (_thirstyButton != null)
			{
				if (recipeMessage.HasStateSet(Recipe.RecipeStateSet.RecipeStateSetThirsty))
				{
					if (recipeMessage.HasState(Recipe.RecipeState.RecipeStateThirsty))
					{
						_thirstyButton.GetComponentInChildren<Text>().text = "Yes";
					}
					else
					{
						_thirstyButton.GetComponentInChildren<Text>().text = "Maybe";
					}
				}
				else
				{
					_thirstyButton.GetComponentInChildren<Text>().text = "No";
				}
			}

			if (_butterflyButton != null)
			{
				if (recipeMessage.HasStateSet(Recipe.RecipeStateSet.RecipeStateSetButterfly))
				{
					if (recipeMessage.HasState(Recipe.RecipeState.RecipeStateButterfly))
					{
						_butterflyButton.GetComponentInChildren<Text>().text = "Yes";
					}
					else
					{
						_butterflyButton.GetComponentInChildren<Text>().text = "Maybe";
					}
				}
				else
				{
					_butterflyButton.GetComponentInChildren<Text>().text = "No";
				}
			}

			if (_plateButton != null)
			{
				// Plate codes 0 to 4 map to None, Normal, Silver, Gold and Holiday; any other
				// value shows None.
				switch (recipeMessage.plate)
				{
					case 0:
						_plateButton.GetComponentInChildren<Text>().text = "None";
						break;
					case 1:
						_plateButton.GetComponentInChildren<Text>().text = "Normal";
						break;
					case 2:
						_plateButton.GetComponentInChildren<Text>().text = "Silver";
						break;
					case 3:
						_plateButton.GetComponentInChildren<Text>().text = "Gold";
						break;
					case 4:
						_plateButton.GetComponentInChildren<Text>().text = "Holiday";
						break;
					default:
						_plateButton.GetComponentInChildren<Text>().text = "None";
						break;
				}
			}
		}

		/// <summary>
		/// Copies the form into recipeMessage under the given global index. Convert.ToInt32 throws
		/// FormatException on non-numeric text. Only the sleepy, thirsty and butterfly bits are set
		/// or cleared; every other bit of recipeStateSet and recipeState keeps its value.
		/// </summary>
		private void ConstructRecipeMessage(LevelType levelType, RecipeAmountMessage recipeMessage, int index)
		{
			recipeMessage.recipeType = _recipeType;
			recipeMessage.index = index;
			
			if (_amountInputField != null)
			{
				recipeMessage.amount = Convert.ToInt32(_amountInputField.text);
			}

			if (_babyIdInputField != null)
			{
				recipeMessage.babyId = Convert.ToInt32(_babyIdInputField.text);
			}

			if (_waveInputField != null)
			{
				if (levelType == LevelType.Wave)
				{
					recipeMessage.waveId = Convert.ToInt32(_waveInputField.text);
				}
			}

			if (_sleepyButton != null)
			{
				// Sleepy bits are written only for Sleepy levels, so on other level types they are
				// left as they were in the message.
				if (levelType == LevelType.Sleepy)
				{
					// Any label other than "No" (for example "Maybe") turns the state-set bit on.
					// Only "Yes" also turns on the state bit.
					if (_sleepyButton.GetComponentInChildren<Text>().text != "No")
					{
						recipeMessage.recipeStateSet = recipeMessage.recipeStateSet | (int)Recipe.RecipeStateSet.RecipeStateSetSleepy;

						if (_sleepyButton.GetComponentInChildren<Text>().text == "Yes")
						{
							recipeMessage.recipeState = recipeMessage.recipeState | (int)Recipe.RecipeState.RecipeStateSleepy;
						}
						else
						{
							recipeMessage.recipeState = recipeMessage.recipeState & ~(int)Recipe.RecipeState.RecipeStateSleepy;
						}	
					}
					else
					{
						recipeMessage.recipeStateSet = recipeMessage.recipeStateSet & ~(int)Recipe.RecipeStateSet.RecipeStateSetSleepy;
						recipeMessage.recipeState = recipeMessage.recipeState & ~(int)Recipe.RecipeState.RecipeStateSleepy;
					}
				}
			}

			if (_thirstyButton != null)
			{
				if (_thirstyButton.GetComponentInChildren<Text>().text != "No")
				{
					recipeMessage.recipeStateSet = recipeMessage.recipeStateSet | (int)Recipe.RecipeStateSet.RecipeStateSetThirsty;

					if (_thirstyButton.GetComponentInChildren<Text>().text == "Yes")
					{
						recipeMessage.recipeState = recipeMessage.recipeState | (int)Recipe.RecipeState.RecipeStateThirsty;
					}
					else
					{
						recipeMessage.recipeState = recipeMessage.recipeState & ~(int)Recipe.RecipeState.RecipeStateThirsty;
					}
				}
				else
				{
					recipeMessage.recipeStateSet = recipeMessage.recipeStateSet & ~(int)Recipe.RecipeStateSet.RecipeStateSetThirsty;
					recipeMessage.recipeState = recipeMessage.recipeState & ~(int)Recipe.RecipeState.RecipeStateThirsty;
				}
			}

			if (_butterflyButton != null)
			{
				if (_butterflyButton.GetComponentInChildren<Text>().text != "No")
				{
					recipeMessage.recipeStateSet = recipeMessage.recipeStateSet | (int)Recipe.RecipeStateSet.RecipeStateSetButterfly;

					if (_butterflyButton.GetComponentInChildren<Text>().text == "Yes")
					{
						recipeMessage.recipeState = recipeMessage.recipeState | (int)Recipe.RecipeState.RecipeStateButterfly;
					}
					else
					{
						recipeMessage.recipeState = recipeMessage.recipeState & ~(int)Recipe.RecipeState.RecipeStateButterfly;
					}
				}
				else
				{
					recipeMessage.recipeStateSet = recipeMessage.recipeStateSet & ~(int)Recipe.RecipeStateSet.RecipeStateSetButterfly;
					recipeMessage.recipeState = recipeMessage.recipeState & ~(int)Recipe.RecipeState.RecipeStateButterfly;
				}
			}

			if (_plateButton != null)
			{
				// Reverses the mapping in SetupRecipe: an unknown label is stored as plate 0.
				switch (_plateButton.GetComponentInChildren<Text>().text)
				{
					case "None":
						recipeMessage.plate = 0;
						break;
					case "Normal":
						recipeMessage.plate = 1;
						break;
					case "Silver":
						recipeMessage.plate = 2;
						break;
					case "Gold":
						recipeMessage.plate = 3;
						break;
					case "Holiday":
						recipeMessage.plate = 4;
						break;
					default:
						recipeMessage.plate = 0;
						break;
				}
			}
		}

		/// <summary>
		/// Orders a snapshot of one dictionary by ascending global index, so callers can walk
		/// entries in list order.
		/// </summary>
		private void RecipeListSort(List<KeyValuePair<RecipeAmountMessage, int>> recipeList)
		{
			recipeList.Sort((firstPair, nextPair) => {
				return firstPair.Key.index.CompareTo(nextPair.Key.index);
			});
		}

		/// <summary>
		/// Sums the entry counts of the first waveId dictionaries, which gives the global index
		/// just after the last entry of wave waveId. For example, wave sizes [2, 3, 1] and waveId 2
		/// give 2 + 3 = 5. waveId must not exceed recipes.Count.
		/// </summary>
		private int FindNewWaveIndex(int waveId)
		{
			int path = 0;
			for (int i = 0; i < waveId; i++)
			{
				path += Singleton<EditorBoardController>.Instance.editedLevel.goal.recipes[i].data.Count;
			}
			return path;
		}

		/// <summary>
		/// Counts every entry in every dictionary, which is the index one past the last entry when
		/// indices run contiguously from 0.
		/// </summary>
		private int FindNewRegularIndex()
		{
			int path = 0;
			for (int i = 0; i < Singleton<EditorBoardController>.Instance.editedLevel.goal.recipes.Count; i++)
			{
				foreach (KeyValuePair<RecipeAmountMessage, int> pair in Singleton<EditorBoardController>.Instance.editedLevel.goal.recipes[i].data)
				{
					path++;
				}
			}
			return path;
		}

		/// <summary>
		/// Wave levels group recipes by wave, one dictionary per wave, while other levels add a new
		/// single-entry dictionary for each recipe. In both cases the new entry gets an index that
		/// keeps the global numbering contiguous.
		/// </summary>
		private void AddRecipe()
		{
			LevelType levelType = Singleton<EditorBoardController>.Instance.editedLevel.goal.levelType;
			RecipeAmountMessage recipeMessage = new RecipeAmountMessage();

			if (levelType == LevelType.Wave)
			{
				// The field holds a 1-based wave number; waveIndex may equal recipes.Count, which
				// appends a new wave.
				int waveId = Convert.ToInt32(_waveInputField.text);
				int waveIndex = waveId - 1;
				int parsedValue;
				if (waveIndex < 0 || waveIndex > Singleton<EditorBoardController>.Instance.editedLevel.goal.recipes.Count
					|| (_amountInputField != null && !int.TryParse(_amountInputField.text, out parsedValue))
					|| (_babyIdInputField != null && !int.TryParse(_babyIdInputField.text, out parsedValue)))
				{
					return;
				}
				// Walks the waves from last to waveIndex. Each later wave has every index raised
				// by one to make room. For waveIndex itself, the new message takes the slot after
				// its last entry: with sizes [2, 3, 1] and wave 2, the old index 5 becomes 6 and
				// the new recipe takes 5.
				for (int i = Singleton<EditorBoardController>.Instance.editedLevel.goal.recipes.Count - 1; i >= waveIndex; i--)
				{
					// Works on a sorted copy, so removing and adding entries does not disturb the
					// loop over this wave.
					List<KeyValuePair<RecipeAmountMessage, int>> recipeList = Singleton<EditorBoardController>.Instance.editedLevel.goal.recipes[i].data.ToList<KeyValuePair<RecipeAmountMessage,int>>();
					RecipeListSort(recipeList);
					
					if (i > waveIndex)
					{
						for (int j = recipeList.Count - 1; j >= 0; j--)
						{
							// The stored key is replaced by an edited copy rather than changed
							// while it sits in the dictionary.
							RecipeAmountMessage recipe = new RecipeAmountMessage(recipeList[j].Key);
							recipe.index++;
							Singleton<EditorBoardController>.Instance.editedLevel.goal.recipes[i].data.Remove(recipeList[j].Key);
							Singleton<EditorBoardController>.Instance.editedLevel.goal.recipes[i].data.Add(recipe, recipe.amount);
						}
					}
					else
					{
						ConstructRecipeMessage(levelType, recipeMessage, FindNewWaveIndex(waveId));
					}
				}

				RecipeAmountToIntDictionaryMessage recipeDictionary;

				// When waveIndex equals recipes.Count the loop above did not build the message, so
				// the else branch builds it at the end of the global numbering and appends a new
				// wave dictionary.
				if (Singleton<EditorBoardController>.Instance.editedLevel.goal.recipes.ContainsIndex(waveIndex))
				{
					recipeDictionary = Singleton<EditorBoardController>.Instance.editedLevel.goal.recipes[waveIndex];
					recipeDictionary.data.Add(recipeMessage, recipeMessage.amount);
				}
				else
				{
					ConstructRecipeMessage(levelType, recipeMessage, FindNewRegularIndex());
					recipeDictionary = new RecipeAmountToIntDictionaryMessage();
					recipeDictionary.data.Add(recipeMessage, recipeMessage.amount);
					Singleton<EditorBoardController>.Instance.editedLevel.goal.recipes.Insert(waveIndex, recipeDictionary);
				}
			}
			else
			{
				ConstructRecipeMessage(levelType, recipeMessage, FindNewRegularIndex());
				RecipeAmountToIntDictionaryMessage recipeDictionary = new RecipeAmountToIntDictionaryMessage();
				recipeDictionary.data.Add(recipeMessage, recipeMessage.amount);
				Singleton<EditorBoardController>.Instance.editedLevel.goal.recipes.Add(recipeDictionary);
			}
		}

		/// <summary>
		/// Replaces the entry whose index is _updateIndex with a freshly built message under the
		/// same index. The wave dictionary does not change, even if the wave field was edited.
		/// </summary>
		private void UpdateRecipe()
		{
			LevelType levelType = Singleton<EditorBoardController>.Instance.editedLevel.goal.levelType;
			
			for (int i = 0; i < Singleton<EditorBoardController>.Instance.editedLevel.goal.recipes.Count; i++)
			{	
				foreach (KeyValuePair<RecipeAmountMessage, int> pair in Singleton<EditorBoardController>.Instance.editedLevel.goal.recipes[i].data)
				{
					if (_updateIndex == pair.Key.index)
					{
						if (Singleton<EditorBoardController>.Instance.editedLevel.goal.recipes[i].data.ContainsKey(pair.Key))
						{
							Singleton<EditorBoardController>.Instance.editedLevel.goal.recipes[i].data.Remove(pair.Key);
						}

						RecipeAmountMessage recipeMessage = new RecipeAmountMessage();
						ConstructRecipeMessage(levelType, recipeMessage, pair.Key.index);
						Singleton<EditorBoardController>.Instance.editedLevel.goal.recipes[i].data.Add(recipeMessage, recipeMessage.amount);
						// The return leaves the foreach right after the dictionary was changed, so
						// enumeration never continues over the modified collection.
						return;
					}
				}
			}
		}

		/// <summary>
		/// Toggles selection: a second tap on the selected item returns to add mode without
		/// clearing the form. Any other item loads its data and switches to update mode.
		/// </summary>
		public void RecipeItemTapped(Button button, int index) 
		{
			if (_addUpdateButton != null)
			{
				if (button == _currentItemButton)
				{
					_addUpdateButton.GetComponentInChildren<Text>().text = ADD_BUTTON_STR;
					_currentItemButton = null;
				} 
				else 
				{
					_addUpdateButton.GetComponentInChildren<Text>().text = UPDATE_BUTTON_STR;
					_currentItemButton = button;
					RecipeAmountMessage recipeMessage = GetElementData(index);
					SetupRecipe(recipeMessage);
				}
			}
		}

		/// <summary>
		/// Removes the entry with this global index and lowers every later index by one, keeping
		/// numbering contiguous. For example, with indices 0 to 4, deleting 2 turns 3 into 2 and 4
		/// into 3.
		/// </summary>
		public void RecipeDeleteTapped(int index)
		{
			_addUpdateButton.GetComponentInChildren<Text>().text = ADD_BUTTON_STR;
			_currentItemButton = null;

			for (int i = 0; i < Singleton<EditorBoardController>.Instance.editedLevel.goal.recipes.Count; i++)
			{				
				// Iterates a sorted copy because entries are removed and re-added in the
				// dictionary inside the loop.
				List<KeyValuePair<RecipeAmountMessage, int>> recipeList = Singleton<EditorBoardController>.Instance.editedLevel.goal.recipes[i].data.ToList<KeyValuePair<RecipeAmountMessage,int>>();
				RecipeListSort(recipeList);

				foreach (KeyValuePair<RecipeAmountMessage, int> pair in recipeList)
				{
					if (pair.Key.index == index)
					{
						if (Singleton<EditorBoardController>.Instance.editedLevel.goal.recipes[i].data.ContainsKey(pair.Key))
						{
							Singleton<EditorBoardController>.Instance.editedLevel.goal.recipes[i].data.Remove(pair.Key);
						}
					}
					else if (pair.Key.index > index)
					{
						RecipeAmountMessage recipe = new RecipeAmountMessage(pair.Key);
						recipe.index--;
						Singleton<EditorBoardController>.Instance.editedLevel.goal.recipes[i].data.Remove(pair.Key);
						// The stored value is taken from the copy's amount field.
						Singleton<EditorBoardController>.Instance.editedLevel.goal.recipes[i].data.Add(recipe, recipe.amount);
					}
				}
			}
			_recipeCollectionView.ReloadData();
		}

		public void SetCurrentButton(Button button)
		{
			_currentDropdownButton = button;
		}

		/// <summary>
		/// Always reloads the list afterwards, so the view picks up the changed indices and
		/// amounts.
		/// </summary>
		public void OnRecipeAddUpdateTapped()
		{
			if (_addUpdateButton.GetComponentInChildren<Text>().text == ADD_BUTTON_STR)
			{
				AddRecipe();	
			}
			else if (_addUpdateButton.GetComponentInChildren<Text>().text == UPDATE_BUTTON_STR)
			{
				UpdateRecipe();
			}

			_recipeCollectionView.ReloadData();
		}

		/// <summary>
		/// The button label is the only place the chosen option is kept; ConstructRecipeMessage
		/// later parses that text back into flags or a plate code.
		/// </summary>
		public void OnDropdownItemTapped(Button button)
		{
			_currentDropdownButton.GetComponentInChildren<Text>().text = button.GetComponentInChildren<Text>().text;
		}
		
		/// <summary>
		/// Must agree with GetElementData's flat walk, because the collection view asks for indices
		/// 0 through this count minus one.
		/// </summary>
		public int GetElementsCount()
		{
			int path = 0;
			for (int i = 0; i < Singleton<EditorBoardController>.Instance.editedLevel.goal.recipes.Count; i++)
			{	
				foreach (KeyValuePair<RecipeAmountMessage, int> pair in Singleton<EditorBoardController>.Instance.editedLevel.goal.recipes[i].data)
				{
					path++;
				}
			}
			return path;
		}

		public string GetElementName(int index)
		{
			return "LevelEditorEditRecipesUIItem";
		}

		public string GetStandinName(int index)
		{
			return "----------";
		}

		/// <summary>
		/// Fixed and minimum size both come from the grid layout's cell size, so every row has the
		/// same dimensions.
		/// </summary>
		public Size GetElementSize(int index)
		{
			return new Size(_recipeLayout.cellSize.x, _recipeLayout.cellSize.y);
		}

		public Size GetElementMinSize(int index)
		{
			return new Size(_recipeLayout.cellSize.x, _recipeLayout.cellSize.y);
		}

		public int GetElementFlexibleWidth(int index)
		{
			return 0;
		}

		public int GetElementFlexibleHeight(int index)
		{
			return 0;
		}

		/// <summary>
		/// Elements that are not LevelEditorEditRecipesItem are ignored. The cell's Index is the
		/// flat position, so GetElementData resolves it to the message.
		/// </summary>
		public void OnSetupElement(ICollectionViewElement element)
		{
			var cell = element as LevelEditorEditRecipesItem;
			if (cell == null)
			{
				return;
			}

			RecipeAmountMessage recipeMessage = GetElementData(cell.Index);
			cell.Configure(this);
			cell.Setup(Singleton<EditorBoardController>.Instance.editedLevel.goal.levelType, recipeMessage);
		}

		public void OnCleanupElement(ICollectionViewElement element)
		{
			var cell = element as LevelEditorEditRecipesItem;
			if (cell == null)
			{
				return;
			}

			cell.Reset();
		}
		
		/// <summary>
		/// Walks the dictionaries in list order, each sorted by index, and counts positions until
		/// it reaches the requested one. With contiguous indices, position n is the entry with
		/// index n. It copies the stored value into the key's amount so the returned message shows
		/// the current amount. It returns null when index is out of range. Each call sorts every
		/// dictionary it passes.
		/// </summary>
		public RecipeAmountMessage GetElementData(int index)
		{
			int iterator = 0;
			for (int i = 0; i < Singleton<EditorBoardController>.Instance.editedLevel.goal.recipes.Count; i++)
			{	
				List<KeyValuePair<RecipeAmountMessage, int>> recipeList = Singleton<EditorBoardController>.Instance.editedLevel.goal.recipes[i].data.ToList<KeyValuePair<RecipeAmountMessage,int>>();
				RecipeListSort(recipeList);

				foreach (KeyValuePair<RecipeAmountMessage, int> pair in recipeList)
				{
					if (iterator == index)
					{
						pair.Key.amount = pair.Value;
						return pair.Key;
					}
					iterator++;
				}
			}
			return null;
		}

		/// <summary>
		/// Empties the palette container, then adds one swatch for each key in RecipeTypeImages.
		/// </summary>
		private void PopulateRecipeTypes()
		{
			LevelEditUtils.ClearContainer(_recipeTypeContent);

			Recipe.RecipeType[] keys = RecipeTypeImages.Keys.ToArray<Recipe.RecipeType>();

			foreach (Recipe.RecipeType key in keys)
			{
				AddRecipeType(RecipeTypeImages[key], key);
			}
		}

		/// <summary>
		/// Swatches are created asynchronously through PrefabLoader; the callback sets the swatch's
		/// sprite and wires its click. The click stores the type in _recipeType and updates the
		/// preview. A null imageName only clears the preview and leaves _recipeType unchanged.
		/// </summary>
		private void AddRecipeType(string imageName, Recipe.RecipeType recipeType)
		{
			PrefabLoader.InstantiateOnObject(_recipeTypeContent, "LevelEditorSwatch", delegate(GameObject loadedObject)
			{
				Image image = loadedObject.GetComponentInChildren<Image>();
				
				if (imageName == null)
				{
					image.sprite = null;
				}
				else
				{
					image.AsyncLoadSprite(imageName);
				}
				
				Button button = loadedObject.GetComponentInChildren<Button>();
				button.onClick.AddListener(delegate
				{
					if (imageName != null)
					{
						_recipeType = (int)recipeType;
						_recipeTypeImage.AsyncLoadSprite(imageName);
					}
					else
					{
						_recipeTypeImage.sprite = null;
					}
				});
			}, string.Empty);
		}
	}
}
