/*
 * Fades a UI object's canvas group alpha down by fadeSpeed per second, one step per frame, then
 * destroys the object.
 */
using UnityEngine;
using System.Collections;
using Belsavel.Core;

namespace Belsavel.UI
{
    public class FadeOutAndSelfDestruct : MonoBehaviour
    {
        public float fadeSpeed = 4f;
        CanvasGroup _canvasGroup;

        void Start()
        {
            _canvasGroup = this.GetOrAddComponent<CanvasGroup>();
            StartCoroutine(FadeAndDestroy ());
        }

        IEnumerator FadeAndDestroy()
        {
            while (_canvasGroup.alpha > 0)
            {
                // At fadeSpeed 4, a fade from full alpha takes about a quarter second.
                _canvasGroup.alpha -= fadeSpeed * Time.deltaTime;
                yield return new WaitForEndOfFrame();
            }
            Destroy(this.gameObject);
        }
    }
}
