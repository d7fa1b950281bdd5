using UnityEngine;
using Belsavel.Puzzle;

namespace Belsavel.Game
{
  public class AnimationJump : MonoBehaviour
  {
    private float _animationDuration;
    private bool _animating;
    private Vector3 _startPosition;
    private Vector3 _endPosition;
    private Vector3 _controlPoint;
    private float _endTime;
    private float _startTime;
    private float _jumpHeight;
    private int _rotationCount;

    void Update()
    {
      if (!_animating)
      {
        return;
      }

      // if the animation still has time
      if (Time.time < _endTime)
      {
        JumpTowardsDestination();
      }
      // else the animation is done. Just finish it.
      else
      {
        // put the piece at the destination
        gameObject.transform.position = _endPosition;
        gameObject.transform.localScale = Vector3.one;
        gameObject.transform.localRotation = Quaternion.identity;

        _animating = false;
      }
    }


    private void JumpTowardsDestination()
    {
      // Bezier parameter can be thought of as a 0.0 to 1.0 % of time elapsed. (0.0f means 0% of the animation, 0.5 means 50% of the animation is done. etc.)
      float bezierParameter = (Time.time - _startTime) / _animationDuration;

      // Get the absolute linear position
      Vector3 currentPosition = _startPosition * (1.0f - bezierParameter) + _endPosition * bezierParameter;
      // add the jump height
      float jumpHeightValue = (1f - (2f * bezierParameter - 1f) * (2f * bezierParameter - 1f)) * _jumpHeight;
      currentPosition.y += jumpHeightValue;
      //add the scale change along the height too
      Vector3 currentScale = Vector3.one * (1 + jumpHeightValue);

      // Scale the object
      gameObject.transform.localScale = currentScale;

      // update the transform with this position
      gameObject.transform.position = currentPosition;

      if (_rotationCount != 0)
      {
        gameObject.transform.rotation = Quaternion.Euler(new Vector3(0f, 0f, (bezierParameter) * 360 * _rotationCount));
      }
    }


    public void StartAnimation(Vector3 endPosition, float animationDuration, bool rotate, float jumpHeight)
    {
      _animating = true;
      _startPosition = gameObject.transform.position;
      _endPosition = endPosition;
      _animationDuration = animationDuration;
      _endTime = Time.time + animationDuration;
      _startTime = Time.time;
      _jumpHeight = jumpHeight;

      // +1 direction
      if (!rotate)
      {
        _rotationCount = 0;
      }
      else
      {
        _rotationCount = 1;
        // flip 50% chance to -1
        if(UnityEngine.Random.Range(0,2) == 0)
        {
          _rotationCount *= -1;
        }
      }
    }
  }
}
