/*
 * Supplies the character image, the text, and the speech bubble's offset, direction and anchor for
 * a tutorial guide dialog.
 */
using UnityEngine;
namespace Belsavel.Tutorials
{
	public interface ITutorialGuideDialogDataSource
	{
		string CharacterImageName { get; }
		string DialogText { get; }
		Vector3 BubbleOffset { get; }
		Core.Direction BubbleDirection { get; }
		Core.Anchor BubbleAnchor { get; }
	}
}
