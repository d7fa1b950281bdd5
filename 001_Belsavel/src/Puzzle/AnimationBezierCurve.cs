using System;
using UnityEngine;
using Belsavel.Core;
using Belsavel.Puzzle;

namespace Belsavel.Puzzle
{
public class AnimationBezierCurve : MonoBehaviour
{
  private float _animationDuration;
  private bool _animating;
  private Vector3 _startPosition;
  private Vector3 _endPosition;
  private Vector3 _controlPoint;
  private Vector3 _controlPoint2;
  private float _endTime;
  private float _bezierParameter;
  private float _rotation;
  private float _curveFactor;
  private System.Action _callback;
  private float _delay;
  private float _startTime;
  private float _arcOffsetRange = 3;
  private int _numberOfControlPoints = 3;
  public bool useLocalPosition;
  private Vector3 _startScale;
  private Vector3 _endScale;
  static float ROTATION_SIGMOID_WEIGHT =0.5f;

  public void Reset()
  {
    _arcOffsetRange = 3;

    _animationDuration = 0;
    _animating = false;
    _startPosition = Vector3.zero;
    _endPosition = Vector3.zero;
    _controlPoint = Vector3.zero;
    _controlPoint2 = Vector3.zero;
    _endTime = 0.0f;
    _bezierParameter = 0.0f;
    _rotation = 0.0f;
    _numberOfControlPoints = 3;
    _curveFactor = 0.0f;
    _callback = null;
    _delay = 0.0f;
    _startTime = 0.0f;
    _startScale = Vector3.one;
    _endScale = Vector3.one;
  }

  void Update()
  {
    if (!_animating)
    {
      return;
    }
    // If the current time is less than the animation delay time, do not update the piece.
    if (Time.time - _startTime < _delay)
    {
      return;
    }

    CurveTowardsDestination ();
  }


  private void CurveTowardsDestination()
  {
    // check if this is the first time we're setting the position for this piece
    if (_bezierParameter == 0.0f)
    {
      // grab the initial position of the piece
      if (useLocalPosition) {
        _startPosition = gameObject.transform.localPosition;
        _startScale = gameObject.transform.localScale;
      } else {
        _startPosition = gameObject.transform.position;

        _startScale = gameObject.transform.localScale;
      }

      if (_numberOfControlPoints == 4)
      {
        _controlPoint = new Vector3( _startPosition.x + _curveFactor, _startPosition.y);
        _controlPoint2 = new Vector3(_endPosition.x + _curveFactor, _endPosition.y);
      }
      else
      {
        _controlPoint = Vector3.Lerp(_startPosition, _endPosition, 0.5f);
        _controlPoint += new Vector3(UnityEngine.Random.Range(-_arcOffsetRange, _arcOffsetRange), UnityEngine.Random.Range(-_arcOffsetRange, _arcOffsetRange), 0);
      }
    }

    // calculate Bezier parameter
    _bezierParameter = 1.0f - (_endTime - Time.time) / _animationDuration;

    // Scale
    gameObject.transform.localScale = Vector3.Lerp(_startScale, _endScale, _bezierParameter);

    if (_rotation != 0.0f)
    {
      // Apply a sigmoid function to restrict the acceleration of the rotation in the beginning. Full equation:
      // [Sigmoid] + [Linear] = (1/(1+e^-(x*12-6)) * 0.5 * rotation) + (x * 0.5 * rotation).
      // The equation is weighted, the sigmoid part is dependent on the global ROTATION_SIGMOID_WEIGHT variable, which is also the weight of the sigmoid.
      // The linear part is dependent on (1 - ROTATION_SIGMOID_WEIGHT).
      //
      // Change the constant of ROTATION_SIGMOID_WEIGHT to tweak the rotation acceleration. The weight should be in [0,1].
      // Change the Sigmoid multiplier 12 to get a different acceleration before reaching max velocity. Higher -> faster acceleration.
      float sigmoid = 1.0f/(1.0f + Mathf.Exp(-((_bezierParameter * 12) - 6)));
      float rotationSigmoid = ROTATION_SIGMOID_WEIGHT * sigmoid * _rotation;

      // The linear function to make sure the rotation is done in time with Bezier.
      float rotationLinear = (1-ROTATION_SIGMOID_WEIGHT) * _bezierParameter * _rotation;

      gameObject.transform.rotation = Quaternion.Euler(0f, 0f, (rotationSigmoid + rotationLinear));
      
    }

    Vector3 currentPosition;
    if (_numberOfControlPoints == 4)
    {
      currentPosition = Bezier.GetPoint(_startPosition, _controlPoint, _controlPoint2, _endPosition, _bezierParameter);
    }
    else
    {
      currentPosition = Bezier.GetPoint(_startPosition, _controlPoint, _endPosition, _bezierParameter);
    }
    
    if (useLocalPosition) {
      transform.localPosition = currentPosition;
    } else {
      transform.position = currentPosition;
    }

    // Set the distance at less than 0.001f because we're dealing with pixel coordinates in a relatively large coordinate space
    if (Vector3.Distance(currentPosition, _endPosition) < 0.001f)
    {
      if (useLocalPosition) {
        transform.localPosition = _endPosition;
      } else {
        gameObject.transform.position = _endPosition;
      }
      _animating = false;

      if(_callback != null)
      { 
        _callback();
      }
    }
  }

  public void StartAnimation(Vector3 endPosition, float animationDuration,float delay=0,System.Action callback=null)
  {
    _animating = true;
    _endPosition = endPosition;
    _animationDuration = animationDuration;
    _startTime = Time.time;
    _endTime = _startTime + delay + animationDuration;
    _callback = callback;
    _delay = delay;
  }

  public void StartAnimation(Vector3 endPosition, float animationDuration, float curveFactor, int numberOfControlPoints, float rotation)
  {
    StartAnimation(endPosition, animationDuration, curveFactor, numberOfControlPoints, rotation, Vector3.one);
  }

  public void StartAnimation(Vector3 endPosition, float animationDuration, float curveFactor, int numberOfControlPoints, float rotation, Vector3 endScale)
  {
    _curveFactor = curveFactor;
    _rotation = rotation;
    _endScale = endScale;
    _numberOfControlPoints = numberOfControlPoints;
    StartAnimation(endPosition, animationDuration);
  }
}
}
