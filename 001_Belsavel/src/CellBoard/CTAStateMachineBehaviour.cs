/*
 * Animator state hook that, on entering a state, adds a "CTA" child to the animated object and
 * shows the CTA for a configured state name. It can move that child to an anchor and then apply an
 * offset. On exit it hides the CTA and destroys the child.
 */
using Belsavel.Core;
using UnityEngine;

namespace Belsavel.CellBoard
{
    public class CTAStateMachineBehaviour : StateMachineBehaviour
	{
		public string ctaStateName = string.Empty;
		public bool shouldLookForAnchor;
		public Vector3 ctaOffset;
		
		private CTABehaviour _cta;
		
		public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
		{
			// An empty name defaults to this class's runtime type name, so subclasses get their
			// own state key.
			if (string.IsNullOrEmpty(ctaStateName))
			{
				ctaStateName = GetType().Name;
			}
			GameObject child = animator.transform.AddChild("CTA");
			_cta = child.gameObject.GetOrAddComponent<CTABehaviour>();
			_cta.ShowCTAForState(ctaStateName);
			if (shouldLookForAnchor)
			{
				SetCTAPosition(_cta.transform, animator.gameObject);
			}
			// The offset is applied after anchoring, so it is relative to the anchor position.
			_cta.transform.localPosition += ctaOffset;
		}

		public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
		{
			if (_cta != null)
			{
				_cta.HideCTA();
				Destroy(_cta.gameObject);
				_cta = null;
			}
		}

		private void SetCTAPosition(Transform ctaTransform, GameObject baseParent)
		{
			if (baseParent == null)
			{
				return;
			}
			var holder = baseParent.GetComponentInChildren<TransformHolder>();
			if (holder == null)
			{
				return;
			}
			// Uses the first TransformHolder found on the animated object or its children, copying
			// its world position.
			ctaTransform.position = holder.transformRef.position;
		}
	}
}
