/*
 * Parses GUID text through the Guid constructor, giving false and Guid.Empty on a FormatException.
 * GuidToString formats a GUID as hex digits without hyphens.
 */
using System;

namespace DorsaVo.Common.Tools
{
    public static class GuidHelper
	{
		public static bool TryParse(string guidString, out Guid value)
		{
			try
			{
				value = new Guid(guidString);
				return true;
			}
			catch (FormatException formatException)
			{
				value = Guid.Empty;
				return false;
			}
		}

		public static string GuidToString(Guid guid) 
        {
            return guid.ToString().Replace("-", string.Empty);
        }
    }
}
