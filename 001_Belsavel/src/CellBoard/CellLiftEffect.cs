/*
 * Raises an object to a lift height over a few frames when it wakes, and drops it back to baseY
 * when it is destroyed. Height is baseY plus liftCurve evaluated at the progress value times
 * liftAmount. When progress reaches 1, the effect sends OnCellLiftFinished to the listener, or to
 * itself if no listener is set.
 */
using System.Collections;
using UnityEngine;

namespace Belsavel.CellBoard
{
	public class CellLiftEffect : MonoBehaviour
	{
		public float baseY;
		public AnimationCurve liftCurve = AnimationCurve.EaseInOut( 0f, 0f, 1f, 1f );
		public float liftAmount = 0.3f;
		public float liftSpeed = 9.0f;
		public GameObject listener;


		bool _lifting;
		float _lerp;


		void Awake()
		{
			LiftObject();
		}

		void OnDestroy()
		{
			DropObject();
		}

		void LiftObject()
		{
			StartCoroutine( SmoothLift() );
		}

		void DropObject()
		{
			// Clearing the flag stops a running lift loop on its next step; progress 0 puts the
			// object back at the curve's start height.
			_lifting = false;
			_lerp = 0f;
			UpdateTransform();
		}

		void UpdateTransform()
		{
			gameObject.transform.position = new Vector3( gameObject.transform.position.x,
				baseY + ( liftCurve.Evaluate( _lerp ) * liftAmount ),
				gameObject.transform.position.z
			);
		}

		IEnumerator SmoothLift()
		{
			_lerp = 0.0f;
			_lifting = true;

			while ( _lerp < 1.0f )
			{
				if ( !_lifting )
				{
					break;
				}

				// Example: at 60 frames per second and a liftSpeed of 9, progress grows by about
				// 0.15 each frame, reaching 1 after about seven frames.
				_lerp = Mathf.Clamp( _lerp + Time.deltaTime * liftSpeed, 0.0f, 1.0f );
				UpdateTransform();

				if ( _lerp >= 1 )
				{
					// Fires once, on the step where progress reaches 1; the loop then ends.
					HandleLiftFinished();
				}

				yield return new WaitForEndOfFrame();
			}

			UpdateTransform();
			yield return new WaitForEndOfFrame();
		}

		private void HandleLiftFinished()
		{
			GameObject target = listener ?? gameObject;

			target.SendMessage( "OnCellLiftFinished", this, SendMessageOptions.DontRequireReceiver );
		}
	}
}
