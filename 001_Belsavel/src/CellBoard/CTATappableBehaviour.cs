/*
 * Adds tap handling to CTAs. Callers pass either an ICTATap delegate or a listener GameObject, and
 * setup wires the loaded object's TappableObject, a default BoxCollider and a CTATapResponder to
 * match.
 */
using Belsavel.Core;
using Belsavel.InputHandling;
using UnityEngine;

namespace Belsavel.CellBoard
{
    public class CTATappableBehaviour : CTABehaviour
    {
        public float tapDetectionSize = 0.4f;

        private GameObject _tapListener;
        private ICTATap _tapDelegate;

        public void ShowTappableCTAForState(string stateName, ICTATap tapDelegate)
        {
            // Each overload clears the other target, so only one tap route is active at a time.
            _tapDelegate = tapDelegate;
            _tapListener = null;
            ShowCTAForState(stateName);            
            // When the object for this state already exists, ShowCTAForState returns early without
            // running setup, so setup runs here to apply the new targets.
            if (_ctaObject != null)
            {
                SetUpCTAGameObject(_ctaObject);
            }
        }

        public void ShowTappableCTAForState(string stateName, GameObject tapListener)
        {
            _tapListener = tapListener;
            _tapDelegate = null;
            ShowCTAForState(stateName);
            if (_ctaObject != null)
            {
                SetUpCTAGameObject(_ctaObject);
            }
        }

        protected override void SetUpCTAGameObject(GameObject ctaObject)
		{
			base.SetUpCTAGameObject(ctaObject);
			
			var tappable = _ctaObject.GetOrAddComponent<TappableObject>();
			tappable.listener = _tapListener;
			
			var boxCollider = _ctaObject.GetComponent<BoxCollider>();
			// A collider is added only when the prefab has none. With the default 0.4, it is a 0.4
			// cube centred 0.4 above the object's origin.
			if (boxCollider == null)
			{
				boxCollider = _ctaObject.AddComponent<BoxCollider>();
				boxCollider.size = Vector3.one * tapDetectionSize;
			    boxCollider.center = Vector3.up * tapDetectionSize; 
			}

		    if (_tapDelegate != null)
		    {
		        var tapResponder = ctaObject.GetOrAddComponent<CTATapResponder>();
		        tapResponder.OnTapDelegate = _tapDelegate;
		    }
		    else
		    {
                ctaObject.RemoveComponent<CTATapResponder>();				
		    }
		}
	}
}
