/*
 * Relays operating-system power and network notifications to the EventBroker. StartWatching
 * subscribes handlers to the static SystemEvents and NetworkChange events, each handler logs a
 * pop-up message and fires a matching broker action, and StopWatching detaches them. Watching
 * starts in the constructor only when AutomaticallyStart is passed.
 */
using System;
using System.Net.NetworkInformation;

using Microsoft.Win32;
using DorsaVo.Common.Interface;

namespace DorsaVo.Common.Tools
{
    public class SystemWatcher
    {
        public SystemWatcher()
            : this(SystemWatcherStartStatus.DoNotStart)
        {
        }

        public SystemWatcher(SystemWatcherStartStatus startStatus)
        {
            if (startStatus == SystemWatcherStartStatus.AutomaticallyStart)
                StartWatching();
        }

        public void StartWatching()
        {
            // These are static events, so the subscription keeps this object reachable until
            // StopWatching is called. Calling StartWatching twice subscribes twice, and every
            // change is then reported twice.
            SystemEvents.PowerModeChanged += new PowerModeChangedEventHandler(SystemEvents_PowerModeChanged);

            NetworkChange.NetworkAvailabilityChanged += new NetworkAvailabilityChangedEventHandler(NetworkChange_NetworkAvailabilityChanged);
            NetworkChange.NetworkAddressChanged += new NetworkAddressChangedEventHandler(NetworkChange_NetworkAddressChanged);
        }

        void NetworkChange_NetworkAddressChanged(object sender, EventArgs e)
        {
            EventBroker.Log("Network address changed", LoggerLevel.PopUp);
            // Carries no payload, so receivers must query the current addresses themselves.
            EventBroker.Fire(this, EventBrokerAction.NetworkAddressChanged, new EventBrokerArgs(null));
        }

        public void StopWatching()
        {
            // A new delegate instance still removes the earlier one, because delegates compare
            // equal by target and method.
            SystemEvents.PowerModeChanged -= new PowerModeChangedEventHandler(SystemEvents_PowerModeChanged);

            NetworkChange.NetworkAvailabilityChanged -= new NetworkAvailabilityChangedEventHandler(NetworkChange_NetworkAvailabilityChanged);
            NetworkChange.NetworkAddressChanged -= new NetworkAddressChangedEventHandler(NetworkChange_NetworkAddressChanged);
        }

        void SystemEvents_PowerModeChanged(object sender, PowerModeChangedEventArgs e)
        {
            EventBroker.Log(String.Format("SystemEvents_PowerModeChanged '{0}'", e.Mode), LoggerLevel.PopUp);
            EventBroker.Fire(this, EventBrokerAction.PowerModeChanged, new EventBrokerArgs(e.Mode));
        }

        void NetworkChange_NetworkAvailabilityChanged(object sender, NetworkAvailabilityEventArgs e)
        {
            EventBroker.Log(String.Format("NetworkChange_NetworkAvailabilityChanged '{0}'", e.IsAvailable), LoggerLevel.PopUp);
            EventBroker.Fire(this, EventBrokerAction.NetworkAvailabilityChanged, new EventBrokerArgs(e.IsAvailable));
            // An availability change is also reported as an address change, so code that handles
            // only NetworkAddressChanged still reacts to it.
            EventBroker.Fire(this, EventBrokerAction.NetworkAddressChanged, new EventBrokerArgs(null));
        }
    }
}
