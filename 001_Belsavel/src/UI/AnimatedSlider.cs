/*
 * Moves a Slider toward a target value at a fixed rate, using one coroutine that always chases the
 * latest target set by SetSliderValue.
 */
using UnityEngine;
using UnityEngine.UI;

using System.Collections;

using Belsavel.Core;

namespace Belsavel.UI
{
  public class AnimatedSlider : MonoBehaviour
  {
    [SerializeField] Slider _slider = null;
    [SerializeField] float _progressBarSpeed = 0f;

    [SerializeField] GameObject _indicator = null;

    float _value;

    bool _progressBarMoving;

    public void Reset()
    {
      StopAllCoroutines();
      _slider.value = 0;
      _progressBarMoving = false;
    }

    /// <summary>
    /// While the bar is moving, this only updates _value and the running coroutine picks up the new
    /// target; the animate flag is then ignored.
    /// </summary>
    public void SetSliderValue(float value, bool animate = true)
    {
      _value = value;
      if (!_progressBarMoving)
      {
        if (animate)
        {
          StartCoroutine(AnimateProgressBar());
        }
        else
        {
          _slider.value = value;
        }
      }
    }

    public void BringIndicatorToFront()
    {
      if (_indicator != null)
      {
        _indicator.transform.SetAsLastSibling();
      }
    }

    IEnumerator AnimateProgressBar()
    {
      _progressBarMoving = true;

      // Moves _progressBarSpeed units per second, clamped so it never overshoots. For example,
      // speed 0.5 and a 0.02s frame move 0.01. The loop ends once the value equals the target.
      do
      {
        float targetValue = _value;
        float delta = Time.deltaTime * _progressBarSpeed;

        if (targetValue > _slider.value)
        {
          _slider.value = Mathf.Min(_slider.value + delta, targetValue);
        }
        else if (targetValue < _slider.value)
        {
          _slider.value = Mathf.Max(_slider.value - delta, targetValue);
        }
        else
        {
          _progressBarMoving = false;
        }
        
        yield return new WaitForEndOfFrame();
      }
      while (_progressBarMoving);
    }
  }
}
