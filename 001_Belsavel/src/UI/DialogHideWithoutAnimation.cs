/*
 * Removes the AnimatorShowHideDelegate component in Start, then waits destructionDelay seconds and
 * hides the Dialog on the same GameObject, if there is one.
 */
using System;
using System.Collections;
using UnityEngine;

namespace Belsavel.UI
{
    public class DialogHideWithoutAnimation : MonoBehaviour
    {
        public float destructionDelay;
        private void Start()
        {
            AnimatorShowHideDelegate dialog = gameObject.GetComponent<AnimatorShowHideDelegate>();
            UnityEngine.Object.Destroy(dialog);
            StartCoroutine(HideDialogCoroutine());
        }
        
        private IEnumerator HideDialogCoroutine()
        {
            yield return new WaitForSeconds(destructionDelay);
            // The Dialog is looked up after the wait, so one removed in the meantime is skipped.
            Dialog dialog = gameObject.GetComponent<Dialog>();
            if(dialog != null)
            {
                dialog.Hide();
            }
        }
    }
}
