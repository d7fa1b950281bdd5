/*
 * Binds a level-properties form to the level being edited, read from
 * EditorBoardController.Instance.editedLevel. Refresh copies the level's type, counts, star
 * scores, probabilities, Orangutan settings, name and comments into the toggles and input fields,
 * and sets numeric keyboards and validation on them. SetLevelType and SetInput are the write path:
 * they identify the changed control by reference, write the value back to the level, and rewrite
 * numeric fields with the clamped stored value. Changing the level type replaces the goal and
 * resets the board, and changing height on a Mining level resizes slots, records a history
 * checkpoint and reloads. Refresh runs before star edits because it grows targetScores to three
 * entries.
 */
using UnityEngine;
using UnityEngine.UI;
using Belsavel.Game;
using Belsavel.Core;
using Belsavel.UI;

namespace Belsavel.GameEditor
{
    public class LevelEditorEditPropertiesUIController : MonoBehaviour
    {
        /// <summary>
        /// One toggle per level type; SetupLevelInfo turns on at most one, and SetLevelType maps
        /// the selected one back to a LevelType.
        /// </summary>
        public Toggle sequentialToggle;
        public Toggle waveToggle;
        public Toggle sleepyToggle;
        public Toggle miningToggle;
        public Toggle orangutanToggle;
        /// <summary>
        /// Orangutan-only inputs and their labels, shown or hidden together by ActivateOrangutan.
        /// </summary>
        public InputField orangutanThreshold;
        public InputField orangutanMaxPieces;
        public Text orangutanThresholdLabel;
        public Text orangutanMaxPiecesLabel;
        public InputField moves;
        public InputField maxMatches;
        public InputField minMatches;
        public InputField height;
        public InputField star1Score;
        public InputField star2Score;
        public InputField star3Score;
        public InputField sleepyProbability;
        public InputField thirstyProbability;
        public InputField rareProbability;
        public InputField butterflyProbability;
        public InputField nameInputField;
        public InputField commentInputField;

        /// <summary>
        /// Reloads every field from the current edited level, so call it after the edited level
        /// changes or the form shows values from the previous one.
        /// </summary>
        public void Refresh()
        {
            SetupLevelInfo();
        }

        /// <summary>
        /// Deactivates the GameObjects of the two input fields but only disables the Text
        /// components of the labels.
        /// </summary>
        private void ActivateOrangutan(bool active)
        {
            orangutanThreshold.gameObject.SetActive(active);
            orangutanMaxPieces.gameObject.SetActive(active);
            orangutanThresholdLabel.enabled = active;
            orangutanMaxPiecesLabel.enabled = active;
        }

        /// <summary>
        /// Returns 0 for empty or unparsable text, for example "" or "12a" gives 0, which SetInput
        /// then clamps.
        /// </summary>
        private static int ParseInt(string text)
        {
            int value;
            return int.TryParse(text, out value) ? value : 0;
        }

        /// <summary>
        /// Returns 0 for unparsable text; float.TryParse uses the current culture, so the accepted
        /// decimal separator follows the system locale.
        /// </summary>
        private static float ParseFloat(string text)
        {
            float value;
            return float.TryParse(text, out value) ? value : 0.0f;
        }

        /// <summary>
        /// Every field's text is replaced here, and the same pass sets the NumberPad keyboard and
        /// Integer or Decimal validation that limit later typing.
        /// </summary>
        private void SetupLevelInfo()
        {
            AppLevelMessage level = EditorBoardController.Instance.editedLevel;

            //The toggles
            sequentialToggle.isOn = false;
            waveToggle.isOn = false;
            sleepyToggle.isOn = false;
            miningToggle.isOn = false;
            orangutanToggle.isOn = false;
            // The Orangutan fields start hidden and are shown again only by the Orangutan case
            // below.
            ActivateOrangutan(false);

            // A level type not listed here falls to the default case and leaves every toggle off.
            switch (level.goal.levelType)
            {
                case LevelType.Sequential:
                    sequentialToggle.isOn = true;
                    break;
                case LevelType.Wave:
                    waveToggle.isOn = true;
                    break;
                case LevelType.Sleepy:
                    sleepyToggle.isOn = true;
                    break;
                case LevelType.Mining:
                    miningToggle.isOn = true;
                    break;
                case LevelType.Orangutan:
                    orangutanToggle.isOn = true;
                    ActivateOrangutan(true);
                    break;
                default:
                    break;
            }

            // Concatenating with "" turns the number into text; Integer validation then limits
            // edits to whole numbers.
            moves.text = "" + level.resourceAmount;
            moves.keyboardType = TouchScreenKeyboardType.NumberPad;
            moves.characterValidation = InputField.CharacterValidation.Integer;

            maxMatches.text = "" + level.maxMatches;
            maxMatches.keyboardType = TouchScreenKeyboardType.NumberPad;
            maxMatches.characterValidation = InputField.CharacterValidation.Integer;

            minMatches.text = "" + level.minMatches;
            minMatches.keyboardType = TouchScreenKeyboardType.NumberPad;
            minMatches.characterValidation = InputField.CharacterValidation.Integer;

            height.text = "" + level.height;
            height.keyboardType = TouchScreenKeyboardType.NumberPad;
            height.characterValidation = InputField.CharacterValidation.Integer;            

            // The three recipe probability fields are blanked first so that a null dictionary or
            // missing key leaves them empty rather than showing the previous level's values;
            // keyboard and validation are set only when the key exists.
            sleepyProbability.text = "";
            thirstyProbability.text = "";
            butterflyProbability.text = "";
            if (level.recipeProbabilities != null)
            {
                if (level.recipeProbabilities.data.ContainsKey("Sleepy"))
                {
                    sleepyProbability.text = "" + level.recipeProbabilities.data["Sleepy"];
                    sleepyProbability.keyboardType = TouchScreenKeyboardType.NumberPad;
                    sleepyProbability.characterValidation = InputField.CharacterValidation.Decimal;
                }

                if (level.recipeProbabilities.data.ContainsKey("Thirsty"))
                {
                    thirstyProbability.text = "" + level.recipeProbabilities.data["Thirsty"];
                    thirstyProbability.keyboardType = TouchScreenKeyboardType.NumberPad;
                    thirstyProbability.characterValidation = InputField.CharacterValidation.Decimal;
                }

                if (level.recipeProbabilities.data.ContainsKey("Butterfly"))
                {
                    butterflyProbability.text = "" + level.recipeProbabilities.data["Butterfly"];
                    butterflyProbability.keyboardType = TouchScreenKeyboardType.NumberPad;
                    butterflyProbability.characterValidation = InputField.CharacterValidation.Decimal;
                }
            }

            // Unlike the recipe probabilities, the rare probability is always shown, since it is a
            // plain field on the level.
            rareProbability.text = "" + level.babyRareProbability;
            rareProbability.keyboardType = TouchScreenKeyboardType.NumberPad;
            rareProbability.characterValidation = InputField.CharacterValidation.Decimal;

            InputField[] starFields = new InputField[] {star1Score, star2Score, star3Score};
            // Pads targetScores with zeros up to three entries, so a level with [500] becomes
            // [500, 0, 0]; this changes the edited level itself and lets SetInput index scores 0
            // to 2 directly.
            for (int i = 0; i < starFields.Length; ++i)
            {
                if (i >= level.targetScores.Count)
                {
                    level.targetScores.Add(0);
                }

                starFields[i].text = "" + level.targetScores[i];
                starFields[i].keyboardType = TouchScreenKeyboardType.NumberPad;
                starFields[i].characterValidation = InputField.CharacterValidation.Integer;
            }

            orangutanThreshold.text = "" + level.orangutanThreshold;
            orangutanThreshold.keyboardType = TouchScreenKeyboardType.NumberPad;
            orangutanThreshold.characterValidation = InputField.CharacterValidation.Integer;

            orangutanMaxPieces.text = "" + level.orangutanMaxPieces;
            orangutanMaxPieces.keyboardType = TouchScreenKeyboardType.NumberPad;
            orangutanMaxPieces.characterValidation = InputField.CharacterValidation.Integer;

            // A null name or comment leaves its field empty.
            nameInputField.text = "";
            commentInputField.text = "";
            if (level.editorLevelMessage.name != null)
            {
                nameInputField.text = level.editorLevelMessage.name;
            }

            if (level.editorLevelMessage.comments != null)
            {
                commentInputField.text = level.editorLevelMessage.comments;
            }
        }

        /// <summary>
        /// Puts "0" into every child InputField, including the name and comment fields, and
        /// switches every child toggle off; it does not write to editedLevel itself.
        /// </summary>
        public void Clear()
        {
            InputField[] inputs = GetComponentsInChildren<InputField>();
            foreach (InputField input in inputs)
            {
                input.text = "0";
            }

            Toggle[] toggles = GetComponentsInChildren<Toggle>();
            foreach (Toggle toggle in toggles)
            {
                toggle.isOn = false;
            }
        }

        /// <summary>
        /// Only a toggle turning on is acted on, so the event from the previously selected toggle
        /// switching off is ignored.
        /// </summary>
        public void SetLevelType(Toggle toggle)
        {
            if (toggle.isOn)
            {
                // Orangutan fields are hidden first and shown again only when the Orangutan toggle
                // is the one selected.
                ActivateOrangutan(false);
                LevelType levelType;
                if (sequentialToggle == toggle)
                {
                    levelType = LevelType.Sequential;
                }
                else if (waveToggle == toggle)
                {
                    levelType = LevelType.Wave;
                }
                else if (sleepyToggle == toggle)
                {
                    levelType = LevelType.Sleepy;
                }
                else if (miningToggle == toggle)
                {
                    levelType = LevelType.Mining;
                }
                else if (orangutanToggle == toggle)
                {
                    levelType = LevelType.Orangutan;
                    ActivateOrangutan(true);
                }
                else
                {
                    // A toggle that is none of the five leaves the level unchanged, with the
                    // Orangutan fields already hidden.
                    return;
                }

                // Reselecting the current type keeps the goal; a real change replaces it with a
                // fresh LevelGoalMessage that carries only the new type, dropping other goal
                // settings, then resets the board.
                if (levelType != EditorBoardController.Instance.editedLevel.goal.levelType)
                {
                    LevelGoalMessage temp = new LevelGoalMessage();
                    temp.levelType = levelType;
                    EditorBoardController.Instance.editedLevel.goal = temp;
                    EditorBoardController.Instance.Reset();
                }
            }
        }

        /// <summary>
        /// Called with the field whose value changed; it is matched by reference against the fields
        /// above, and its parsed value is written into the edited level.
        /// </summary>
        public void SetInput(InputField input)
        {
            AppLevelMessage level = EditorBoardController.Instance.editedLevel;

            // Creates the probability dictionary only when one of the three recipe probability
            // fields is edited, so the writes below have a dictionary to store into.
            if (level.recipeProbabilities == null && (input == sleepyProbability || input == thirstyProbability || input == butterflyProbability))
            {
                level.recipeProbabilities = new Belsavel.Core.Protobuf.StringToFloatDictionaryMessage();
            }

            if (input == moves)
            {
                // Negative or unparsable input becomes 0, for example "-3" stores 0, and the field
                // is rewritten to show the stored value.
                level.resourceAmount = Mathf.Max(ParseInt(input.text), 0);
                moves.text = "" + level.resourceAmount;
            }
            else if (input == maxMatches)
            {
                level.maxMatches = Mathf.Max(ParseInt(input.text), 0);
                maxMatches.text = "" + level.maxMatches;
            }
            else if (input == minMatches)
            {
                level.minMatches = Mathf.Max(ParseInt(input.text), 0);
                minMatches.text = "" + level.minMatches;
            }
            else if (input == height)
            {
                // Height edits take effect only on Mining levels; for other types the field just
                // returns to the current height.
                if (EditorBoardController.Instance.editedLevel.goal.levelType == LevelType.Mining)
                {
                    // Height is at least 1, so "0" stores 1; slots are resized before the
                    // checkpoint so the history holds the resized level, and LoadLevel then
                    // rebuilds the board.
                    level.height = Mathf.Max(ParseInt(input.text), 1);

                    //Make slot count match...
                    EditorBoardController.Instance.UpdateEditedLevelSlots();

                    //Update History
                    SavedState.Instance.slotHistory.AddCheckpoint(new EditorHistoryObject(level));

                    //Reload
                    EditorBoardController.Instance.LoadLevel();
                }

                //Reset height
                height.text = "" + level.height;
            }
            else if (input == star1Score)
            {
                // These indexes rely on SetupLevelInfo having padded targetScores to three
                // entries.
                level.targetScores[0] = Mathf.Max(ParseInt(input.text), 0);
                star1Score.text = "" + level.targetScores[0];
            }
            else if (input == star2Score)
            {
                // Each star score must exceed the one below: with star 1 at 500, entering 300 for
                // star 2 stores 501; only the edited score is checked, so higher stars are not
                // adjusted.
                level.targetScores[1] = Mathf.Max(ParseInt(input.text), level.targetScores[0] + 1);
                star2Score.text = "" + level.targetScores[1];
            }
            else if (input == star3Score)
            {
                level.targetScores[2] = Mathf.Max(ParseInt(input.text), level.targetScores[1] + 1);
                star3Score.text = "" + level.targetScores[2];
            }
            else if (input == sleepyProbability)
            {
                // Values above 1 are capped, so "1.5" stores 1, and unparsable text stores 0.
                level.recipeProbabilities.data["Sleepy"] = Mathf.Min(ParseFloat(input.text), 1.0f);
                sleepyProbability.text = "" + level.recipeProbabilities.data["Sleepy"];
            }
            else if (input == thirstyProbability)
            {
                level.recipeProbabilities.data["Thirsty"] = Mathf.Min(ParseFloat(input.text), 1.0f);
                thirstyProbability.text = "" + level.recipeProbabilities.data["Thirsty"];
            }
            else if (input == butterflyProbability)
            {
                level.recipeProbabilities.data["Butterfly"] = Mathf.Min(ParseFloat(input.text), 1.0f);
                butterflyProbability.text = "" + level.recipeProbabilities.data["Butterfly"];
            }
            else if (input == rareProbability)
            {
                // Same cap at 1 as the recipe probabilities, stored directly on the level.
                level.babyRareProbability = Mathf.Min(ParseFloat(input.text), 1.0f);
                rareProbability.text = "" + level.babyRareProbability;
            }
            else if (input == orangutanThreshold)
            {
                level.orangutanThreshold = Mathf.Max(ParseInt(input.text), 0);
                orangutanThreshold.text = "" + level.orangutanThreshold;
            }
            else if (input == orangutanMaxPieces)
            {
                level.orangutanMaxPieces = Mathf.Max(ParseInt(input.text), 0);
                orangutanMaxPieces.text = "" + level.orangutanMaxPieces;
            }
            else if (input == nameInputField)
            {
                // Name and comments are stored exactly as typed, with no parsing and no rewrite of
                // the field.
                level.editorLevelMessage.name = input.text;
            }
            else if (input == commentInputField)
            {
                level.editorLevelMessage.comments = input.text;
            }
        }
    }
}
