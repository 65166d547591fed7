/*
 * Maps each DatabaseEventType to a localized display string. It uses the member name as the
 * resource key, scoped to this helper type, and resolves the localization service from the
 * creation factory on every call. Any value the switch does not list throws
 * InvalidOperationException instead of returning a fallback text.
 */
using System;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Services;

namespace DorsaVo.Common.Data
{
	public static class DatabaseEventTypeHelper
	{
		public static string DisplayString(DatabaseEventType type)
		{
			var localization = CreationFactory.Factory.GetInterfacedInstance<ILocalization>();
			switch (type)
			{
				case DatabaseEventType.AccessConversion:
					return localization.Get<string>("AccessConversion", typeof (DatabaseEventTypeHelper));

				case DatabaseEventType.RefreshMaster:
					return localization.Get<string>("RefreshMaster", typeof (DatabaseEventTypeHelper));

				case DatabaseEventType.Merge:
					return localization.Get<string>("Merge", typeof (DatabaseEventTypeHelper));

				case DatabaseEventType.Update:
					return localization.Get<string>("Update", typeof (DatabaseEventTypeHelper));

				case DatabaseEventType.UnitsConversion:
					return localization.Get<string>("UnitsConversion", typeof (DatabaseEventTypeHelper));

				default:
					throw new InvalidOperationException(String.Format("The type, {0}, is not handled.", type));
			}
		}
	}
}
