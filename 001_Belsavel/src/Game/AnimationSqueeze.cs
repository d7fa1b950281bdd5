/*
 * Plays a squash-and-stretch on its own GameObject. StartAnimation sets the duration and end time.
 * Each Update then widens and flattens the local scale by an oscillating offset until the time
 * runs out, and finally restores unit scale.
 */
using UnityEngine;
using Belsavel.Puzzle;

namespace Belsavel.Game
{
  public class AnimationSqueeze : MonoBehaviour
  {
    private float _animationDuration;
    private bool _animating;
    private float _endTime;

    void Update()
    {
      if (!_animating)
      {
        return;
      }

      // if the animation still has time
      if (Time.time < _endTime)
      {
        Squeeze();
      }
      // else the animation is done. Just finish it.
      else
      {
        // Snaps to unit scale at the end, because the last frame's offset is rarely exactly zero.
        gameObject.transform.localScale = Vector3.one;
        _animating = false;
      }
    }

    private void Squeeze()
    {
      // Runs from 1 at the start down to 0 at the end time.
      float currentAmplitiude = (_endTime - Time.time) / _animationDuration;
      Vector3 localScale = Vector3.one;

      // The offset is zero at both ends, since one factor vanishes at each end. Midway, at 0.5, it
      // is 0.5 times cos(2π) times 0.5, which is 0.25, so x scales to 1.25 and y to 0.75.
      float offset = (1 - currentAmplitiude) * Mathf.Cos(currentAmplitiude * Mathf.PI * 4) * currentAmplitiude;
      localScale.y -= offset;
      localScale.x += offset;
      gameObject.transform.localScale = localScale;
    }

    public void StartAnimation(float animationDuration)
    {
      _animating = true;
      _animationDuration = animationDuration;
      _endTime = Time.time + animationDuration;
    }
  }
}
