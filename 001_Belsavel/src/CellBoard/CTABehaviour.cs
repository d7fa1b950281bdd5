/*
 * Shows one prefab-based call-to-action object for a named state, loading it asynchronously
 * through a PrefabLoader component that is added on demand and destroyed once its load callback
 * runs. ShowCTAForState looks up the prefab name through CTAInfo and replaces any object shown for
 * a different state. The load callback passes the new object to SetUpCTAGameObject, which
 * subclasses extend and which parents the object through RefreshContainer. The static DisableCTAs
 * and EnableCTAs share a nesting counter that hides the CTA camera layer on the first disable and
 * shows it again when the count returns to zero.
 */
using Belsavel.Core;
using Belsavel.InputHandling;
using UnityEngine;

namespace Belsavel.CellBoard
{
    public class CTABehaviour : MonoBehaviour
	{
		public const string kCTALayerName = "CTAs";
		public const string kCTAContainerName = "CTAContainer";
		private const int kCTAPoolLimit = 0;

		protected GameObject _ctaObject;
		private string _currentCTAState;
		private string _prefabName;
		private PrefabLoader _instantiator;
		
		public Transform CTATransform
		{
			get { return _ctaObject.transform; }
		}

		/// <summary>
		/// Calls nest: only the call that moves the count from 0 to 1 hides the layer, so two
		/// Disable calls need two Enable calls before the layer shows again.
		/// </summary>
		public static void DisableCTAs()
		{
			if(CTADisableCount.Value == 0 && Camera.main != null)
			{
				CameraExtensions.LayerCullingHide(Camera.main, kCTALayerName);
			}
			++CTADisableCount.Value;
		}
		
		public static void EnableCTAs()
		{
			// The clamp keeps an unmatched Enable at 0 instead of going negative, and that call
			// still shows the layer.
			CTADisableCount.Value = MathUtils.Clamp(CTADisableCount.Value - 1, 0, int.MaxValue);
			if(CTADisableCount.Value == 0 && Camera.main != null)
			{
				CameraExtensions.LayerCullingShow(Camera.main, kCTALayerName);
			}
		}

		private static SceneChangeResettableInt CTADisableCount = new SceneChangeResettableInt(0);
		
		private void OnDestroy()
		{
			Destroy(_instantiator);
			PrefabLoader.DestroyObject(_ctaObject, _prefabName, kCTAPoolLimit);
		}

		public void ShowCTAForState(string stateName)
		{
			// Asking again for the state already shown is a no-op; while a load is still pending,
			// _ctaObject is null, so the pending load is stopped and restarted.
			if (!string.IsNullOrEmpty(_currentCTAState) && _ctaObject != null)
			{
				if (_currentCTAState.Equals(stateName))
				{
					return;
				}
				
				PrefabLoader.DestroyObject(_ctaObject, _prefabName, kCTAPoolLimit);
				_ctaObject = null;
			}
			
			// Stops any load still running on the loader from an earlier request before a new one
			// starts.
			if (_instantiator != null)
			{
				_instantiator.StopAllCoroutines();
			}
			
			_currentCTAState = stateName;
			// A null or empty state, or a state with no prefab name, leaves nothing shown.
			if (!string.IsNullOrEmpty(_currentCTAState))
			{
				_prefabName = CTAInfo.Instance.PrefabNameForState(_currentCTAState);
				if(_prefabName == null) {
					return;
				}
				
				ConstructGameObject();
			}
		}

		public void RefreshContainer()
		{
			// Without an object, this re-requests the current state's CTA instead of reparenting.
			if (_ctaObject == null)
			{
				ShowCTAForState(_currentCTAState);
				return;
			}
			// The object goes under a CTAContainer found in this object's hierarchy, or under this
			// transform itself, with worldPositionStays false so its local placement is kept.
			var container = transform.FindRecursively(kCTAContainerName, true);
			if (container != null)
			{
				_ctaObject.transform.SetParent(container, false);
			}
			else
			{
				_ctaObject.transform.SetParent(transform, false);
			}
		}

		public void HideCTA()
		{
			if (_instantiator != null)
			{
				_instantiator.StopAllCoroutines();	// stop all delegate coroutines attached to _instantiator
			}
			
			_currentCTAState = null;
			PrefabLoader.DestroyObject(_ctaObject, _prefabName, kCTAPoolLimit);
			_ctaObject = null;
			_prefabName = null;
		}

		protected virtual void SetUpCTAGameObject(GameObject ctaObject)
		{
			_ctaObject = ctaObject;
			// do a second check to make sure container is proper here
			RefreshContainer();
		}
		
		private void ConstructGameObject()
		{
			if (gameObject == null)
			{
				return;
			}
			
			if (_instantiator == null)
			{
				_instantiator = gameObject.AddComponent<PrefabLoader>();
			}
			
			
			// The loader is destroyed after setup, so the next ConstructGameObject adds a fresh
			// one.
			_instantiator.InstantiateObject(_prefabName, (newObject) =>
			{
				SetUpCTAGameObject(newObject);
				Destroy(_instantiator);
				_instantiator = null;
			});
		}
    }
}
