/*
 * Play-test game controller that adds a Text field, where the editor win and lose states write
 * their countdown.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Belsavel.GameEditor {
	public class EditorGameController : Game.AppGameController {
		public Text gameStatus;
	}
}
