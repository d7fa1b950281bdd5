/*
 * Reads a level schedule message's MaxExp array as cumulative experience thresholds, where entry i
 * is the total needed to leave level i+1. From it, the class answers which level a total
 * experience reaches and how far a player is through a level.
 */
using System;
using Belsavel.Core;

namespace Belsavel.Core
{
    public class LevelScheduleManager : GameContextModel<LevelScheduleMessage, LevelScheduleManager>
    {
        public LevelScheduleManager()
        {
        }

        public long[] Schedule { get { return Data.MaxExp; } }
        public int MaxLevel { get { return (HasData() && Schedule != null) ? Schedule.Length : 0; } }

        public float GetExperiencePercentage(int level, long experience)
        {
            if (level >= MaxLevel)
            {
                return 1.0f;
            }

            // Example with the schedule {100, 250, 500}: level 2 with 175 experience gives a
            // previous total of 100 and a span of 150, so the result is 0.5.
            float previousLevelExperience = (level > 1) ? Schedule[level - 2] : 0;
            float levelExperience = Schedule[level - 1] - previousLevelExperience;

            if (levelExperience == 0)
            {
                return 1.0f;
            }

            return (experience - previousLevelExperience) / levelExperience;
        }

        public long GetLevelForExperience(long experience)
        {
            int i = 0;
            // With {100, 250, 500}, experience 99 stops at i 0, giving level 1. Experience 250
            // stops at i 2, giving level 3. Experience 600 runs off the end and is capped at
            // MaxLevel, 3.
            for (; i < MaxLevel; i++)
            {
                if (Schedule[i] > experience)
                {
                    break;
                }
            }

            return Math.Min(i + 1, MaxLevel);
        }
    }
}
