/*
 * Forces a full garbage collection, logging through EventBroker and Trace, then blocks until
 * pending finalizers have run and the full collection completes, for up to sixty seconds.
 */
namespace DorsaVo.Common.Services {
    using System;
    using System.Diagnostics;
    using DorsaVo.Common.Interface;

    public static class GarbageCollectionHelper {
        public static void ForceCollect() {
            EventBroker.Log("ForceCollect - start", LoggerLevel.Trace);
            Trace.WriteLine("Forcing Garbage Collection");
            GC.Collect();
            // Finalizers are queued only once the collection finds their objects unreachable, so
            // this wait has to follow GC.Collect.
            GC.WaitForPendingFinalizers();
            var status = GC.WaitForFullGCComplete(60000);
            Trace.WriteLine("Garbage Collection completed");
        }
    }
}
