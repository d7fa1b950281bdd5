/*
 * Displays a narrative message: its text and five images loaded by sprite name. A share button
 * shares a screenshot through the controller.
 */
using UnityEngine;
using Belsavel.Core;
using Belsavel.UI;
using UnityEngine.UI;
using Belsavel.Social;

namespace Belsavel.Game.UI
{
	public class NarrativeView : MonoBehaviour, IConfigurable<NarrativeViewController>
	{
		[SerializeField]
		Image _narrativeBackgroundImage;
		
		[SerializeField]
		Image _narrativeForegroundLeftImage;
		
		[SerializeField]
		Image _narrativeForegroundRightImage;
		
		[SerializeField]
		Image _babyLeftImage;
		
		[SerializeField]
		Image _babyRightImage;

		[SerializeField]
		FontController _text;

		[SerializeField]
		GameObject _shareSheetObject;

		NarrativeViewController _controller;
		
		void Awake()
		{
			// The share button shows only when the share helper reports it available for the
			// player's furthest level in normal worlds.
			if ( ShareSheetHelper.Instance.IsAvailable( Belsavel.Puzzle.PuzzleLevelDataDictionary.Instance.FurthestLevelInNormalWorld( Belsavel.Puzzle.PuzzleLevelProgressDictionary.Instance ) ) == true )
			{
				_shareSheetObject.SetActive( true );
			}
			else
			{
				_shareSheetObject.SetActive( false );
			}
		}
		
		public void Configure( NarrativeViewController inputController )
		{
			_controller = inputController;
			
			// Requires the controller's narrativeMessage to be set; a null message throws here.
			_text.text = _controller.narrativeMessage.text;
			
			// All five images start disabled before their sprites are requested by name from the
			// message.
			_narrativeBackgroundImage.enabled = false;
			_narrativeForegroundLeftImage.enabled = false;
			_narrativeForegroundRightImage.enabled = false;
			_babyLeftImage.enabled = false;
			_babyRightImage.enabled = false;
			
			_narrativeBackgroundImage.AsyncLoadSprite(_controller.narrativeMessage.narrativeBackground);
			_narrativeForegroundLeftImage.AsyncLoadSprite(_controller.narrativeMessage.narrativeForegroundLeft);
			_narrativeForegroundRightImage.AsyncLoadSprite(_controller.narrativeMessage.narrativeForegroundRight);
			_babyLeftImage.AsyncLoadSprite(_controller.narrativeMessage.babyLeft);
			_babyRightImage.AsyncLoadSprite(_controller.narrativeMessage.babyRight);
		}

		public void PressedShareSheetButton()
		{
			_controller.ShareScreenShot();
		}		
	}
}
