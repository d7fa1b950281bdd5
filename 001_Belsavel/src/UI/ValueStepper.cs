/*
 * Holds a float between a minimum and a maximum that plus and minus buttons change by a step.
 * Awake adds pointer-down and pointer-up entries to an EventTrigger on each button. Pointer-up
 * applies one step. Pointer-down, when auto-repeat is on, starts a coroutine that keeps stepping
 * with growing size and shrinking delay until release. Every change goes through the Value setter,
 * which clamps the value, refreshes button interactability and the label, and raises
 * OnValueChanged at once or, in non-continuous mode, only when no hold is running.
 */
using System;
using System.Collections;
using Belsavel.Core;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace Belsavel.UI
{
    // Can be used to map a min and max value to a plus and minus button.
    public class ValueStepper : MonoBehaviour
    {
        [Serializable]
        public class OnValueChangedEvent : UnityEvent<float>
        {
        }

        #region Children UI

        [SerializeField]
        [Header("Children UI")]
        private Button _minusButton;

        [SerializeField]
        private Button _plusButton;

        [InspectorComment("Optional, if attached the label's text is set to current value; otherwise use OnValueChanged to refresh your UI.", false)]
        [SerializeField]
        private FontController _label;

        [SerializeField]
        [InspectorComment("If enabled, incrementing beyond MaximumValue sets value to MinimumValue; likewise, decrementing below MinimumValue sets value to MaximumValue.", false)]
        private bool _wraps;

        #endregion

        #region Settings

        [SerializeField]
        [Header("Settings")]
        [InspectorComment("If enabled, value change events are sent immediately when the value changes during user interaction; otherwise waits for user interaction to end.", false)]
        private bool _continuous = true;

        [SerializeField]
        [InspectorComment("If enabled, the user pressing and holding on the stepper repeatedly alters value.", false)]
        private bool _autoRepeat = true;

        [SerializeField]
        private float _minimumValue;

        [SerializeField]
        private float _maximumValue = 100;

        [SerializeField]
        [InspectorComment("Amount that the value changes by when incremented/decremented.", false)]
        private float _stepValue = 1;

        #endregion

        private float _value;
        /// <summary>
        /// Set by the hold in non-continuous mode so the first Value assignment after release
        /// reports a change even if that final step leaves the value where the hold put it, such as
        /// pressing at the minimum.
        /// </summary>
        private bool _coroutineChangedValue;
        /// <summary>
        /// Non-null while a hold is repeating; in non-continuous mode the Value setter withholds
        /// events while it is set.
        /// </summary>
        private Coroutine _holdCoroutine;

        #region Properties

        public float Value
        {
            get
            {
                return _value;
            }
            set
            {
                var oldValue = _value;
                // Clamps into the range, so with a range of 0 to 100, assigning 130 stores 100 and
                // assigning -5 stores 0.
                _value = Mathf.Clamp(value, MinimumValue, MaximumValue);

                // With wrapping on, both buttons stay usable at the limits, because stepping past
                // one end jumps to the other.
                _minusButton.interactable = Wraps || _value > MinimumValue;
                _plusButton.interactable = Wraps || _value < MaximumValue;

                if(_label != null)
                {
                    // "n0" rounds to a whole number with culture-dependent group separators, so
                    // 1234.6 shows as 1,235 in an English culture.
                    _label.text = _value.ToString("n0");
                }

                // An event fires if the value moved or the hold flagged a change it did not
                // report, and only in continuous mode or with no hold running; the flag is cleared
                // after invoking so that change is reported once.
                var changed = _value != oldValue || _coroutineChangedValue;
                if(changed && (Continuous || _holdCoroutine == null))
                {
                    OnValueChanged.Invoke(_value);
                    _coroutineChangedValue = false;
                }
            }
        }

        public bool Continuous
        {
            get
            {
                return _continuous;
            }
            set
            {
                _continuous = value;
            }
        }

        public bool AutoRepeat
        {
            get
            {
                return _autoRepeat;
            }
            set
            {
                _autoRepeat = value;
                if(!_autoRepeat)
                {
                    StopHoldCoroutine();
                }
            }
        }

        public bool Wraps
        {
            get
            {
                return _wraps;
            }
            set
            {
                _wraps = value;
            }
        }

        public float MinimumValue
        {
            get
            {
                return _minimumValue;
            }
            set
            {
                _minimumValue = value;
                // Raising the minimum above the maximum pulls the maximum up to match, which keeps
                // min <= max. The maximum's setter then sees the two equal and does not call back
                // here.
                if(_minimumValue > MaximumValue)
                {
                    MaximumValue = _minimumValue;
                }
                Value = Value; // judiciously clamps the current value
            }
        }

        public float MaximumValue
        {
            get
            {
                return _maximumValue;
            }
            set
            {
                _maximumValue = value;
                // Lowering the maximum below the minimum pulls the minimum down to match; the
                // minimum's setter then finds them equal and stops.
                if(MinimumValue > _maximumValue)
                {
                    MinimumValue = _maximumValue;
                }
                Value = Value; // judiciously clamps the current value
            }
        }

        public float StepValue
        {
            get
            {
                return _stepValue;
            }
            set
            {
                _stepValue = value;
            }
        }

        #endregion

        public OnValueChangedEvent OnValueChanged;

        private void Awake()
        {
            var minusPressDown        = new EventTrigger.Entry();
            minusPressDown.eventID    = EventTriggerType.PointerDown;
            minusPressDown.callback.AddListener(baseEventData => OnMinusButtonPointerDown());

            var minusPressUp          = new EventTrigger.Entry();
            minusPressUp.eventID      = EventTriggerType.PointerUp;
            minusPressUp.callback.AddListener(baseEventData => OnMinusButtonPointerUp());

            var plusPressDown         = new EventTrigger.Entry();
            plusPressDown.eventID     = EventTriggerType.PointerDown;
            plusPressDown.callback.AddListener(BaseEventData => OnPlusButtonPointerDown());

            var plusPressUp           = new EventTrigger.Entry();
            plusPressUp.eventID       = EventTriggerType.PointerUp;
            plusPressUp.callback.AddListener(baseEventData => OnPlusButtonPointerUp());

            // GetOrAddComponent reuses an EventTrigger the button already has, so these entries
            // are added next to any set up in the scene.
            var minusTrigger = _minusButton.GetOrAddComponent<EventTrigger>();
            minusTrigger.triggers.Add(minusPressDown);
            minusTrigger.triggers.Add(minusPressUp);

            var plusTrigger = _plusButton.GetOrAddComponent<EventTrigger>();
            plusTrigger.triggers.Add(plusPressDown);
            plusTrigger.triggers.Add(plusPressUp);
        }

        private void OnDisable()
        {
            // Deactivating the object stops its coroutines, so the stale handle is dropped here to
            // let the next pointer-down start a new hold.
            _holdCoroutine = null;
        }

        #region Callbacks

        private void OnMinusButtonPointerDown()
        {
            // Only one hold runs at a time; a press while one is running does not start another.
            if(AutoRepeat && _holdCoroutine == null)
            {
                _holdCoroutine = StartCoroutine(HoldingCoroutine(incrementing: false));
            }
        }

        private void OnMinusButtonPointerUp()
        {
            // The hold is stopped before the release step so its handle is null, which lets the
            // Value setter fire an event withheld in non-continuous mode. A release always applies
            // one step, even after a long hold.
            StopHoldCoroutine();
            Decrement();
        }

        private void OnPlusButtonPointerDown()
        {
            if(AutoRepeat && _holdCoroutine == null)
            {
                _holdCoroutine = StartCoroutine(HoldingCoroutine(incrementing: true));
            }
        }

        private void OnPlusButtonPointerUp()
        {
            StopHoldCoroutine();
            Increment();
        }

        #endregion

        #region Private

        private IEnumerator HoldingCoroutine(bool incrementing)
        {
            // A press released within half a second never steps from here, so the release step is
            // the only change.
            yield return new WaitForSeconds(0.5f);
            // Captured once, so in non-continuous mode the flag is raised as soon as the value
            // differs from where the hold began.
            var oldValue = Value;
            
            var multiplier = 1;
            var delay = 0.3f;

            for(var timesIncremented = 1; true; ++timesIncremented)
            {
                const int numStepsBeforeIncreasingSpeed = 2;
                // On every second step the delay drops by 0.1 s, down to a 0.1 s floor, and the
                // multiplier doubles. Steps 1 to 6 use multipliers 1, 2, 2, 4, 4, 8 and then wait
                // 0.3, 0.2, 0.2, 0.1, 0.1, 0.1 s. After 512 the next doubling gives min(1024,
                // 1000) = 1000, where it stays.
                if(timesIncremented % numStepsBeforeIncreasingSpeed == 0)
                {
                    // ramp up speed
                    const float difference = 0.1f;
                    if(delay > difference)
                    {
                        delay = delay - difference;
                        delay = Mathf.Max(delay, 0.1f);
                    }

                    // increase multiplier up to 1000
                    var maximum = 1000;
                    multiplier = Mathf.Min(multiplier * 2, maximum);
                }
                
                // Increment/decrement value in instantaneous mode because we are holding down.
                if(incrementing)
                {
                    Increment(multiplier);
                }
                else
                {
                    Decrement(multiplier);
                }

                // We are showing the value continuously via delayed coroutine, so
                // mark that we should show the value change on next tick even if the
                // Value doesn't change. We don't really need to track whether we incremented, or
                // decremented, so can just track the "changed" Value in a class member variable.
                if(!Continuous && oldValue != Value)
                {
                    _coroutineChangedValue = true;
                }

                yield return new WaitForSeconds(delay);
            }
        }

        private void Increment(int multiplier = 1)
        {
            var value = Value + (StepValue * multiplier);
            // Wrapping needs the value to be at the maximum already. From 95 with a step of 10,
            // the first press clamps to 100, and only the next press wraps to the minimum. Large
            // hold multipliers therefore stop at each end before wrapping.
            if(Wraps && value > MaximumValue && Value == MaximumValue)
            {
                value = MinimumValue;
            }
            Value = value;
        }

        private void Decrement(int multiplier = 1)
        {
            var value = Value - (StepValue * multiplier);
            // Mirrors Increment: the value must already sit at the minimum before a step below it
            // wraps to the maximum.
            if(Wraps && value < MinimumValue && Value == MinimumValue)
            {
                value = MaximumValue;
            }
            Value = value;
        }

        private void StopHoldCoroutine()
        {
            if(_holdCoroutine != null)
            {
                StopCoroutine(_holdCoroutine);
                _holdCoroutine = null;
            }
        }

        #endregion
    }
}
