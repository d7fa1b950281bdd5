/*
 * Maps ordered steps to values and returns the value of the highest step that is not above a given
 * one, so a setting can rise in tiers. Entries live in a SortedDictionary in ascending key order,
 * so the lookup can walk up from the lowest step and stop at the first key past the query. Steps
 * can be added or replaced after construction. The obsolete int-to-int subclass only forwards its
 * constructors.
 */
using System;
using System.Collections.Generic;
using Belsavel.Core;

namespace Belsavel.Core
{
	/// <summary>
	///  Schedule is used for objects that need to vary across a progression.
	/// 
	///  For example, say you needed the barbarian stronghold gems to cycle through a
	///  progression of values, rising from 250 gems per stronghold all the way up to
	///  1000 gems per stronghold. You would construct a dictionary with the cultivation
	///  step as the key, and the desired value at this step as the value, e.g.
	/// 
	///  barbarianSkullsPerStrongholdSchedule = new IntToIntSchedule(
	///    new Dictionary&lt;int, int&gt;()
	///    {
	///      { (int)CultivationStep.Introduction, 250 },
	///      { (int)CultivationStep.Rock, 500 },
	///      { (int)CultivationStep.Recruiter, 750 },
	///      { (int)CultivationStep.TownHall, 1000 },
	///    }
	///  );
	/// 
	///  The class returns the schedule value based on the current step, i.e.: if the
	///  user has Cultivation Step 3 (CultivationStep.Recruiter), then the schedule value
	///  would be 750 gems. If the user has Cultivation Step 9, then the schedule value
	///  would be 1000 gems.
	///
	/// </summary>

    public class Schedule<TKey, TValue> where  TKey : IComparable
    {
        /// <summary>
        /// Ascending key order is what lets GetCurrentValue break early. This stays null when the
        /// constructor is given null.
        /// </summary>
        private SortedDictionary<TKey, TValue> _scheduleData;

        public Schedule()
        {
            _scheduleData = new SortedDictionary<TKey, TValue>();
        }

        public Schedule(Dictionary<TKey, TValue> scheduleData)
        {
            // A null dictionary leaves _scheduleData null rather than empty. Count and
            // GetCurrentValue check for that, and UpdateStepValue creates the dictionary on its
            // first write.
            if (scheduleData == null)
            {
                return;
            }

            _scheduleData = new SortedDictionary<TKey, TValue>(scheduleData);
        }

        public int Count
        {
            get { return _scheduleData == null ? 0 : _scheduleData.Count; }
        }

        /// <summary>
        /// Overwrites result with each entry whose key is at or below currentStep and stops at the
        /// first larger key. With keys {1:250, 3:750}, step 2 gives 250, step 5 gives 750 and step
        /// 0 gives defaultValue.
        /// </summary>
        public TValue GetCurrentValue(TKey currentStep, TValue defaultValue = default(TValue))
        {
            var result = defaultValue;
            if (_scheduleData != null)
            {
                foreach (var scheduleStep in _scheduleData)
                {
                    if (currentStep.CompareTo(scheduleStep.Key) >= 0)
                    {
                        result = scheduleStep.Value;
                    }
                    else
                    {
                        break;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Adds the step, or replaces its value if that key already exists.
        /// </summary>
        public void UpdateStepValue(TKey step, TValue value)
        {
            if (_scheduleData == null)
            {
                _scheduleData = new SortedDictionary<TKey, TValue>();
            }

            _scheduleData[step] = value;
        }

        /// <summary>
        /// Matches only the exact step, with no fallback to a lower step as GetCurrentValue does.
        /// </summary>
        public TValue GetValueAtStep(TKey currentStep)
        {
            return _scheduleData == null ? default(TValue) : _scheduleData.GetValueOrDefault(currentStep);
        }
    }

    [Obsolete("IntToIntSchedule is obsolete. Please use Schedule and pass <int, int> as the type.")]
    public class IntToIntSchedule : Schedule<int, int>
    {
        public IntToIntSchedule()
        {
        }

        public IntToIntSchedule(Dictionary<int, int> scheduleData) : base(scheduleData)
        {
        }
    }
}
