/*
 * Signals a busy state through the EventBroker, true on construction and false on Dispose, so a
 * using block brackets the wait.
 */
using System;
using DorsaVo.Common.Interface;

namespace DorsaVo.Common.Tools
{
    public class WaitNotifier : IDisposable
    {
        public WaitNotifier()
        {
            EventBroker.Fire(this, EventBrokerAction.WaitNotifier, new EventBrokerArgs(true));
        }

        public void Dispose()
        {
            EventBroker.Fire(this, EventBrokerAction.WaitNotifier, new EventBrokerArgs(false));
        }
    }
}
