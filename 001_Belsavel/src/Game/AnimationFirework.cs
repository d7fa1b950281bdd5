/*
 * Flies an object along a quadratic Bézier curve from where it stands to a target in a fixed time,
 * scaling it by depth as it goes. StartAnimation records the start, end and end time. After that,
 * each Update works out the curve parameter from the clock and places the object on the curve
 * until it reaches the end. Rotation gives a facing taken from the curve's tangent.
 */
using UnityEngine;
using Belsavel.Core;

namespace Belsavel.Game {
public class AnimationFirework : MonoBehaviour {

	private float _animationDuration;
	
	private bool _animating = false;
	
	private Vector3 _startPosition;
	private Vector3 _endPosition;
	private Vector3 _controlPoint;
	private float _distance;
	private float _endTime;
	
	private float _bezierParameter = 0.0f;
	
	private void Update () {
		if(_animating == false) {
			return;
		}
		CurveTowardsDestination();
	}
	
	private void CurveTowardsDestination() {
		// While _bezierParameter still holds its initial 0, the control point is picked. It is the
		// midpoint, pushed sideways by up to 45% of the distance and back in z by one to one and a
		// half times the distance, then turned about z by a random whole angle from 0 to 359.
		if(_bezierParameter == 0.0f) {
			_distance = Vector3.Distance(_startPosition, _endPosition);
			
			Vector3 midpoint            = Vector3.Lerp(_startPosition, _endPosition, 0.5f);
			Vector3 randomOffsetVector3 = new Vector3(Random.Range(0.0f, _distance*0.45f), 0.0f, Random.Range(-_distance, -_distance*1.5f));
			
			float randomZOffsetAngle = (float)UnityEngine.Random.Range(0, 360);
			Quaternion randomOffsetQuaternion = Quaternion.Euler(0.0f, 0.0f, randomZOffsetAngle);
			
			_controlPoint = midpoint + randomOffsetQuaternion * randomOffsetVector3;
		}

		// With a 2 s flight ending at time 12, the parameter at time 11 is 1 - 1/2 = 0.5.
		_bezierParameter = 1.0f - ((_endTime - Time.time)/_animationDuration);
		gameObject.transform.position = Bezier.GetPoint(_startPosition, _controlPoint, _endPosition, _bezierParameter);
		
		// The control point's negative z pulls the path deeper, so the scale rises above 1
		// mid-flight: at z = -0.5 × distance it is 1.5.
		float range = 1.0f - gameObject.transform.position.z/_distance;
		gameObject.transform.localScale = new Vector3(range, range, 1.0f);

		if(Vector3.Distance(gameObject.transform.position, _endPosition) < 0.001f) {
			gameObject.transform.position = _endPosition;
			_animating = false;
		}
	}
	
	public int RandomSign() {
		// Range(0,2) on ints returns 0 or 1, which maps to -1 or +1.
		return UnityEngine.Random.Range(0,2)*2 - 1;
	}
	
	public Quaternion Rotation() {
		Vector3 firstDerivativeOfBezier = Bezier.GetFirstDerivative(_startPosition, _controlPoint, _endPosition, _bezierParameter);
		Vector3 directionVector         = firstDerivativeOfBezier - new Vector3(1.0f, 1.0f, 0.0f);
		Quaternion XYOffset             = Quaternion.Euler(0.0f, 0.0f, 45.0f);
		
		// The x and y components are zeroed so only the turn about z is used, and then 45 degrees
		// more is added.
		Quaternion rotation = Quaternion.LookRotation(-directionVector, Vector3.forward);
		rotation.x = 0.0f;
		rotation.y = 0.0f;
		
		return rotation * XYOffset;
	}
	
	public void StartAnimation(Vector3 endPosition, float animationDuration) {
		_animating = true;
		_bezierParameter = 0.0f;
		// The flight starts from wherever the object is when this is called.
		_startPosition = gameObject.transform.position;
		_endPosition = endPosition;
		
		_animationDuration = animationDuration;
		_endTime = Time.time + _animationDuration;
	}
}
}
