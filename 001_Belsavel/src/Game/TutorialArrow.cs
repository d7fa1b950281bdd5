using Belsavel.Core;
using Belsavel.Core.Protobuf;
using Belsavel.Puzzle;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavel.Game
{
	/// <summary>
	/// A tutorial step's arrow on the board: its image at the slot of its first key point, moving as its pointer
	/// action says (in one direction from the first key point to the last, or bouncing at the first: from above when
	/// its key points lie in a column, else from the left).
	/// </summary>
	public class TutorialArrow : MonoBehaviour, ITutorialComponent
	{
		[SerializeField] private Image _image;

		public void Setup(ProtobufMessage message_, GameObject parentGameObject, TutorialActionType actionType, AppPuzzleBoard board)
		{
			TutorialComponentArrowMessage message = (TutorialComponentArrowMessage)message_;
			_image.AsyncLoadSprite(message.imageName);
			TileSlotMessage first = message.keyPoints[0];
			TileSlotMessage last = message.keyPoints[message.keyPoints.Count - 1];
			Vector3 start = board.SlotAtPosition<TileSlot>(first.x, first.y).transform.position;
			transform.position = start;
			switch (message.GetPointerAction())
			{
			case TutorialPointerAction.TutorialPointerActionSingleDirection:
				Vector3 end = board.SlotAtPosition<TileSlot>(last.x, last.y).transform.position;
				gameObject.AddComponent<TutorialArrowAnimationOneDirection>().StartAnimation(start, end, _image);
				break;
			case TutorialPointerAction.TutorialPointerActionBounce:
				Vector3[] corners = new Vector3[4];
				_image.rectTransform.GetWorldCorners(corners);
				gameObject.AddComponent<TutorialArrowAnimationBounce>().StartAnimation(start, first.x == last.x, corners);
				break;
			}
		}

		public void CleanUp()
		{
			Destroy(gameObject);
		}
	}
}
