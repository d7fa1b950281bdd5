/*
 * Swaps the loading label for the localized LOADING:GAME string after a scene whose path contains
 * "Game" has loaded.
 */
using System;
using Belsavel.UI;
using Belsavel.Core;
using Belsavel.Core.GameContext;
using Belsavel.Core.SocialSignOn;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavel.Game
{
	public class LoginCanvasView : MonoBehaviour
	{
		[SerializeField] private FontController _loadingText;
		[SerializeField] private Image _logoImage;
		[SerializeField] private Image _bgImage;

		private void OnLevelWasLoaded()
		{
			if (SceneManagerUtils.LoadedScenePath().Contains("Game"))
			{
				string tapToPlay = GameContextModel<AppStringsMessage, AppStrings>.Instance.StringForKey("LOADING:GAME");
				// If the string lookup comes back null or empty, the label keeps its current text.
				if (!string.IsNullOrEmpty(tapToPlay))
				{
					_loadingText.text = tapToPlay;
				}
			}
		}
	}
}
