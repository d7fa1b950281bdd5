using UnityEngine;
using Belsavel.Puzzle;

namespace Belsavel.Game
{
  public class AnimationShake : MonoBehaviour
  {
    private float _animationDuration;
    private float _magnitude;
    private bool _animating;
    private float _endTime;
    private float _startTime;
    private Vector3 _orgPosition;
    private GameObject _targetGameObject;


    void Update()
    {
      if (!_animating)
      {
        return;
      }

      // if the animation still has time
      if (Time.time < _endTime)
      {
        Shake();
      }
      // else the animation is done. Just finish it.
      else
      {
        // put back the original position
        _targetGameObject.transform.position = _orgPosition;

        _animating = false;
      }
    }

    private void Shake()
    {
      // ranges from Magnitude to 0 during the course of the animation
      float currentAmplitiude = (1f - (Time.time - _startTime) / _animationDuration) * _magnitude;

      float offset = -(1 - currentAmplitiude) * Mathf.Cos(currentAmplitiude * Mathf.PI * 4) * currentAmplitiude;
      _targetGameObject.transform.position = new Vector3(_orgPosition.x, _orgPosition.y + offset, _orgPosition.z);
    }


    public void StartAnimation(GameObject targetGameObject, float animationDuration, float magnitude)
    {
      _animating = true;
      _animationDuration = animationDuration;
      _startTime = Time.time;
      _endTime = _startTime + animationDuration;
      _magnitude = magnitude;
      _targetGameObject = targetGameObject;
      _orgPosition = _targetGameObject.transform.position;
    }
  }
}
