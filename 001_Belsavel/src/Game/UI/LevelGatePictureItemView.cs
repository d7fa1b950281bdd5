/*
 * Shows or hides a friend's picture slot and fills its Image through a download coroutine running
 * on this component, which stops when the object is destroyed.
 */
using UnityEngine;
using Belsavel.Social;
using UnityEngine.UI;

namespace Belsavel.Game.UI
{
    public class LevelGatePictureItemView : MonoBehaviour
    {
        [SerializeField] private Image _image;

        [SerializeField] private string _defaultImage;

        private void OnDestroy()
        {
            StopAllCoroutines();
        }

        public void SetVisible(bool isVisible)
        {
            gameObject.SetActive(isVisible);
        }

        public void SetupWithThirdPartyId(string thirdPartyId)
        {
            // A null or empty id starts no download, so the Image keeps its current picture.
            if (!string.IsNullOrEmpty(thirdPartyId))
            {
                // The coroutine belongs to this component, so deactivating the object also halts
                // it.
                StartCoroutine(Singleton<FacebookHelper>.Instance.DownloadProfileImageForFbuid(thirdPartyId, "large", _image, _defaultImage));
            }
        }
    }
}
