/*
 * Extends CTA setup so the loaded object sends tap, selection and drag events to this behaviour's
 * GameObject. The drag forwarder is attached and pointed at that listener but starts disabled, so
 * drags are not forwarded until something enables it.
 */
using Belsavel.Core;
using Belsavel.InputHandling;
using UnityEngine;

namespace Belsavel.CellBoard
{
    public class CTADraggableBehaviour : CTABehaviour
	{
		private TappableObject _tappableObject;
		private DragForwardingObject _dragForwarder;
		
		protected override void SetUpCTAGameObject(GameObject ctaObject)
		{
			base.SetUpCTAGameObject(ctaObject);
			
			_tappableObject = _ctaObject.GetOrAddComponent<TappableObject>();
			_tappableObject.listener = gameObject;
			SelectableObject selectable = _ctaObject.GetOrAddComponent<SelectableObject>();
			selectable.listener = gameObject;
			
			_dragForwarder = _ctaObject.GetOrAddComponent<DragForwardingObject>();
			_dragForwarder.listener = gameObject;
			_dragForwarder.enabled = false;
		}
	}
}
