/*
 * Time helpers built on Unix seconds. They cover a clock with an adjustable skew, the math for
 * resources that refill over time, and several duration formatters, most of which use localized
 * app string keys. CalculateNewCheckpoint advances a stored value by whole periods through
 * TimePeriodsBetweenTimes and keeps the leftover seconds by moving the timestamp back.
 * FormatInHMS, FormatInShortHMS and FormatShortTimeString share one static StringBuilder and clear
 * it at the start of each call.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using Belsavel.Core.GameContext;
using Pathfinding.Serialization.JsonFx;

namespace Belsavel.Core
{
  public class TimeUtils
  {
    /// <summary>
    /// A value as it stood at checkpointTime, in Unix seconds. A checkpointTime of 0 counts as
    /// unset.
    /// </summary>
    public struct Checkpoint
    {
      public int checkpointTime, value;
    }
    
    public struct DivisionResult
    {
      public int quotient, remainder;
    }

    public TimeUtils()
    {
    }

    /// <summary>
    /// Seconds added to the device clock by Now, for example to match a server clock.
    /// </summary>
    public static long timeSkew = 0;

    private static System.Text.StringBuilder _stringBuilder = new System.Text.StringBuilder();
    /// <summary>
    /// Used by GetUnixTimeFromDate. Subtracting DateTimes ignores Kind, so a local date yields
    /// seconds shifted by the local offset.
    /// </summary>
    private static System.DateTime _epochStart = new System.DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

    public static long UnixTime
    {
      get { return GetUnixTimeFromDate(DateTime.UtcNow); }
    }

    public static long LocalPreviousMidnightTime
    {
      get
      {
        var todayLocal = DateTime.Today;
        // Converts today's local midnight to UTC by subtracting the offset. At UTC+2, that is
        // 22:00 UTC on the previous day.
        return GetUnixTimeFromDate(todayLocal.Subtract(TimeZone.CurrentTimeZone.GetUtcOffset(todayLocal)));
      }
    }

    public static long GetUnixTimeFromDate(DateTime date)
    {
      // The cast truncates fractional seconds.
      return (long)(date - _epochStart).TotalSeconds;
    }

    /// <summary>
    /// Worked example: last {time 1000, value 3}, period 60, increment 1, max 10, now 1150 gives 2
    /// periods with 30 s remaining, so the result is value 5 at time 1120, and those 30 s count
    /// toward the next unit. A maxValue of 0 means no cap.
    /// </summary>
    public static Checkpoint CalculateNewCheckpoint(Checkpoint lastCheckpoint, int timePeriod, int increment, int maxValue, int now)
    {
      var result = new Checkpoint();

      // If the last configured value at the checkpoint was the max value, we've already reached
      // the maximum and don't need to recalculate anything. Just return the max value.
      if (maxValue != 0 && lastCheckpoint.value == maxValue)
      {
        result.value = maxValue;
        result.checkpointTime = now;
        return result;
      }

      // If the last checkpoint is invalid (0) or if there is no time period or if the time is
      // earlier than or the same as the last checkpoint, just return the last checkpoint value as of now.
      if (lastCheckpoint.checkpointTime == 0 || timePeriod == 0 || now <= lastCheckpoint.checkpointTime)
      {
        result.value = (maxValue != 0) ? Mathf.Min(lastCheckpoint.value, maxValue) : lastCheckpoint.value;
        result.checkpointTime = now;
        return result;
      }

      // Calculate the new checkpoint assuming we have already passed the previous checkpoint.
      var divisionResult = TimePeriodsBetweenTimes(now, lastCheckpoint.checkpointTime, timePeriod);
      result.value = lastCheckpoint.value + (divisionResult.quotient * increment);

      // Ensure the value of the new checkpoint is not above the max value.
      result.value = (maxValue != 0) ? Mathf.Min(result.value, maxValue) : result.value;

      // If the new checkpoint is the max value, the new checkpoint timestamp is now.
      // Otherwise we calculate the new checkpoint by rewinding the timestamp by the
      // number of time periods remainder, which is the amount of extra resources
      // since the last time period has passed.
      if (timePeriod > 0 && maxValue != 0 && result.value == maxValue)
      {
        result.checkpointTime = now;
      }
      else
      {
        // Moving the timestamp back by the remainder keeps partial progress. A remainder of 30
        // with now at 1150 gives 1120.
        result.checkpointTime = now - divisionResult.remainder;
      }

      return result;
    }

    // Calculates the number of times timePeriod fits between time1 and time2, returning the
    // number of times it went in and the time remainder.
    public static DivisionResult TimePeriodsBetweenTimes(int time1, int time2, int timePeriod)
    {
      var result = new DivisionResult();
      var totalTime = time1 - time2;
      result.quotient = totalTime / timePeriod;
      result.remainder = totalTime % timePeriod;
      return result;
    }

    /// <summary>
    /// Minutes are not wrapped at 60, so 125 gives "02:05" and 3725 gives "62:05".
    /// </summary>
    public static String TimerFromSeconds(int seconds)
    {
      int min = seconds / 60;
      seconds = seconds % 60;

      return ((min < 10) ? "0" : string.Empty) + min + ":" + (
        (seconds < 10) ? "0" : string.Empty) + seconds;
    }

    public static long Now
    {
      get
      {
        // The skew passes through Mathf.RoundToInt, which takes a float, before it is added to the
        // clock.
        return UnityEngine.Mathf.RoundToInt(timeSkew) + UnixTime;
      }
    }

    /// <summary>
    /// Always yields three colon-separated parts, each at least two digits: 3725 gives "01:02:05",
    /// and hours above 99 take more digits.
    /// </summary>
    public static string FormatInHMS(int remainingSeconds)
    {
      _stringBuilder.Remove(0, _stringBuilder.Length);

      string hours = (remainingSeconds / 3600).ToString("00");
      if (!string.IsNullOrEmpty(hours))
      {
        _stringBuilder.AppendFormat("{0}:", hours);
      }

      remainingSeconds %= 3600;
      string minutes = (remainingSeconds / 60).ToString("00");
      if (!string.IsNullOrEmpty(minutes))
      {
        _stringBuilder.AppendFormat("{0}:", minutes);
      }

      remainingSeconds %= 60;
      string seconds = remainingSeconds.ToString("00");
      if (!string.IsNullOrEmpty(seconds))
      {
        _stringBuilder.AppendFormat("{0}", seconds);
      }

      return _stringBuilder.ToString();
    }

    /// <summary>
    /// Hours appear only when nonzero. Minutes appear when either they or the hours are nonzero.
    /// Seconds appear only when there are no hours, so 3725 gives the H and M keys only, 45 gives S
    /// only, and 0 gives an empty string. Each part is followed by a space, so the result ends with
    /// one.
    /// </summary>
    public static string FormatInShortHMS(int remainingSeconds)
    {
      _stringBuilder.Remove(0, _stringBuilder.Length);

      int hours = remainingSeconds / 3600;
      if (hours != 0)
      {
        _stringBuilder.AppendFormat("{0} ", GameContextModel<AppStringsMessage, AppStrings>.Instance.StringForKey("TIME:H", hours));
      }

      remainingSeconds %= 3600;
      int minutes = remainingSeconds / 60;
      if (minutes != 0 || hours != 0)
      {
        _stringBuilder.AppendFormat("{0} ", GameContextModel<AppStringsMessage, AppStrings>.Instance.StringForKey("TIME:M", minutes));
      }

      remainingSeconds %= 60;
      int seconds = remainingSeconds;
      if (seconds != 0 && hours == 0)
      {
        _stringBuilder.AppendFormat("{0} ", GameContextModel<AppStringsMessage, AppStrings>.Instance.StringForKey("TIME:S", seconds));
      }
      return _stringBuilder.ToString();
    }

    /// <summary>
    /// Appends each nonzero unit's localized text with no separator between units, passing the
    /// numbers as strings. Zero seconds gives an empty string.
    /// </summary>
    public static string FormatShortTimeString(int remainingSeconds)
    {
      _stringBuilder.Remove(0, _stringBuilder.Length);

      int hours = remainingSeconds / 3600;
      if (hours > 0)
      {
        var hoursString = hours.ToString();
        if (!string.IsNullOrEmpty(hoursString))
        {
          _stringBuilder.AppendFormat("{0}", GameContextModel<AppStringsMessage, AppStrings>.Instance.StringForKey("TIME:H", hoursString) );
        }
      }

      remainingSeconds %= 3600;
      int minutes = remainingSeconds / 60;
      if (minutes > 0)
      {
        var minutesString = minutes.ToString();
        if (!string.IsNullOrEmpty(minutesString))
        {
          _stringBuilder.AppendFormat("{0}", GameContextModel<AppStringsMessage, AppStrings>.Instance.StringForKey("TIME:M", minutesString) );
        }
      }

      remainingSeconds %= 60;
      if (remainingSeconds > 0)
      {
        var seconds = remainingSeconds.ToString();
        if (!string.IsNullOrEmpty(seconds))
        {
          _stringBuilder.AppendFormat("{0}", GameContextModel<AppStringsMessage, AppStrings>.Instance.StringForKey("TIME:S", seconds));
        }
      }

      return _stringBuilder.ToString();
    }

    public static string FormatLongTimeString(int remainingSeconds)
    {
      // Whole days fold into the hour count: 90000 s shows as 25 hours.
      TimeSpan totalTime = new TimeSpan(0, 0, remainingSeconds);
      int totalHours = (int)totalTime.TotalHours;
      StringBuilder resultBuilder = new StringBuilder();

      bool needsComma = false;

      // Exactly 1 picks the singular key and larger counts pick the plural key, so 3661 s gives
      // HOUR, MINUTE, SECOND.
      if (totalHours == 1)
      {
        // needsComma makes every later part start with ", ".
        needsComma = true;
        resultBuilder.AppendFormat(GameContextModel<AppStringsMessage, AppStrings>.Instance.StringForKey("TIME:HOUR", totalHours));
      }
      else if (totalHours > 1)
      {
        needsComma = true;
        resultBuilder.AppendFormat(GameContextModel<AppStringsMessage, AppStrings>.Instance.StringForKey("TIME:HOURS", totalHours));
      }

      if (totalTime.Minutes == 1)
      {
        if (needsComma)
        {
          resultBuilder.AppendFormat(", ", totalTime.Minutes);
        }
        needsComma = true;
        resultBuilder.AppendFormat(GameContextModel<AppStringsMessage, AppStrings>.Instance.StringForKey("TIME:MINUTE", totalTime.Minutes));
      }
      else if (totalTime.Minutes > 1)
      {
        if (needsComma)
        {
          resultBuilder.AppendFormat(", ", totalTime.Minutes);
        }
        needsComma = true;
        resultBuilder.AppendFormat(GameContextModel<AppStringsMessage, AppStrings>.Instance.StringForKey("TIME:MINUTES", totalTime.Minutes));
      }

      if (totalTime.Seconds == 1)
      {
        if (needsComma)
        {
          resultBuilder.AppendFormat(", ", totalTime.Minutes);
        }
        resultBuilder.AppendFormat(GameContextModel<AppStringsMessage, AppStrings>.Instance.StringForKey("TIME:SECOND", totalTime.Seconds));
      }
      else if (totalTime.Seconds > 1)
      {
        if (needsComma)
        {
          resultBuilder.AppendFormat(", ", totalTime.Minutes);
        }
        resultBuilder.AppendFormat(GameContextModel<AppStringsMessage, AppStrings>.Instance.StringForKey("TIME:SECONDS", totalTime.Seconds));
      }

      return resultBuilder.ToString();
    }

    /// <summary>
    /// Shows at most the two largest units. From 2 days up it shows days only, so 200000 s gives 2
    /// days and the extra hours are dropped. From 1 hour it shows total hours plus minutes, so
    /// 100000 s gives 27 h 46 m. From 1 minute it shows minutes plus seconds, and below that
    /// seconds alone.
    /// </summary>
    public static string FormatTwoDigitDHMSString(int remainingSeconds)
    {
      TimeSpan totalTime = new TimeSpan(0, 0, remainingSeconds);
      StringBuilder resultBuilder = new StringBuilder();

      var localeSpacer = " ";

      if (totalTime.Days >= 2)
      {
        resultBuilder.AppendFormat(GameContextModel<AppStringsMessage, AppStrings>.Instance.StringForKey("TIME:D", totalTime.Days));
      }
      else if (totalTime.TotalHours >= 1)
      {
        // TotalHours is floored rather than taking Hours, so a single day folds into the hour
        // count.
        resultBuilder.AppendFormat(GameContextModel<AppStringsMessage, AppStrings>.Instance.StringForKey("TIME:H", Mathf.FloorToInt((float)totalTime.TotalHours)));
        resultBuilder.AppendFormat(localeSpacer);
        resultBuilder.AppendFormat(GameContextModel<AppStringsMessage, AppStrings>.Instance.StringForKey("TIME:M", totalTime.Minutes));
      }
      else if (totalTime.TotalMinutes >= 1)
      {
        resultBuilder.AppendFormat(GameContextModel<AppStringsMessage, AppStrings>.Instance.StringForKey("TIME:M", totalTime.Minutes));
        resultBuilder.AppendFormat(localeSpacer);
        resultBuilder.AppendFormat(GameContextModel<AppStringsMessage, AppStrings>.Instance.StringForKey("TIME:S", totalTime.Seconds));
      }
      else
      {
        resultBuilder.AppendFormat(GameContextModel<AppStringsMessage, AppStrings>.Instance.StringForKey("TIME:S", totalTime.Seconds));
      }

      return resultBuilder.ToString();
    }
  }
}
