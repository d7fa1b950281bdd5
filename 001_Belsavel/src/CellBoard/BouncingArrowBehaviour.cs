/*
 * Shows a bouncing arrow view on this object's transform for as long as the component exists.
 * Start builds and presents the view controller from the properties. Removing the component
 * dismisses the view in OnDestroy, whether that comes from a touch in Update, the timer coroutine
 * or any other Destroy. Awake only sets defaults, so values assigned right after AddComponent
 * still take effect, because Start reads them later.
 */
#region

using System.Collections;

using Belsavel.Core;
using Belsavel.InputHandling;

using UnityEngine;

#endregion

namespace Belsavel.CellBoard
{
	/// <summary>
	/// A behaviour for creating bouncing arrows.
	/// </summary>
	public class BouncingArrowBehaviour : MonoBehaviour
	{
		private BouncingArrowViewController _controller;

		#region Properties

		public float AutomaticDismissDuration
		{
			get;
			set;
		}
		
		public bool DismissOnAnyTouch
		{
			get;
			set;
		}
		
		public Direction Direction
		{
			get;
			set;
		}

		public Vector3 Offset
		{
			get;
			set;
		}
		
		public Vector3 WorldSpaceOffset
		{
			get;
			set;
		}

		public bool DestroyIfTargetLost
		{
			get;
			set;
		}
		
		#endregion

		void Awake()
		{
			// Zero leaves the dismissal timer off; see Start.
			AutomaticDismissDuration = 0.0f;
			DismissOnAnyTouch = true;
		}

		void Start()
		{
			_controller = new BouncingArrowViewController( transform, Direction, Offset, DestroyIfTargetLost, WorldSpaceOffset );
			BouncingArrowViewController.Present( _controller );
			
			// Start dismissal timer
			if ( AutomaticDismissDuration > 0.0f )
			{
				StartCoroutine( DismissWhenExpired() );
			}
		}

		void Update()
		{
			// Dismiss if we detect a touch
			if ( DismissOnAnyTouch && TouchInput.IsTouchDown )
			{
				// Destroys only this component, not the GameObject; OnDestroy then dismisses the
				// arrow.
				Destroy( this );
			}
		}
		
		void OnDestroy()
		{
			if ( _controller != null )
			{
				_controller.Dismiss();
				_controller = null;
			}
		}

		
		private IEnumerator DismissWhenExpired()
		{
			yield return new WaitForSeconds( AutomaticDismissDuration );
			Destroy( this );
			yield break;
		}
    }
}
