/*
 * Holds the first view given to UpdateUniqueView. Any later view passed while one is held is
 * destroyed instead of replacing it.
 */
using System;
using UnityEngine;

namespace Belsavel.UI
{
    public abstract class UniqueChildViewHolder : MonoBehaviour
    {
        private GameObject _uniqueView;
        public GameObject UniqueView
        {
            get { return _uniqueView; }
        }

        #region public
        public void UpdateUniqueView(GameObject uniqueView)
        {
            // A held view that has been destroyed compares equal to null, so the next call stores
            // the new view.
            if (_uniqueView != null)
            {
                UnityEngine.Object.Destroy(uniqueView);
            }
            else
            {
                _uniqueView = uniqueView;
            }
        }
        #endregion
    }
}
