/*
 * Adds an item only when the list's own Contains, using its equality rules, does not already find
 * it.
 */
using System.Collections.Generic;

namespace DorsaVo.Common.Tools.Extensions
{
    public static class ListExtensions
    {
        #region Methods

            public static void AddNoDuplicate<T>(this IList<T> source, T item)
            {
                if (!source.Contains(item))
                {
                    source.Add(item);
                }
            }

        #endregion
    }
}
