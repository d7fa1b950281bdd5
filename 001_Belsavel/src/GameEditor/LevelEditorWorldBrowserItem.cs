/*
 * Collection-view cell for the world browser that shows a world id and the range of its level ids;
 * Reset clears both texts so the cell can be reused.
 */
using System;

using UnityEngine;
using UnityEngine.UI;

using Belsavel.Core;
using Belsavel.Core.API;
using Belsavel.UI;
using Belsavel.Game;
using Belsavel.Puzzle;
using Belsavel.Levels;

namespace Belsavel.GameEditor {
	public class LevelEditorWorldBrowserItem : MonoBehaviour, IConfigurable<LevelEditorWorldBrowserController>, ICollectionViewElement {
		[SerializeField] Text _worldText;
		[SerializeField] Text _levelText;

		/// <summary>
		/// The range runs from the first to the last entry of the world's level-id array, for
		/// example "61 - 120". A null array shows "No Levels in World".
		/// </summary>
		public void Setup(int worldId) {
			int[] levelsArray = Belsavel.Core.GameContextModel<Belsavel.Game.WorldsMessage, Belsavel.Game.Worlds> .Instance.LevelIdsInWorld(worldId);

			if (_worldText != null) {
				_worldText.text = string.Format("{0}", worldId.ToString());
			}
			
			if (_levelText != null) {
				if (levelsArray == null) {
					_levelText.text = "No Levels in World";
				}
				else {
					_levelText.text = string.Format("{0} - {1}", levelsArray[0], levelsArray[levelsArray.Length -1 ]);
				}

			}
		}

		public void Reset() {
			if (_worldText != null) {
				_worldText.text = string.Empty;
			}

			if (_levelText != null) {
				_levelText.text = string.Empty;
			}
		}

		public void Configure(LevelEditorWorldBrowserController controller) {
			
		}

		/// <summary>
		/// The cell's position in the list; the controller reads it to pick the world id.
		/// </summary>
		public int Index { get; set; }
	}
}
