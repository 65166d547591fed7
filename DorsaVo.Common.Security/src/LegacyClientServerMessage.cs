/*
 * Builds and parses delimiter-separated text messages for the legacy license server. Each outgoing
 * field is an integer followed by DorsaVoConstants.Delimiter. The init message is a header of
 * message ID, legacy product code and client key, followed by the value 1. Parsing takes a reply
 * apart field by field and shortens it through the ref parameter.
 */
namespace DorsaVo.Common.Security
{
    using DorsaVo.Common.Interface;
    using DorsaVo.Common.Tools;
    using System;
    using System.Collections.Generic;
    using System.Text;

    public static class LegacyClientServerMessage
    {
        /// <summary>
        /// Reused buffer. The header builder clears it before appending, and ToString hands back a
        /// separate string.
        /// </summary>
        private static StringBuilder result = new StringBuilder();

        private static string CreateHeaderToSendToServer(int messageID, Product product, int clientKey)
        {
            result.Length = 0;
            StringBuilder builder = result.Append(IntToParamStr(messageID));
            StringBuilder builder2 = result.Append(IntToParamStr(DorsaVoProductHelper.LegacyProductCode(product)));
            StringBuilder builder3 = result.Append(IntToParamStr(clientKey));
            return result.ToString();
        }

        public static string CreateInitMessageToSendToServer(int clientKey, Product product)
        {
            // Example: with clientKey 5 and a product whose legacy code is 2, the fields are 1, 2,
            // 5 and 1, each followed by the delimiter.
            return (CreateHeaderToSendToServer(1, product, clientKey) + IntToParamStr(1));
        }

        private static string IntToParamStr(int value)
        {
            return (value.ToString() + DorsaVoConstants.Delimiter);
        }

        public static bool PullOutNextDelimiterRawInt(ref string lineToParse, out int intValue)
        {
            string nextField = "";
            intValue = 0;
            bool flag = PullOutNextDelimiterStr(ref lineToParse, out nextField);
            if (flag)
            {
                string stringValue = "";
                // Fails when the field is not an integer. A missing delimiter already returns
                // false, leaving intValue at 0.
                flag = StringHelper.SafeStringToInt(nextField, false, out intValue, out stringValue);
            }
            return flag;
        }

        public static bool PullOutNextDelimiterStr(ref string lineToParse, out string nextField)
        {
            int index = lineToParse.IndexOf(DorsaVoConstants.Delimiter);
            // A leading delimiter is dropped first, so the token after it is returned. Remove
            // deletes one character.
            if (index == 0)
            {
                lineToParse = lineToParse.Remove(0, 1);
                nextField = StringHelper.StrTok(ref lineToParse, DorsaVoConstants.Delimiter);
            }
            else if (index > 0)
            {
                nextField = StringHelper.StrTok(ref lineToParse, DorsaVoConstants.Delimiter);
            }
            else
            {
                nextField = "";
            }
            // With no delimiter left, returns false and leaves lineToParse unchanged, so a final
            // field that has no delimiter after it is never returned.
            return (index >= 0);
        }
    }
}
