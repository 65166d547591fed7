/*
 * Property attribute that describes how a lookup editor is built: an optional helper type, whether
 * new items may be added, and which members supply the display text and the value.
 */
using System;

namespace DorsaVo.Common.Data.Ux
{
	[AttributeUsage(AttributeTargets.Property)]
	public class LookupEditPropertyAttribute : DorsaVo.Common.Interface.Ux.XpoDataPropertyUxAttribute
	{
		public LookupEditPropertyAttribute(string displayKey)
			: base(displayKey)
		{
			LookupEditHelperType = null;
			CanAddNewLookupItem = false;
			SimpleLookup = false;
			// These defaults match the Name and ID members used by BaseLookup.
			LookupEditDisplayMember = "Name";
			LookupEditValueMember = "ID";
			LookupEditLabelResourceIdentifier = String.Empty;
		}

		public LookupEditPropertyAttribute()
			: this(String.Empty)
		{}

		public Type LookupEditHelperType { get; set; }
		public bool CanAddNewLookupItem { get; set; }
		public string LookupEditLabelResourceIdentifier { get; set; }
		public bool SimpleLookup { get; set; }
		public string LookupEditDisplayMember { get; set; }
		public string LookupEditValueMember { get; set; }
	}
}
