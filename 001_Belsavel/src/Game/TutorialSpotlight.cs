using Belsavel.Core.Protobuf;
using Belsavel.UI;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavel.Game
{
	/// <summary>
	/// A tutorial step's spotlight: an image over the screen, lit where the filter of its highlight type lies, which
	/// the shown view that provides it gives. It goes among the main view manager's views as "tutorial_spotlight",
	/// beneath the tutorial's dialog.
	/// </summary>
	public class TutorialSpotlight : MonoBehaviour, ITutorialComponent
	{
		public void Setup(ProtobufMessage message_, GameObject parentGameObject, TutorialActionType actionType, AppPuzzleBoard board)
		{
			TutorialHighlightType highlightType = ((TutorialComponentSpotlightMessage)message_).highlightType;
			ViewManager viewManager = ViewManagerRegistry.MainViewManager;
			foreach (ITutorialSpotlightProvider provider in viewManager.GetComponentsInChildren<ITutorialSpotlightProvider>())
			{
				ITutorialSpotlightFilter filter = provider.SpotlightFilterForType(highlightType);
				if (filter != null)
				{
					filter.SetupMaterial(GetComponent<Image>());
					break;
				}
			}
			name = "tutorial_spotlight";
			transform.SetParent(viewManager.transform, false);
			TutorialDialogView dialog = viewManager.GetViewComponent<TutorialDialogView>();
			if (dialog != null)
			{
				viewManager.MoveBelowView(gameObject, dialog.gameObject);
			}
		}

		public void CleanUp()
		{
			Destroy(gameObject);
		}
	}
}
