/*
 * A column collection that owns one FilterColumnPropertyList and links each inserted
 * FilterColumnExclude back to itself, so the column can reach those rules.
 */
using DevExpress.XtraEditors.Filtering;

namespace DorsaVo.Common.Ux
{
	public class FilterColumnExcludeCollection : FilterColumnCollection
	{
		public FilterColumnExcludeCollection()
		{
			FilterColumnProperties = new FilterColumnPropertyList();
		}

		public FilterColumnPropertyList FilterColumnProperties { get; private set; }

		protected override void OnInsert(int index, object value)
		{
			(value as FilterColumnExclude).owner = this;
			base.OnInsert(index, value);
		}
	}
}
