/*
 * Exposes the CadViewDirection enum in two ways: as EnumLookupItem entries through IEnumLookup,
 * and as CadViewDirectionLookupItem rows through the BaseLookup path. Both label each member with
 * CadViewDirectionHelper.DisplayString. They use a localization service taken from the creation
 * factory, and neither one reads the session.
 */
using System;
using System.Collections.Generic;

using DevExpress.Xpo;

using DevExpress.XtraEditors.Controls;

using DorsaVo.Common.Interface;
using DorsaVo.Common.Services;

namespace DorsaVo.Common.Data.Ux
{
	public class CadViewDirectionLookup : IEnumLookup
	{
		public CadViewDirectionLookup()
		{
		}

		#region IEnumLookup Members
		public List<EnumLookupItem> GetLookupItems()
		{
			ILocalization localization = CreationFactory.Factory.GetInterfacedInstance<ILocalization>();

			List<EnumLookupItem> cadViewDirections = new List<EnumLookupItem>();
			// Builds one item per enum name, parsing each name back to its value.
			foreach (string enumName in Enum.GetNames(typeof(CadViewDirection)))
			{
				CadViewDirection value = (CadViewDirection)Enum.Parse(typeof(CadViewDirection), enumName);
				EnumLookupItem item = new EnumLookupItem(typeof(CadViewDirection), value, CadViewDirectionHelper.DisplayString(localization, value));
				cadViewDirections.Add(item);
			}

			return cadViewDirections;
		}
		#endregion
	}

	public class CadViewDirectionLookupItem : BaseLookupItem
	{
		public CadViewDirectionLookupItem(int id, string name, CadViewDirection value)
			: base (id, name)
		{
			this.Value = value;
		}
	}

	public class CadViewDirectionLookupEdit : BaseLookup, INameIDLookup<BaseLookupItem>, ILookupEditHelper<BaseLookupItem>
	{
		public CadViewDirectionLookupEdit()
		{
		}

		/// <summary>
		/// Returns null, because the rows come only from the enum.
		/// </summary>
		public BaseLookupItem AddNewLookupEditItem(Session session, ILocalization localization)
		{
			return null;
		}

		public override List<BaseLookupItem> GetLookupObjects(Session session)
		{
			ILocalization localization = CreationFactory.Factory.GetInterfacedInstance<ILocalization>();

			List<BaseLookupItem> items = new List<BaseLookupItem>();

			foreach (CadViewDirection value in Enum.GetValues(typeof(CadViewDirection)))
			{
				// The ID is the member's underlying integer, so a member with value 2 gets ID 2.
				// The enum value itself is kept in Value.
				items.Add(new CadViewDirectionLookupItem(Convert.ToInt32(value), CadViewDirectionHelper.DisplayString(localization, value), value));
			}

			return items;
		}
	}
}
