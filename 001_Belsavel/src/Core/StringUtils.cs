/*
 * Formats numbers as short labels, using thousand, million or billion suffixes from localized app
 * strings. It also replaces U+ code-point escapes in text with the characters they name.
 */
using System;
using System.Text.RegularExpressions;
using System.Globalization;
using Belsavel.Core.GameContext;

namespace Belsavel.Core
{
  public class StringUtils
  {
    public static string FormatInBMK(float number)
    {
      string result = string.Empty;

      // Divides by the largest unit that fits and shows one decimal. For example, 2,500,000
      // becomes "2.5" plus the million suffix. Values under 1000 are rounded to whole numbers with
      // group separators.
      if (number >= 1000000000)
      {
        result = (number / 1000000000f).ToString("n1") + " " + GameContextModel<AppStringsMessage, AppStrings>.Instance.StringForKey("NUMBER:BILLION_SHORT");
      }
      else if (number >= 1000000)
      {
        result = (number / 1000000f).ToString("n1") + " " + GameContextModel<AppStringsMessage, AppStrings>.Instance.StringForKey("NUMBER:MILLION_SHORT");
      }
      else if (number >= 1000)
      {
        result = (number / 1000f).ToString("n1") + " " + GameContextModel<AppStringsMessage, AppStrings>.Instance.StringForKey("NUMBER:THOUSAND_SHORT");
      }
      else
      {
        result = number.ToString("n0");
      }

      return result;
    }

    public static string ConvertUnicodePointToUTF8(string str)
    {
      // Because the pattern has a capture group, Split puts the captured hex digits at the odd
      // indexes, which is why the loop starts at 1 and steps by 2.
      string[] strArray = Regex.Split(str, @"[Uu]\+(10[0-9A-Fa-f]{4}|[0-9A-Fa-f]?[0-9A-Fa-f]{4})");

      for (int i = 1; i < strArray.Length; i += 2)
      {
        int n = int.Parse(strArray[i], NumberStyles.HexNumber);
        // A zero code point is left as its hex digits.
        if (0 != n)
          strArray[i] = Char.ConvertFromUtf32(n) + string.Empty;
      }

      return string.Join(string.Empty, strArray);
    }
  }
}
