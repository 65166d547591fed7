/*
 * Holds an integer position with a label that is fixed at construction; the label is readable only
 * through ToString.
 */
using System;

namespace DorsaVo.Common.Interface
{
    public class ReportDataSourceItem
    {
        private readonly string displayName;

        public ReportDataSourceItem(int index, string displayName)
        {
            Index = index;
            this.displayName = displayName;
        }

        public int Index
        {
            get;
            private set;
        }

        /// <summary>
        /// Returns the label rather than Index, so anything that shows the object as text shows the
        /// label; returns null if the constructor got null.
        /// </summary>
        public override String ToString()
        {
            return displayName;
        }
    }
}
