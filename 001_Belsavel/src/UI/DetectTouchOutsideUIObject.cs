/*
 * Invokes a UnityEvent when any touch begins outside all listed rects, such as to close a panel.
 * The static flag turns this off for every instance at once.
 */
using System.Collections.Generic;
using Belsavel.InputHandling;
using UnityEngine;
using UnityEngine.Events;

namespace Belsavel.UI
{
  [RequireComponent(typeof(RectTransform))]
  public class DetectTouchOutsideUIObject : MonoBehaviour
  {
    /// <summary>
    /// Global across all instances; while true, touches outside are ignored.
    /// </summary>
    public static bool TouchOutsideDetectionDisabled = false;

    [SerializeField] private List<RectTransform> _insideRects = null;
    [SerializeField] private UnityEvent _onTouchedOutside = null;

    Canvas _parentCanvas;

    Canvas ParentCanvas
    {
      get
      {
        if (_parentCanvas == null)
        {
          _parentCanvas = GetComponentInParent<Canvas>();
        }
        return _parentCanvas;
      }
    }

    void Awake()
    {
      TouchInput.UnvalidatedTouchBegin += OnTouchBegin;
    }
    
    void OnDestroy()
    {
      TouchInput.UnvalidatedTouchBegin -= OnTouchBegin;
    }

    void OnTouchBegin(TouchInput.TouchEventData data)
    {
      if(TouchOutsideDetectionDisabled)
      {
        return;
      }
      if (IsTouchingOutside(data.TouchPosition))
      {
        if (_onTouchedOutside != null)
        {
          _onTouchedOutside.Invoke();
        }
      }
    }

    /// <summary>
    /// Each rect is tested in screen space through the parent canvas's worldCamera. With an empty
    /// list, every touch counts as outside.
    /// </summary>
    bool IsTouchingOutside(Vector2 touchPosition)
    {      
      for (int i = 0; i < _insideRects.Count; ++i)
      {
        bool isTouchInsideRect = RectTransformUtility.RectangleContainsScreenPoint(_insideRects[i], touchPosition, ParentCanvas.worldCamera);
        if (isTouchInsideRect)
        {
          return false;
        }
      }
      return true;
    }

  }
}
