/*
 * A label that counts a number of seconds down to zero in real time. Each time the whole-second
 * value changes it rewrites its text through TimeFormatter and reports the new value to the tick
 * callback; on reaching zero it calls the completion callback once.
 */
using System;
using Belsavel.Core;
using UnityEngine;

namespace Belsavel.UI
{
    public class CountdownLabel : FontController
    {
        /// <summary>
        /// Turns the remaining seconds into the label's text; FormatInHMS when not set.
        /// </summary>
        public Func<int, string> TimeFormatter { get; set; }

        private float _endTime;
        private long _remaining = -1;
        private bool _counting;
        private Action<long> _onTick;
        private Action _onComplete;

        /// <summary>
        /// Starts counting timeLeft seconds down. A null formatter keeps the current TimeFormatter.
        /// </summary>
        public void SetupCountdown(long timeLeft, Func<int, string> formatter = null, Action<long> onTick = null, Action onComplete = null)
        {
            if (formatter != null)
            {
                TimeFormatter = formatter;
            }
            _onTick = onTick;
            _onComplete = onComplete;
            _endTime = Time.realtimeSinceStartup + timeLeft;
            _remaining = -1;
            _counting = true;
            Refresh();
        }

        /// <summary>
        /// Counts on again from the remaining time last set up.
        /// </summary>
        public void RestartCountdown()
        {
            _remaining = -1;
            _counting = true;
            Refresh();
        }

        private void Update()
        {
            if (_counting)
            {
                Refresh();
            }
        }

        private void Refresh()
        {
            long remaining = Math.Max(0, (long)Math.Ceiling(_endTime - Time.realtimeSinceStartup));
            if (remaining == _remaining)
            {
                return;
            }

            _remaining = remaining;
            text = TimeFormatter != null ? TimeFormatter((int)remaining) : TimeUtils.FormatInHMS((int)remaining);
            if (_onTick != null)
            {
                _onTick(remaining);
            }

            if (remaining == 0)
            {
                _counting = false;
                if (_onComplete != null)
                {
                    _onComplete();
                }
            }
        }
    }
}
