/*
 * Reads and writes the messageSize attribute of a self-closing sinkWrapper tag inside a message
 * string. GetMessageSize parses the attribute, and SetMessageSize hands the string's own length,
 * zero-padded to nine digits, to ReplaceNamedGroupValue for that group. BlankMessageLength
 * supplies nine zeros of the same width.
 */
using System;
using System.Text.RegularExpressions;
using DorsaVo.Common.Tools.Extensions.RegexExtensions;

namespace DorsaVo.Common.Tools
{
    public static class SinkWrapperHelper
    {
    	private static readonly int defaultMessageLength = 9;

        /// <summary>
        /// The value may use either quote character and is captured as word characters and spaces,
        /// so non-digit text still matches and is filtered out by GetMessageSize.
        /// </summary>
        private static readonly string messageLengthRegexPattern =
         @"<sinkWrapper\s*messageSize\s*=(?:[\x22\x27])(?<messageSize>[\w\s]+)(?:[\x22\x27])\s*/>";

        public static string BlankMessageLength
        {
            get { return new string('0', defaultMessageLength); }
        }

        public static int GetMessageSize(string message)
        {
            Match match = Regex.Match(message, messageLengthRegexPattern,
              RegexOptions.IgnoreCase | RegexOptions.Multiline);
            if (match.Success)
            {
                string matchWidth = match.Groups["messageSize"].Value;
                if (StringHelper.IsAllDigits(matchWidth))
                {
                    return Convert.ToInt32(matchWidth);
                }
            }

            // -1 signals either no tag or a value that is not all digits.
            return -1;
        }

        public static void SetMessageSize(ref string json)
        {
            Regex regEx = new Regex(messageLengthRegexPattern, RegexOptions.Multiline);

            // E.g. a 1234-character string gives "000001234". The length is measured before the
            // tag is rewritten, and PadLeft never truncates, so lengths above nine digits are
            // written in full.
            string length = json.Length.ToString(@"D").PadLeft(defaultMessageLength, '0');

            json = regEx.ReplaceNamedGroupValue(json, "messageSize", length);
        }
    }
}
