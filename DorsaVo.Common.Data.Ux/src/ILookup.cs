/*
 * Contract that a lookup editor binds to: columns, display and value member names, and the data
 * rows.
 */
using DevExpress.XtraEditors.Controls;

namespace DorsaVo.Common.Data.Ux
{
	public interface ILookup
	{
		LookUpColumnInfoCollection Columns { get; }
		string DisplayMember { get; }
		string ValueMember { get; }

		System.Collections.IList GetData();
	}
}
