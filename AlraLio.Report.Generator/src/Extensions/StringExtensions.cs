/*
 * Inserts a space after every run of breakInterval characters in a long string that has no spaces,
 * so the text can wrap in a narrow table cell. Null, blank, short or already spaced strings come
 * back unchanged.
 */
using System.Text.RegularExpressions;

namespace AlraLio.Report.Generator.Extensions
{
    public static class StringExtensions
    {
        public const int BREAK_STRING_INTERVAL = 45;

        public static string BreakStringWhenNoWhiteSpacesIfNecessary(this string str, int breakInterval = BREAK_STRING_INTERVAL)
        {
            if (!CanBreakString(str, breakInterval))
            {
                return str;
            }

            string breakIntervalRegex = $"{{{breakInterval}}}";
            // With the default 45 the pattern is .{45}, and "$0 " writes each match back followed
            // by a space. A 100-character string becomes 45 characters, a space, 45 characters, a
            // space, then the last 10.
            return Regex.Replace(str, $".{breakIntervalRegex}", "$0 ");
        }

        private static bool CanBreakString(string str, int breakInterval)
        {
            return
                !string.IsNullOrWhiteSpace(str) &&
                ShouldBreakStringByLength(str, breakInterval) &&
                !HasAnyWhiteSpace(str);
        }

        private static bool ShouldBreakStringByLength(string str, int breakInterval)
        {
            return str.Length > breakInterval;
        }

        private static bool HasAnyWhiteSpace(string str)
        {
            const char WHITE_SPACE = ' ';
            return str.Contains(WHITE_SPACE);
        }
    }
}
