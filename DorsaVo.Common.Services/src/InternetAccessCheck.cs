/*
 * Probes a URL for internet access, stores the result as shared state and keeps a scheduler item
 * that repeats the probe. Initialize runs the first probe on the calling thread, sets up the
 * background worker and records the result. Later probes arrive through the broker topic, run on
 * the worker and come back through the completion handler. Check fires that topic on demand.
 * Initialize must run before the topic fires, because the handler uses the worker that Initialize
 * creates.
 */
using System;
using System.ComponentModel;
using DorsaVo.Common.Interface;

namespace DorsaVo.Common.Services
{
    public class InternetAccessCheck : IDisposable
    {
        private const long accessInterval = 3600000; //1000 x 60seconds x 60 minutes = 1 hour
        private const long noAccessInterval = 600000; //1000 x 60seconds x 10 minutes = 10 minutes
        private readonly IState state;
        private BackgroundWorker backgroundWorker;

        public InternetAccessCheck(string urlToCheck)
        {
            state = CreationFactory.Factory.GetInterfacedInstance<IState>();
            if (state == null) { throw new InvalidOperationException("IState resolved to null"); }

            UrlToCheck = urlToCheck;

            EventBroker.Register(this);
        }

        public InternetAccessCheck()
            : this(IPSocketHelperInternet.wellKnownStableWebUrl)
        {
        }

        ~InternetAccessCheck()
        {
            Dispose(false);
        }


        public string UrlToCheck { get; set; }

        public void Check()
        {
            EventBroker.Fire(this, "Common.System.HasInternetAccess", new EventBrokerArgs(null));
        }

        #region Implementation of IDisposable

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion

        [EventSubscriber("Common.System.HasInternetAccess", IsBackground = true)]
        public bool HasInternetAccessEvent(object sender, string eventTopic, EventBrokerArgs e)
        {
            // The URL is passed as the worker argument. The result reaches
            // InternetAccessCheckComplete through RunWorkerCompleted. If another event arrives
            // while a probe is still running, RunWorkerAsync throws because the worker is busy.
            backgroundWorker.RunWorkerAsync(UrlToCheck);

            return true;
        }

        public virtual void Initialize()
        {
            // This first probe blocks the caller until the connection attempt finishes.
            bool hasInternetAccess = CheckInternetAccess(UrlToCheck);

            backgroundWorker = new BackgroundWorker() { WorkerReportsProgress = false, WorkerSupportsCancellation = false };

            backgroundWorker.DoWork += backgroundWorker_DoWork;
            backgroundWorker.RunWorkerCompleted += backgroundWorker_RunWorkerCompleted;

            InternetAccessCheckComplete(hasInternetAccess);
        }

        protected virtual bool CheckInternetAccess(string urlToCheck)
        {
            // The stored value is reset before each probe, so a stored false does not stop the
            // next request.
            state.SetState(CommonStateNames.HasInternetAccess, true);
            return IPSocketHelperInternet.CanConnectToInternetUrl(urlToCheck);
        }

        protected virtual void InternetAccessCheckComplete(bool hasInternetAccess)
        {
            state.SetState(CommonStateNames.HasInternetAccess, hasInternetAccess);

            SetSchedulerItem(hasInternetAccess);
        }

        /// <summary>
        /// The finalizer calls this with false, so that path releases nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (backgroundWorker != null)
                {
                    backgroundWorker.Dispose();
                    backgroundWorker = null;
                }
            }
        }

        /// <summary>
        /// The item is first registered with the ten-minute interval. A success raises it to
        /// 3600000, so checks run hourly while online. A failure drops an hourly item back to
        /// 600000, so checks run every ten minutes while offline.
        /// </summary>
        private static void SetSchedulerItem(bool hasInternetAccess)
        {
            SchedulerItem schedulerItem = Scheduler.Scheduling.GetSchedulerItemByName("Common.System.HasInternetAccess");

            if (schedulerItem == null)
            {
                schedulerItem = new SchedulerItem(noAccessInterval, "Common.System.HasInternetAccess");
                Scheduler.Scheduling.RegisterItem(schedulerItem);
            }

            // Each comparison changes the interval only when it sits on the other side of the
            // target, so repeated results of the same kind leave it as it is.
            if (hasInternetAccess && schedulerItem.Interval < accessInterval) { schedulerItem.Interval = accessInterval; return; }
            if (!hasInternetAccess && schedulerItem.Interval > noAccessInterval) { schedulerItem.Interval = noAccessInterval; }
        }

        private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // If UrlToCheck is null, ToString throws here, and reading e.Result in the completion
            // handler rethrows that error.
            e.Result = CheckInternetAccess(e.Argument.ToString());
        }

        private void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            InternetAccessCheckComplete((bool)e.Result);
        }
    }
}
