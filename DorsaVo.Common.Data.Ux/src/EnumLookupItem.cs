// Stands in for the missing EnumLookupItem, written from its callers (IEnumLookup, CadViewDirectionLookup, UxColumnDisplayManager).
using System;

namespace DorsaVo.Common.Data.Ux
{
	/// <summary>
	/// Row shape for enum lookup editors: Value (the enum value) is the value member, Text the
	/// display member.
	/// </summary>
	public class EnumLookupItem : BaseLookupItem
	{
		public EnumLookupItem(Type enumType, Enum value, string text)
			: base(Convert.ToInt32(value), text)
		{
			this.EnumType = enumType;
			this.Value = value;
		}

		public Type EnumType { get; private set; }

		public string Text
		{
			get { return this.Name; }
			set { this.Name = value; }
		}
	}
}
