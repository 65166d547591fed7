/*
 * Turns a CadViewDirection into display text by looking up "CadViewDirection.<name>" in the
 * localization store under this helper's type.
 */
using System;
using System.Linq;

namespace DorsaVo.Common.Interface
{
	public static class CadViewDirectionHelper
	{
		public static string DisplayString(ILocalization localization, CadViewDirection value)
		{
			string result = string.Empty;
			string key = string.Format("CadViewDirection.{0}", value.ToString());
			if (localization.Contains<string>(key, typeof(CadViewDirectionHelper)))
			{
				result = localization.Get<string>(key, typeof(CadViewDirectionHelper));
			}
			else
			{
				// A missing entry is logged as an error and the raw enum name is shown.
				EventBroker.Log(string.Format("There was no lookup table for {0}.  Using default.", value), LoggerLevel.Error);
				result = value.ToString();
			}
			return result;
		}
	}
}
