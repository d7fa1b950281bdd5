using System.Collections;
using UnityEngine;

namespace Belsavel.UI
{
    public class DelayedDeactivate : MonoBehaviour
    {
        //WaitForEndOfFrame resumes after all cameras and GUI are rendered, just before displaying the frame on screen.
        private IEnumerator DeactivateCoroutine()
        {
            yield return new WaitForEndOfFrame();
            gameObject.SetActive(false);
            Destroy(this);
        }

        private void Start()
        {
            StartCoroutine(DeactivateCoroutine());
        }

        public void Remove()
        {
            StopAllCoroutines();
            Destroy(this);
        }

    }
}
