// Stands in for the missing ReferenceCountEnabled: a reference-counted enable and disable.
using System;

namespace Brimeto.Exe.QuickLink.ManagementStudio
{
    /// <summary>
    /// Each Enable is matched by a Disable. The enable action runs when the count leaves zero and
    /// the disable action when it returns to zero; both are given the new count.
    /// </summary>
    internal class ReferenceCountEnabled
    {
        private readonly Action<int> onEnable;
        private readonly Action<int> onDisable;
        private readonly object padlock = new object();
        private int count;

        public ReferenceCountEnabled(Action<int> onEnable, Action<int> onDisable)
        {
            this.onEnable = onEnable;
            this.onDisable = onDisable;
        }

        public void Enable()
        {
            lock (padlock)
            {
                count++;
                if (count == 1)
                {
                    onEnable(count);
                }
            }
        }

        /// <summary>
        /// A Disable without an Enable left to match is ignored.
        /// </summary>
        public void Disable()
        {
            lock (padlock)
            {
                if (count == 0)
                {
                    return;
                }

                count--;
                if (count == 0)
                {
                    onDisable(count);
                }
            }
        }

        /// <summary>
        /// Drops every outstanding Enable and runs the disable action.
        /// </summary>
        public void Clear()
        {
            lock (padlock)
            {
                count = 0;
                onDisable(count);
            }
        }
    }
}
