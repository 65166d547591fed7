using System.Text.RegularExpressions;

namespace DorsaVo.Common.Tools.Extensions.RegexExtensions
{
    public static class RegexExtensions
    {
        #region Methods

            /// <summary>
            /// Only the named group inside the first match is replaced. The input comes back
            /// unchanged when nothing matches.
            /// </summary>
            public static string ReplaceNamedGroupValue(this Regex regex, string input, string groupName, string replacement)
            {
                var match = regex.Match(input);
                if (match.Success)
                {
                    return ReplaceNamedGroupValue(match, input, groupName, replacement);
                }
                return input;
            }

            public static string ReplaceAllNamedGroupValue(this Regex regex, string input, string groupName, string replacement)
            {
                var retVal = input;
                var matchCollection = regex.Matches(retVal);
                // The matches come from the original input. They are replaced from last to first,
                // because indexes shift whenever the replacement length differs. For
                // example, replacing "1" with "100" in "a1 b2" moves the later group two
                // characters right.
                for (int i = matchCollection.Count - 1; i >= 0; i--)
                {
                    retVal = ReplaceNamedGroupValue(matchCollection[i], retVal, groupName, replacement);
                }

                return retVal;
            }

            private static string ReplaceNamedGroupValue(Match match, string input, string groupName, string replacement)
            {
                var retVal = input;
                var namedCapture = match.Groups[groupName];
                // A group that did not take part in the match is left alone.
                if (namedCapture != null && namedCapture.Success)
                {
                    // Removing and then inserting at the same index splices the replacement into
                    // the captured span.
                    retVal = retVal.Remove(namedCapture.Index, namedCapture.Length);
                    retVal = retVal.Insert(namedCapture.Index, replacement);
                }
                return retVal;
            }

        #endregion
    }
}
