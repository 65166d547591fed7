using System;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using DevExpress.Xpo.DB;

using DorsaVo.Common.Interface;
using DorsaVo.Common.Services;

namespace DorsaVo.Common.Data
{
    public class DatabaseEventData<T, I>
        : IDisposable
        where T : DatabaseEventBase
        where I : DatabaseEventItemBase
    {
        private Session readOnlySession;

        /// <summary>
        /// -1 means no event is selected.
        /// </summary>
        private int id;

        private bool isDisposed;

        public DatabaseEventData()
        {
            this.id = -1;

            this.readOnlySession = new Session(DataAccess.Singleton.PersistenceLayer().DataLayer);

            this.DatabaseEventCollection = new XPCollection<T>(this.readOnlySession);
            this.SelectedDatabaseEvent = null;
        }


        private T SelectedDatabaseEvent { get; set; }

        public XPCollection<T> DatabaseEventCollection { get; private set; }

        public int ErrorCount
        {
            get
            {
                return this.GetCount(DatabaseEventItemLevel.Error);
            }
        }

        public int InformationCount
        {
            get
            {
                return this.GetCount(DatabaseEventItemLevel.Information);
            }
        }

        [Inject]
        public ILogger Logger { get; set; }

        public int ID
        {
            get
            {
                return this.id;
            }

            // Setting the current value again returns without a new lookup.
            set
            {
                if (this.id == value)
                {
                    return;
                }

                this.SetDatabaseEvent(value);
            }
        }

        /// <summary>
        /// A value of 0 or less clears the selection but keeps that value. A positive ID with no
        /// matching event is logged through the injected Logger and reset to -1, so Logger must be
        /// set before such an ID is assigned.
        /// </summary>
        private void SetDatabaseEvent(int value)
        {
            this.id = value;
            this.SelectedDatabaseEvent = null;

            if (this.id > 0)
            {
                this.SelectedDatabaseEvent = this.DatabaseEventCollection.Lookup(this.id);

                if (this.SelectedDatabaseEvent == null)
                {
                    this.Logger.Log(
                        string.Format("No database event found with id {0}", this.id),
                        LoggerLevel.Information);

                    this.id = -1;
                }
            }
        }

        public int WarningCount
        {
            get
            {
                return this.GetCount(DatabaseEventItemLevel.Warning);
            }
        }

        private int GetCount(DatabaseEventItemLevel level)
        {
            if (this.ID > 0)
            {
                return (int)this.readOnlySession.Evaluate(typeof(I),
                    CriteriaOperator.Parse("Count()"),
                    CriteriaOperator.Parse("DatabaseEventID = ? and Level = ?", this.ID, level));
            }

            return 0;
        }

        /// <summary>
        /// Repeated calls do nothing once isDisposed is set; the collection is disposed before the
        /// session it uses.
        /// </summary>
        public void Dispose()
        {
            if (this.isDisposed)
            {
                return;
            }

            this.DatabaseEventCollection.Dispose();
            this.readOnlySession.Dispose();

            this.isDisposed = true;
        }
    }
}
