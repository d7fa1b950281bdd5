using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Belsavel.UI;
using Belsavel.Audio;
using Belsavel.Core;

namespace Belsavel.Game
{

	/// <summary>
	/// Animated scene that is part of the background in the world.
	/// Contains a script that runs like a chat where each character's
	/// dialogue bubble has different times of appearance.
	/// </summary>
	[DisallowMultipleComponent]
	public class WorldMapVignetteController : MonoBehaviour 
	{
		/// <summary>
		/// The level identifier related to the vignette.
		/// </summary>
		public int levelId;

		public List<SpriteRenderer> _animationPlaceholders;
	
		[Header("Character Speech Bubbles:")]

		[Tooltip("1st character's bubble")]
		public WorldMapSpeechBubble speechBubble1;
		
		[Tooltip("2nd character's bubble")]
		public WorldMapSpeechBubble speechBubble2;
		
		[Tooltip("3rd character's bubble")]
		public WorldMapSpeechBubble speechBubble3;
	
		[Tooltip("4th character's bubble")]
		public WorldMapSpeechBubble speechBubble4;
		
		[Tooltip("5th character's bubble")]
		public WorldMapSpeechBubble speechBubble5;

		[Tooltip("An invisible button needs to be placed in front of the animated scene")]
		public Button invisibleButton;

		// -- Private

		private WorldMapVignetteMessage _message;

		private int _sortingOrder;

		private bool _unlocked;

		private Action _unlockCallback;

		private List<WorldMapSpeechBubble> _speechBubbles = new List<WorldMapSpeechBubble>();	

		private int _currentScriptIndex = -1;


		public bool Unlocked
		{
			get {
				return _unlocked;
			}
		}

		/// <summary>
		/// Setup the vignette using
		/// the specified data file.
		/// </summary>
		/// <param name="message">Location of the file containing the data to be setup.</param>
		/// <param name="sortingOrder">Initial sorting order in the rendering system.</param>
		/// <param name="unlocked">Determine whether to setup the vignette file as a locked or unlocked state.</param>
		public void Setup(WorldMapVignetteMessage message, int sortingOrder, bool unlocked)
		{
			// Reset and a display an empty world map instead when no script is provided
			if (message == null)
			{
				ResetConversation();

				return;
			}

			_message = message;
			_sortingOrder = sortingOrder;
			_unlocked = unlocked;
			
			SetupConversation();

			if (_unlocked)
			{
				SetupAnimations(false);

				if (invisibleButton != null)
				{
					invisibleButton.onClick.AddListener(OnTap);
				}
			}
		}

		public void SetupLocked()
		{
			ResetConversation();
		}

		public void Unlock(Action callback = null)
		{		
			_unlockCallback = callback;
			_unlocked = true;

			SetupAnimations(true);

			if (invisibleButton != null)
			{
				invisibleButton.onClick.AddListener(OnTap);
			}
		}

		private void OnUnlock()
		{
			if (_unlockCallback != null)
			{
				_unlockCallback();
				_unlockCallback = null;
			}
		}

		private void DisablePlaceholders()
		{
			if (_animationPlaceholders != null)
			{
				for (var i = 0; i < _animationPlaceholders.Count; i++)
				{
					if (_animationPlaceholders[i] != null)
					{
						_animationPlaceholders[i].enabled = false;
					}
				}
			}
		}	

		/// <summary>
		/// Spawns the animation assets
		/// </summary>
		/// <param name="autoPlay">Decide whether to play unlock effect.</param>
		private void SetupAnimations(bool autoPlay)
		{					
			var unlockEffectStarted = false;

			for (var index = 0; index < _message.animationNames.Count; index++)
			{	
				PrefabLoader.InstantiateOnObject(gameObject, _message.animationNames[index], delegate(GameObject animation)
				{
					if (animation != null)
					{
						animation.OffsetRenderersSortingOrderInRange(_sortingOrder, Int32.MinValue, Int32.MaxValue);

						// At the moment the world map vignette has placeholders for the animations.

						if (autoPlay)
						{
							if (unlockEffectStarted)
							{
								return;
							}
							unlockEffectStarted = true;

							PrefabLoader.InstantiateOnObject(gameObject, AssetRegistry.Instance.GetAssetName("WORLD_MAP_SCENE_UNLOCK"), delegate(GameObject loadedObject)
							{
								DisablePlaceholders();
								
								AudioController.Instance.PlaySFX("sfx_level_progress.wav", 1, 0);
								
								if (!StartConversation(0, 2.0f))
								{
									OnUnlock();
								}
							});
						}
						else 
						{
							DisablePlaceholders();
							OnUnlock();
						}
					}
				});
			}
		}

		/// <summary>
		/// Setup the vignette into its initial state according 
		/// to the set speech bubbles.
		/// </summary>
		private void SetupConversation()
		{	
			if (speechBubble1 != null)
			{
				_speechBubbles.Add(speechBubble1);
			}
			
			if (speechBubble2 != null)
			{
				_speechBubbles.Add(speechBubble2);
			}
			
			if (speechBubble3 != null)
			{
				_speechBubbles.Add(speechBubble3);
			}
			
			if (speechBubble4 != null)
			{
				_speechBubbles.Add(speechBubble4);
			}
		
			if (speechBubble5 != null)
			{
				_speechBubbles.Add(speechBubble5);
			}
				
			if (_speechBubbles != null)
			{
				for (int i = 0; i < _speechBubbles.Count; i++)
				{
					var canvas = _speechBubbles[i].canvas;
					if (canvas != null)
					{
						canvas.overrideSorting = true;
						canvas.sortingLayerName = "WorldMapRegion";
						canvas.sortingOrder += _sortingOrder;
					}	

					_speechBubbles[i].Hide();
				}
			}
		}
		
		/// <summary>
		/// Sets back all speech bubbles into its initial state.
		/// </summary>
		private void ResetConversation()
		{
			if (_speechBubbles != null)
			{
				for (int i = 0; i < _speechBubbles.Count; i++)
				{
					_speechBubbles[i].Hide();
				}
			}
		}
		
		/// <summary>
		/// Start the conversation with the specified initial script index, with an optional initial delay.
		/// </summary>
		/// <param name="scriptIndex">Script index.</param>
		/// <param name="initialDelay">Initial delay.</param>
		private bool StartConversation(int scriptIndex = 0, float initialDelay = 0.0f)
		{
			// Early exit if data are not available
			if (_message == null || _speechBubbles == null || _speechBubbles.Count == 0 || _message.scripts == null)
			{
				return false;
			}
			
			StartCoroutine(ContinueConversation(scriptIndex, initialDelay));
			return true;
		}
				
		/// <summary>
		/// Coroutine to step through each script in the script data file.
		/// Once it reaches its end, reset all dialogues back to its initial state.
		/// </summary>
		private IEnumerator ContinueConversation(int scriptIndex, float initialDelay = 0.0f)	
		{
			yield return new WaitForSeconds(initialDelay);

			for (int i = scriptIndex; i < _message.scripts.Count; i++)
			{
				_currentScriptIndex = i;
				WorldMapVignetteScriptMessage scriptMessage = _message.scripts[i];

				var delay =  scriptMessage.delay / 1000.0f;		// Message file's delay unit is in ms (convert to sec)

				ShowSpeechBubble(scriptMessage.characterPosition, scriptMessage.script);

				// Wait for the number of seconds defined in "delay"
				yield return new WaitForSeconds(delay);

				ShowSpeechBubble(scriptMessage.characterPosition, null);

				yield return new WaitForSeconds(0.5f);
					
			}
			
			ResetConversation();

			OnUnlock();
		}

		/// <summary>
		/// Speed up the conversation to the next item regardless if finished or not.
		/// </summary>
		private void SpeedupConversation()
		{	
			StopAllCoroutines();
			ResetConversation();

			_currentScriptIndex++;
		
			if (_currentScriptIndex >= 0 && _currentScriptIndex < _message.scripts.Count)
			{
				StartConversation(_currentScriptIndex, 0.0f);
			}
			else 
			{
				_currentScriptIndex = -1;
				OnUnlock();
			}
		}
	
		private void RestartConversation()
		{
			StopAllCoroutines();
			ResetConversation();

			_currentScriptIndex = -1;

			StartConversation(0, 0.0f);
		}

		private void ShowSpeechBubble(int characterPosition, string text)
		{
			if (_speechBubbles == null || characterPosition >= _speechBubbles.Count)
			{
				return;
			}

			WorldMapSpeechBubble speechBubble = _speechBubbles[characterPosition];
			if (!string.IsNullOrEmpty(text))
			{
				speechBubble.Show();
				speechBubble.Text = text;
			}
			else 
			{
				speechBubble.Hide();
			}
		}

		private void OnTap()
		{
			SpeedupConversation();
		}
	}
}
