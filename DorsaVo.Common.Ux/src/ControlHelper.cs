/*
 * Returns the first direct child of a parent that is of type T, or null; nested children are not
 * searched.
 */
using System.Linq;

using System.Windows.Forms;

namespace DorsaVo.Common.Ux
{
    public static class ControlHelper
    {
        public static T FirstOrDefaultOfType<T>(Control parent) where T : Control
        {
            return (from Control c in parent.Controls where c is T select c).FirstOrDefault() as T;
        }
    }
}
