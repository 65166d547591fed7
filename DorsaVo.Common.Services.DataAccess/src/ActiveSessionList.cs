/*
 * Keeps the open DataAccessUnitOfWork sessions in a list and reports whether any of them have
 * pending saves or deletes. Add does not check for duplicates, so the same session can appear
 * twice, and Remove takes out only the first occurrence.
 */
using System.Collections.Generic;

namespace DorsaVo.Common.Services
{
    internal class ActiveSessionList
    {
        private List<DataAccessUnitOfWork> activeSessions;

        internal ActiveSessionList()
        {
            this.activeSessions = new List<DataAccessUnitOfWork>();
        }

        internal int Count
        {
            get { return this.activeSessions.Count; }
        }

        internal void Add(DataAccessUnitOfWork item)
        {
            this.activeSessions.Add(item);
        }

        internal bool Contains(DataAccessUnitOfWork item)
        {
            return this.activeSessions.Contains(item);
        }

        /// <summary>
        /// Stops at the first session whose ChangeCount (pending saves plus deletes) is above zero.
        /// An empty list gives false.
        /// </summary>
        internal bool HasModifiedData()
        {
            foreach (DataAccessUnitOfWork session in this.activeSessions)
            {
                if (session.ChangeCount > 0)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Counts sessions with anything queued to save or delete, which is the same test as
        /// ChangeCount &gt; 0 written out. An empty list gives 0.
        /// </summary>
        internal int ModifiedSessionsCount()
        {
            int count = 0;
            foreach (DataAccessUnitOfWork session in this.activeSessions)
            {
                if ((session.GetObjectsToSave().Count > 0) || (session.GetObjectsToDelete().Count > 0))
                {
                    count++;
                }
            }

            return count;
        }

        /// <summary>
        /// A session that is not in the list is ignored, and the removal result is discarded.
        /// </summary>
        internal void Remove(DataAccessUnitOfWork item)
        {
            bool isRemoved = this.activeSessions.Remove(item);
        }
    }
}
