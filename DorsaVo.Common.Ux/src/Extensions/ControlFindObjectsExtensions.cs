// Stands in for the missing Control.FindObjects<T>(): finds the objects of a type attached to a container's controls.
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DorsaVo.Common.Ux
{
    internal static class ControlFindObjectsExtensions
    {
        /// <summary>
        /// The objects of type T held in the Tag of the container or of any control inside it,
        /// in the order the controls are nested.
        /// </summary>
        internal static FoundObjects<T> FindObjects<T>(this Control container) where T : class
        {
            var items = new List<T>();
            if (container != null)
            {
                Collect(container, items);
            }
            return new FoundObjects<T>(items);
        }

        private static void Collect<T>(Control control, List<T> items) where T : class
        {
            T item = control.Tag as T;
            if (item != null && !items.Contains(item))
            {
                items.Add(item);
            }
            foreach (Control child in control.Controls)
            {
                Collect(child, items);
            }
        }
    }

    /// <summary>
    /// The result of FindObjects; disposing it lets go of the found objects.
    /// </summary>
    internal sealed class FoundObjects<T> : IDisposable where T : class
    {
        private List<T> items;

        internal FoundObjects(List<T> items)
        {
            this.items = items;
        }

        internal IEnumerable<T> Items
        {
            get { return items ?? new List<T>(); }
        }

        public void Dispose()
        {
            items = null;
        }
    }
}
