using Belsavel.Core;
using Belsavel.Core.Protobuf;
using Belsavel.UI;
using UnityEngine;

namespace Belsavel.Game
{
	/// <summary>
	/// A tutorial step's tooltip: its text, at the position the step gives for the screen: a tablet's (a device that
	/// rotates) in portrait or landscape, else a phone's, the retina one on a screen at least 640 pixels across.
	/// </summary>
	public class TutorialTooltip : MonoBehaviour, ITutorialComponent
	{
		[SerializeField]
		FontController _text;

		public void Setup(ProtobufMessage message_, GameObject parentGameObject, TutorialActionType actionType, AppPuzzleBoard board)
		{
			TutorialComponentTooltipMessage message = (TutorialComponentTooltipMessage)message_;
			_text.text = message.text;
			((RectTransform)transform).anchoredPosition = Position(message);
		}

		public void CleanUp()
		{
			Destroy(gameObject);
		}

		static Vector2 Position(TutorialComponentTooltipMessage message)
		{
			if (Singleton<ApplicationController>.Instance.RotationAvailable)
			{
				return DeviceUtils.IsGamePortraitOrientation() ? new Vector2(message.tabletPortraitX, message.tabletPortraitY)
					: new Vector2(message.tabletLandscapeX, message.tabletLandscapeY);
			}
			return Mathf.Min(Screen.width, Screen.height) >= 640 ? new Vector2(message.retinaPortraitX, message.retinaPortraitY)
				: new Vector2(message.portraitX, message.portraitY);
		}
	}
}
