/*
 * Extends XPO's UnitOfWork with a name, an index and a link back to the PersistenceLayer that
 * tracks it. It republishes save, rollback and reset events through EventBroker and reports
 * pending work as a change count. On disposal it removes itself from the layer's ActiveSessions,
 * and IsDisposed reads its state from that same membership.
 */
using System;
using DevExpress.Xpo;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Services.Data;

namespace DorsaVo.Common.Services
{
    [System.Diagnostics.DebuggerDisplay("{name} - changed: {ChangeCount}")]
    public class DataAccessUnitOfWork : UnitOfWork
    {
        private PersistenceLayer persistenceLayer;
        private string name;

        public DataAccessUnitOfWork(PersistenceLayer persistenceLayer, string name, IDataLayer layer, params IDisposable[] disposeOnDisconnect)
            : base(layer, disposeOnDisconnect)
        {
            this.persistenceLayer = persistenceLayer;
            this.name = name;
            // Starts at -1; only outside code changes it, through the setter.
            this.Index = -1;
            this.ObjectChanged += new ObjectChangeEventHandler(unitOfWork_ObjectChanged);
            this.ObjectsSaved += new ObjectsManipulationEventHandler(unitOfWork_ObjectsSaved);
            this.AfterRollbackTransaction += new SessionManipulationEventHandler(unitOfWork_AfterRollbackTransaction);
        }

        /// <summary>
        /// Sum of objects queued to save and to delete; for example, 2 edited objects and 1
        /// deletion give 3.
        /// </summary>
        public int ChangeCount
        {
            get { return this.GetObjectsToSave().Count + this.GetObjectsToDelete().Count; }
        }

        public int Index { get; set; }

        private void unitOfWork_AfterRollbackTransaction(object sender, SessionManipulationEventArgs e)
        {
            EventBroker.Fire(sender, Resources.AfterRollBack, new EventBrokerArgs(null));
        }

        private void unitOfWork_ObjectsSaved(object sender, ObjectsManipulationEventArgs e)
        {
            EventBroker.Fire(sender, Resources.AfterSave, new EventBrokerArgs(null));
        }

        private void unitOfWork_ObjectChanged(object sender, ObjectChangeEventArgs e)
        {
            // Only Reset changes are forwarded, so ordinary property changes fire no EventBroker
            // event.
            if (e.Reason == ObjectChangeReason.Reset)
            {
                EventBroker.Fire(sender, Resources.ObjectChanged, new EventBrokerArgs(null));
            }
        }

        public bool IsDisposed()
        {
            // Disposal is read from the layer's active-session list, not from a flag, so a session
            // that was never added there reports true at once.
            return !persistenceLayer.ActiveSessions.Contains(this);
        }

        protected override void Dispose(bool disposing)
        {
            // Leaves the active list before base disposal, whether disposing is true or false.
            persistenceLayer.ActiveSessions.Remove(this);
            base.Dispose(disposing);
        }
    }
}
