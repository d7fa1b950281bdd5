/*
 * Shows a reusable "BouncingArrow" view from the main view manager that points in a chosen
 * direction and follows a target transform. The view arrives through an async callback, so a flag
 * remembers a Dismiss that came before it. When the view begins showing, the arrow is rotated and
 * a follow component is configured; on dismiss, the controller unsubscribes and forgets the view.
 */
using Belsavel.Core;
using Belsavel.UI;

using UnityEngine;

namespace Belsavel.CellBoard
{
  public class BouncingArrowViewController : IViewEventSubscriber, IViewShowBeginSubscriber, IViewDismissSubscriber
  {
    ReusableView _view;
    Transform _targetTransform;
    UnityEngine.Vector3 _worldSpaceOffset;

    Direction _direction;
    Vector3 _offset;
    bool _destroyIfTargetLost;

    /// <summary>
    /// Set by Dismiss. If it is already true when the view arrives, the creation callback hides the
    /// view instead of showing it.
    /// </summary>
    bool _hasAlreadyDismissed;

    public BouncingArrowViewController(Transform targetTransform, Direction direction = Direction.Left, Vector3 offset = default (UnityEngine.Vector3),  bool destroyIfTargetLost = false, Vector3 worldSpaceOffset = default(Vector3))
    {
      _targetTransform = targetTransform;
      _direction = direction;
      _offset = offset;
      _destroyIfTargetLost = destroyIfTargetLost;
      _worldSpaceOffset = worldSpaceOffset;
    }

    public static void Present(BouncingArrowViewController controller)
    {
      controller.ShowView();
    }

    void ShowView()
    {
      _hasAlreadyDismissed = false;
      ViewManagerRegistry.MainViewManager.ReuseOrCreate<ReusableView>("BouncingArrow", (view) =>
      {
        _view = view;
        if (!_hasAlreadyDismissed)
        {
          _view.SubscribeToViewEvents(this);
          _view.Show();
        }
        else
        {
          Dismiss();
        }
      });
    }

    public void OnViewShowBegin(GameObject view)
    {
      SetViewDirection(view);
      SetFollow(view);
    }

    public void OnViewDismiss(GameObject view)
    {
      _view.UnsubscribeToViewEvents(this);
      _view = null;
    }

    /// <summary>
    /// Left is the unrotated art. The other directions rotate about z from identity: Right 180, Bot
    /// 90 and Up 270 degrees.
    /// </summary>
    void SetViewDirection(GameObject view)
    {
      view.transform.rotation = Quaternion.identity;
      switch (_direction)
      {
        case Direction.Left:
          break;
        case Direction.Right:
          view.transform.Rotate(new Vector3(0, 0, 180));
          break;
        case Direction.Down:
          view.transform.Rotate(new Vector3(0, 0, 90));
          break;
        case Direction.Up:
          view.transform.Rotate(new Vector3(0, 0, 270));
          break;
      }
    }

    void SetFollow(GameObject view)
    {
      IFollowUIObject followObject;

      // Unity's object-to-bool conversion is true only for a non-null RectTransform. The other
      // follow component is removed because a reused view may still carry it.
      if (_targetTransform as RectTransform)
      {
        followObject = view.GetOrAddComponent<FollowRectTransformUIObject>();
        view.RemoveComponent<FollowTransformUIObject>();
      }
      else
      {
        followObject = view.GetOrAddComponent<FollowTransformUIObject>();
        view.RemoveComponent<FollowRectTransformUIObject>();
      }

      followObject.TargetTransform = _targetTransform;
      followObject.Offset = _offset;
      followObject.WorldSpaceOffset = _worldSpaceOffset;
      followObject.DestroyIfTargetLost = _destroyIfTargetLost;
    }

    /// <summary>
    /// Can be called before the view exists; the flag then makes the pending creation callback
    /// dismiss it.
    /// </summary>
    public void Dismiss()
    {
      if (_view != null)
      {
        _view.Hide();
      }
      _hasAlreadyDismissed = true;
    }
  }
}
