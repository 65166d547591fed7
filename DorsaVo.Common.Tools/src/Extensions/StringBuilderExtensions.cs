/*
 * Adds fluent helpers to StringBuilder: a formatted AppendLine, repeated blank lines, and
 * delimiter-joined appends. Each returns the same builder so calls can be chained.
 */
using System.Text;

namespace DorsaVo.Common.Tools.Extensions
{
    public static class StringBuilderExtensions
    {
        #region Methods

            public static StringBuilder AppendLineFormat(this StringBuilder stringBuilder, string format, params object[] args)
            {
                var valueToAppend = string.Format(format, args);
                return stringBuilder.AppendLine(valueToAppend);
            }

            /// <summary>
            /// Appends count line terminators; a count of zero or less appends nothing.
            /// </summary>
            public static StringBuilder AppendLine(this StringBuilder stringBuilder, int count)
            {
                for (int i = 0; i < count; i++)
                {
                    stringBuilder.AppendLine();
                }

                return stringBuilder;
            }

            public static StringBuilder AppendWithDelimiter(this StringBuilder stringBuilder, string delimiter, string valueToAppend)
            {
                // Any existing content triggers the delimiter, not just earlier calls of this
                // method. On an empty builder, appending "a" and then "b" with "," gives "a,b"
                // with no leading comma.
                if (stringBuilder.Length > 0)
                {
                    stringBuilder.Append(delimiter);
                }

                stringBuilder.Append(valueToAppend);

                return stringBuilder;
            }

        #endregion
    }
}
