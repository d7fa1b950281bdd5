/*
 * Draws a chain progress row made of a slider plus one bubble per step. The bubbles are cloned
 * from three template images, one each for done, current and pending steps. Configure first
 * destroys the bubbles made by the previous call. It then spaces new bubbles evenly between the
 * positions of the filled-first and empty-last templates, and finally hides the templates.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavel.UI
{
	public class ChainProgressBarViewConfig
	{
		public int		progress;
		public int		progressGoal;
	}

	public class ChainProgressBarView : MonoBehaviour, Belsavel.Core.IConfigurable<ChainProgressBarViewConfig>
	{
		[SerializeField]	private Slider			_chainQuestProgressBar = null;				
		[SerializeField]	private Image			_chainQuestProgressBubbleFillFirstImage = null;
		[SerializeField]	private Image			_chainQuestProgressBubbleEmptyLastImage = null;
		[SerializeField]	private Image			_chainQuestProgressBubbleCurrentImage = null;
		[SerializeField]	private GameObject		_chainQuestProgressBarView = null;

		private List<GameObject> _bubbleImages = new List<GameObject>();

		public void Configure( ChainProgressBarViewConfig config )
		{
			ResetBubbleImageList();
			SetupChainProgressBar(config.progress, config.progressGoal);			
		}

		public void SetupChainProgressBar( int progress, int progressGoal )
		{
			// The slider runs from 0 to goal - 1, so each step index is one slider value.
			_chainQuestProgressBar.maxValue = progressGoal - 1;
			_chainQuestProgressBar.value = progress;

			float bubbleOffsetX = _chainQuestProgressBubbleEmptyLastImage.transform.localPosition.x
				- _chainQuestProgressBubbleFillFirstImage.transform.localPosition.x;
			// Example: templates at x 0 and 300 with a goal of 4 give a spacing of 100, placing
			// bubbles at 0, 100, 200 and 300.
			float oneBubbleOffsetX = bubbleOffsetX / ( progressGoal - 1 );
			for( int i = 0; i < progressGoal; i++ )
			{
				GameObject newBubble = null;
				// Example: progress 2 of 4 gives filled bubbles at steps 0 and 1, the current
				// bubble at 2 and an empty one at 3. A progress at or above the goal leaves no
				// current bubble.
				if( i < progress )
				{
					newBubble = Instantiate(_chainQuestProgressBubbleFillFirstImage.gameObject);
				}
				else if( i == progress )
				{
					newBubble = Instantiate(_chainQuestProgressBubbleCurrentImage.gameObject);
				}
				else		// i > progress
				{
					newBubble = Instantiate(_chainQuestProgressBubbleEmptyLastImage.gameObject);
				}
				newBubble.transform.SetParent(_chainQuestProgressBarView.transform, false);
				newBubble.transform.localPosition = _chainQuestProgressBubbleFillFirstImage.transform.localPosition 
				    + new Vector3(oneBubbleOffsetX * i, 0, 0);
				// Clones are activated explicitly because the templates are deactivated below, and
				// from the second call on the copies would start inactive.
				newBubble.SetActive(true);
				_bubbleImages.Add(newBubble);
			}
			_chainQuestProgressBubbleFillFirstImage.gameObject.SetActive(false);
			_chainQuestProgressBubbleEmptyLastImage.gameObject.SetActive(false);
			_chainQuestProgressBubbleCurrentImage.gameObject.SetActive(false);
	
		}

		private void ResetBubbleImageList()
		{
			for( int i = 0; i < _bubbleImages.Count; i++ )
			{
				// Destroy happens before Clear, so no bubble from an earlier call stays in the
				// scene.
				Destroy(_bubbleImages[i]);
			}
			_bubbleImages.Clear();

		}

	}
}
