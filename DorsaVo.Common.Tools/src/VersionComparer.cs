/*
 * Orders dotted version strings by delegating each comparison to VersionHelper.Compare.
 */
using System.Collections.Generic;

namespace DorsaVo.Common.Tools
{
    public class VersionComparer : IComparer<string>
    {
        public int Compare(string x, string y)
        {
            return VersionHelper.Compare(x, y);
        }
    }
}
