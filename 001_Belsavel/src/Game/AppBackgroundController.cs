/*
 * Loads a region's background prefab onto this object and swaps it when the region or level type
 * changes. Clear destroys the prefab and forgets the region. Disabling the object clears it when
 * memory saving is requested, then resumes the background camera.
 */
using UnityEngine;
using Belsavel.Core;

namespace Belsavel.Game
{
	public class AppBackgroundController : MonoBehaviour
	{
		private int _regionId = 0;
		private LevelType _levelType = LevelType.Sequential;
		private GameObject _backgroundObject;

		[SerializeField]
		private Camera _backgroundCamera;

		public void SetupForRegion(int regionId, LevelType levelType)
		{
			// A region id of zero or below never triggers a reload by itself, but a changed level
			// type always does.
			if ((regionId > 0 && _regionId != regionId) ||
				_levelType != levelType) {
				Clear ();
				_regionId = regionId;
				_levelType = levelType;

				string daynight = "day";
				if (levelType == LevelType.Sleepy) {
					daynight = "night";
				}

				string backgroundPrefab = string.Format("map_{0}_bg_{1}", _regionId.ToString("00"), daynight);
				PrefabLoader.InstantiateOnObject(gameObject, backgroundPrefab, delegate(GameObject loadedObject) {
					_backgroundObject = loadedObject;
					
					FitBackground ();
				});
			}
		}

		public void Clear()
		{
			Destroy (_backgroundObject);
			_regionId = 0;
		}

		void OnDisable()
		{
			if (ApplicationController.ShouldSaveMemory()) {
				Clear ();
			}
			CameraExtensions.Resume(_backgroundCamera);
		}

		public void FitBackground()
		{
			if (Camera.main == null || _backgroundObject == null) {
				return;
			}
		}
	}
}
