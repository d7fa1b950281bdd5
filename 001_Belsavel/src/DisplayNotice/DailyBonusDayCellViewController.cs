/*
 * Loads a named prefab onto a parent object, then gives the loaded cell view a config that holds
 * this controller, whose public dayNumber and currentDayNumber carry the cell's data. Present
 * starts the load, Refresh sends a fresh config to an already loaded view, and Dismiss destroys
 * the view's game object.
 */
using System;
using UnityEngine;
using Belsavel.DisplayNotice.UI;
using Belsavel.UI;
using Belsavel.Core;

namespace Belsavel.DisplayNotice
{

    public class DailyBonusDayCellViewController : IPoolableViewController
	{
        private GameObject _parentObject;
        private DailyBonusDayCellView _view;
        private string _prefabName;

        public int dayNumber;
        public int currentDayNumber;

        public DailyBonusDayCellViewController(
            GameObject inParent, 
            string prefabName, 
            int currentDayNumber, 
            int dayNumber)
        {
            this._parentObject = inParent;
            this._prefabName = prefabName;
            this.currentDayNumber = currentDayNumber;
            this.dayNumber = dayNumber;
        }

		public void Present()
		{
            this.ShowView();
		}

        private void ShowView()
        {
            // The view is assigned only inside this load callback, so until the callback runs,
            // Refresh and Dismiss do nothing.
            PrefabLoader.InstantiateOnObject(this._parentObject, this._prefabName, obj =>
            {
                _view = obj.GetComponent<DailyBonusDayCellView>();
                this.Refresh();
            }, string.Empty);
        }

        public void Refresh()
		{
            if (_view != null)
            {
                _view.Configure(
                    new DailyBonusDayCellViewConfig()
                    {
                        controller = this
                    }
                    );
            }
		}

        public void Dismiss()
        {
            if (_view != null)
            {
                UnityEngine.Object.Destroy(_view.gameObject);
                // Clearing the reference makes a second Dismiss, or a later Refresh, do nothing.
                _view = null;
            }
        }
	}
}
