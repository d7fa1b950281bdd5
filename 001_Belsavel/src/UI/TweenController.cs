/*
 * Drives one normalized clip time between 0 and 1 and pushes it to registered TweenBase children,
 * each of which maps it into its own window. While Play is set, Update advances ClipTime according
 * to Style and then updates the children. In edit mode it also updates the children every frame,
 * so inspector changes show at once. The one-shot methods set the time, Style and completion
 * callback before setting Play, so the next Update starts the run.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Belsavel.UI
{
    [ExecuteInEditMode]
    public class TweenController : MonoBehaviour
    {
        public delegate void OnTweenComplete();

        #region Enums
        public enum TweenStyle
        {
            Loop,
            PingPong,
            Once,
            OnceReverse
        }
        #endregion Enums

        #region Inspector
        public TweenStyle Style;
        [Range(0, 1)]
        public float ClipTime;
        private bool _flip;
        public bool Play;
        public float DurationInSeconds = 1f;
        #endregion Inspector
        #region Cache Variables
        private float _speed = 1;
        private List<TweenBase> _tweenChildren = new List<TweenBase>();
        #endregion Cache Variables
        #region Events
        public OnTweenComplete OnComplete;
        #endregion Events
        #region Accessors
        public bool IsPlaying {
            get {
                return this.Play;
            }
        }
        #endregion Accessors
        #region Unity Methods
        private void Update()
        {
            bool doCallback = false;

            // Recomputed every frame so DurationInSeconds edits apply at once; a duration of 2
            // gives speed 0.5, so ClipTime advances by half of deltaTime per frame.
            _speed = 1f / DurationInSeconds;
            if (this.Play)
            {
                if (this.Style == TweenStyle.Loop)
                {
                    this.ClipTime += Time.deltaTime * _speed;
                    // Loop wraps to exactly 0 once ClipTime passes 1, dropping the overshoot
                    // instead of carrying it into the next cycle.
                    this.ClipTime = this.ClipTime > 1f ? 0f : this.ClipTime;
                }
                else if (this.Style == TweenStyle.PingPong)
                {
                    var invert = _flip ? -Time.deltaTime : Time.deltaTime;
                    this.ClipTime += invert * _speed;

                    // At either end PingPong flips direction and clamps ClipTime to the end it
                    // crossed.
                    if (_flip && this.ClipTime < 0)
                    {
                        _flip = !_flip;
                        this.ClipTime = 0;
                    }
                    else if (this.ClipTime > 1f)
                    {
                        _flip = !_flip;
                        this.ClipTime = 1;
                    }
                }
                else if (this.Style == TweenStyle.Once)
                {
                    this.ClipTime += Time.deltaTime * _speed;
                    if (this.ClipTime > 1)
                    {
                        this.ClipTime = 1;
                        this.Play = false;
                        doCallback = true;
                    }
                }
                else if (this.Style == TweenStyle.OnceReverse)
                {
                    this.ClipTime -= Time.deltaTime * _speed;
                    if (this.ClipTime < 0)
                    {
                        this.ClipTime = 0;
                        this.Play = false;
                        doCallback = true;
                    }
                }

                UpdateChildren();
                // The field is cleared before the call, so a callback that starts another one-shot
                // with its own callback keeps that new callback.
                if (doCallback && this.OnComplete != null)
                {
                    var callback = this.OnComplete;
                    this.OnComplete = null;
                    callback();
                }
            }
            if (!Application.isPlaying)
            {
                UpdateChildren();
            }
        }
        #endregion Unity Methods

        public void RegisterChild(TweenBase child)
        {
            _tweenChildren.Add(child);
        }

        public void ResetController()
        {
            ClipTime = 0;
            Play = false;
            UpdateChildren();
        }

        public void SetClipTime(float newTime)
        {
            newTime = Mathf.Clamp(newTime, 0, 1);
            ClipTime = newTime;
            UpdateChildren();
        }

        public void PlayOneShot() { PlayOneShot(null); }
        public void PlayOneShot(OnTweenComplete callback)
        {
            // Resetting first snaps the children to time 0 at once; the reverse variant only sets
            // ClipTime to 1, so its children move there on the next Update.
            ResetController();
            this.OnComplete = callback;
            this.Style = TweenStyle.Once;
            this.Play = true;
        }

        public void PlayOneShotReverse() { PlayOneShotReverse(null); }
        public void PlayOneShotReverse(OnTweenComplete callback)
        {
            this.OnComplete = callback;
            ClipTime = 1;
            this.Style = TweenStyle.OnceReverse;
            this.Play = true;
        }

        #region Helper Methods
        private void UpdateChildren()
        {
            float childClipTime = 0f;
            for (int i = 0; i < _tweenChildren.Count; i++)
            {
                var child = _tweenChildren[i];
                if (child == null)
                {
                    continue;
                }

                // Maps controller time into the child's window from DelayAnim to EndTime: with
                // DelayAnim 0.2 and EndTime 0.6, ClipTime 0.4 gives (0.4 - 0.2) / 0.4 = 0.5.
                childClipTime = (this.ClipTime - child.DelayAnim) / (child.EndTime - child.DelayAnim);

                // Unless AlwaysEvaluate is set, a child is skipped past a window that ends before
                // 1, or before a window that starts after 0; a child spanning 0 to 1 is never
                // skipped here.
                if (!child.AlwaysEvaluate && ((child.EndTime < 1 && childClipTime > 1) ||
                    (child.DelayAnim > 0 && childClipTime < 0)))
                {
                    continue;
                }

                child.UpdateTween(childClipTime);
            }
        }
        #endregion Helper Methods
    }
}
