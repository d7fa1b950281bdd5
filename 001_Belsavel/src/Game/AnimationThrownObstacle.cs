/*
 * Flies an obstacle along the same randomly bent Bézier path as the firework, scaling it by depth
 * until it lands on the target. Rotation spins it a little further on every call.
 */
using UnityEngine;
using Belsavel.Core;


namespace Belsavel.Game {
public class AnimationThrownObstacle : MonoBehaviour {

	private float _animationDuration;
	
	private bool _animating = false;
	
	private Vector3 _startPosition;
	private Vector3 _endPosition;
	private Vector3 _controlPoint;
	
	private float _distance;
	private float _endTime;
	
	private float _bezierParameter = 0.0f;
	
	private float _angle = 0.0f;
	
	private void Update () {
		if(_animating == false) {
			return;
		}
		CurveTowardsDestination();
	}
	
	private void CurveTowardsDestination() {
		
		// The control point is picked only while the parameter is still 0. It is the midpoint,
		// offset sideways by up to 0.45 × distance and back in z by 1 to 1.5 × distance, then
		// rotated by a random angle about z.
		if(_bezierParameter == 0.0f) {
			_distance = Vector3.Distance(_startPosition, _endPosition);
			
			Vector3 midpoint            = Vector3.Lerp(_startPosition, _endPosition, 0.5f);
			Vector3 randomOffsetVector3 = new Vector3(Random.Range(0.0f, _distance*0.45f), 0.0f, Random.Range(-_distance, -_distance*1.5f));
			
			float randomZOffsetAngle = UnityEngine.Random.Range(0, 360);
			Quaternion randomOffsetQuaternion = Quaternion.Euler(0.0f, 0.0f, randomZOffsetAngle);
			
			_controlPoint = midpoint + randomOffsetQuaternion * randomOffsetVector3;
		}

		// Progress comes from the time left: 0.5 s left of a 1 s flight gives 0.5.
		_bezierParameter = 1.0f - ((_endTime - Time.time)/_animationDuration);
		gameObject.transform.position = Bezier.GetPoint(_startPosition, _controlPoint, _endPosition, _bezierParameter);
		
		// At the path's deepest, negative z, the object is drawn larger than 1.
		float range = 1.0f - gameObject.transform.position.z/_distance;
		gameObject.transform.localScale = new Vector3(range, range, 1.0f);

		if(Vector3.Distance(gameObject.transform.position, _endPosition) < 0.001f) {
			gameObject.transform.position = _endPosition;
			_animating = false;
		}
	}
	
	public Quaternion Rotation() {
		// Each call adds 5 degrees, so how fast it spins depends on how often it is called. The
		// angle is never wrapped.
		_angle += 5.0f;
		
		return Quaternion.Euler(0.0f, 0.0f, _angle);
	}
	
	public void StartAnimation(Vector3 endPosition, float animationDuration) {
		_animating = true;
		_startPosition = gameObject.transform.position;
		_endPosition = endPosition;
		
		_animationDuration = animationDuration;
		_endTime = Time.time + _animationDuration;
		_bezierParameter = 0.0f;
	}
}
}
