/*
 * One friend portrait slot in the gate dialog, showing a checkmark and a downloaded profile image.
 */
using UnityEngine;
using Belsavel.Social;

namespace Belsavel.Game.Gate
{
	public class GateDialogPictureView : MonoBehaviour
	{
		[SerializeField] UnityEngine.UI.Image	_image;
		[SerializeField] string					_defaultImage;
		[SerializeField] GameObject				_checkmarkObject;

		void OnDestroy()
		{
			StopAllCoroutines();
		}

		public void SetVisible(bool isVisible)
		{
			this.gameObject.SetActive(isVisible);
			// The checkmark is toggled along with the slot itself.
			_checkmarkObject.SetActive(isVisible);
		}

		public void SetupWithThirdPartyId(string thirdPartyId)
		{
			if (!string.IsNullOrEmpty(thirdPartyId))
			{
				// A null or empty id leaves the current image in place. The download runs on this
				// component, so StopAllCoroutines in OnDestroy ends it.
				StartCoroutine(Singleton<FacebookHelper>.Instance.DownloadProfileImageForFbuid(thirdPartyId, "large", _image, _defaultImage));
			}
		}
	}
}
