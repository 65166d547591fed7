/*
 * Provides string helpers: title-casing that keeps a fixed set of short words in lower case,
 * list-returning splits, and delimiter joining. ToProperCase reads the shared static array of
 * excluded words but never changes it. The char-separator SplitToList turns its characters into
 * strings and hands them to the string-separator overload.
 */
namespace DorsaVo.Common.Tools.Extensions
{
    using System;
    using System.Collections.Generic;

    public static class StringExtensions
    {
        #region Static Fields

            /// <summary>
            /// Words left in lower case by ToProperCase unless they come first.
            /// </summary>
            private static string[] properCaseExcludedStrings = new[] { "and", "for", "of", "the", "to", "in", "by", "on" };

        #endregion

        #region Methods

            public static string ToProperCase(this string text)
            {
                var retVal = string.Empty;
                if (string.IsNullOrEmpty(text))
                {
                    return string.Empty;
                }

                // Copies the static array per call, so the shared list is never modified.
                var excludedStrings = new List<string>(properCaseExcludedStrings);
                var firstPassRun = true;
                // The text is lowered once and split on single spaces with empty entries dropped,
                // so runs of spaces collapse. "THE LORD OF  the rings" becomes "The Lord of the
                // Rings": the first word is always capitalized, and "of" and "the" stay lower
                // case. Tabs and other whitespace are not split points.
                foreach (var item in text.ToLower().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    var value = item.ToLower();
                    if (firstPassRun || !excludedStrings.Contains(item))
                    {
                        var first = value.Substring(0, 1);
                        value = value.Remove(0, 1);
                        value = first.ToUpper() + value;
                    }

                    firstPassRun = false;
                    // Each word is added with a leading space, which the final Trim removes.
                    retVal = string.Format("{0} {1}", retVal, value);
                }

                return retVal.Trim();
            }

            public static IList<string> SplitToList(this string value, params char[] separators)
            {
                string[] temporarySeparators = new string[separators.Length];
                int index = 0;
                foreach (var separator in separators)
                {
                    temporarySeparators[index++] = separator.ToString();
                }

                // int.MaxValue imposes no limit on pieces, and StringSplitOptions.None keeps empty
                // entries: "a,,b" split on ',' gives "a", "" and "b".
                return SplitToList(value, int.MaxValue, StringSplitOptions.None, temporarySeparators);
            }

            public static IList<string> SplitToList(this string value, int count, StringSplitOptions options, params string[] separators)
            {
                // With no separators, string.Split falls back to splitting on whitespace.
                return new List<string>(value.Split(separators, count, options));
            }

            public static string AppendWithDelimiter(this string value, string delimiter, string valueToAppend)
            {
                // Same rule as the StringBuilder version: the delimiter goes in only when value
                // already has text. A new string is returned.
                if (value.Length > 0)
                {
                    value += delimiter;
                }
                value += valueToAppend;

                return value;
            }

        #endregion
    }
}
