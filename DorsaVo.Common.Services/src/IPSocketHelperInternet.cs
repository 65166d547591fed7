using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using DorsaVo.Common.Tools;
using DorsaVo.Common.Interface;
using System.Net.Sockets;
using System.IO;

namespace DorsaVo.Common.Services
{
	public static partial class IPSocketHelperInternet
	{
        #region Public static methods


		public static string QuickLinkCentralUrl
		{
			get { return ReadUrlSetting(quickLinkCentralUrl, defaultQuickLinkCentralUrl); }
		}

		internal static string wellKnownStableWebUrl
		{
			get { return ReadUrlSetting(internetCheckUrl, defaultInternetCheckUrl); }
		}

        /// <summary>
        /// Any exception is logged at Debug5 and returned as false, so a failed probe never reaches
        /// the caller. When HasInternetAccess says no, no request is made at all. A response with
        /// an empty body also counts as no connection.
        /// </summary>
        public static bool CanConnectToInternetUrl(string url)
        {
            if (!HasInternetAccess())
            {
                return false;
            }
            // we know we have a route to the Internet via a network connection
            // but is the local gateway route in working order and or is the destination server operational
            try
            {
                using (WebClient webClient = new WebClient())
                {
                    // This blocks the calling thread until the whole response has been read or the
                    // request fails.
                    var check = webClient.DownloadString(url);
                    if (!string.IsNullOrEmpty(check))
                    {
                        return true;
                    }
                    return false;
                }
            }
            catch (Exception ex)
            {
                EventBroker.LogException(string.Format("IsConnectedToTheInternet -- Attempted http request to url: {0} was unsuccessful. This could be due to a failure of the local or remote gateway/server", url), ex, LoggerLevel.Debug5);
                return false;
            } // this should never throw as we don't want a failure to connect to the Internet from bringing down DorsaVo

        }

        public static bool CanConnectToQuickLinkCentral()
        {
            return IPSocketHelperInternet.CanConnectToInternetUrl(QuickLinkCentralUrl);
        }

        /// <summary>
        /// The address from TryGetBestIPAddress is used first. Only when it fails are the host's
        /// own IPv4, non-loopback addresses handed to GetDefaultIPAddress.
        /// </summary>
        public static IPAddress GetIPAddress()
        {
            IPAddress bestIPAddress = null;
            IPAddress probableLocalNetwork;
            if (TryGetBestIPAddress(out probableLocalNetwork))
            {
                bestIPAddress = probableLocalNetwork;
            }
            else
            {
                // An empty host name resolves the local machine's own addresses.
                IPAddress[] ipHostInfo = Dns.GetHostAddresses(string.Empty);
                var activeIPAddresses = from address in ipHostInfo
                                        where address.AddressFamily == AddressFamily.InterNetwork && !IPAddress.IsLoopback(address)
                                        select address;
                bestIPAddress = IPSocketHelper.GetDefaultIPAddress(activeIPAddresses);
            }
            // IPAddress does not overload ==, so this compares references and only matches the
            // IPAddress.None instance itself.
            if (bestIPAddress == IPAddress.None)
            {
                bestIPAddress = IPAddress.Loopback;
            }
            return bestIPAddress;
        }

        /// <summary>
        /// This returns HasInternetAccess rather than the probe result, so the force setting and
        /// the no-access flag still win. The stored value is reset before each probe, so a stored
        /// false does not stop the next request. Without an IState it
        /// returns true and never probes.
        /// </summary>
        public static bool CheckInternetAccess()
        {
            var state = CreationFactory.Factory.GetInterfacedInstance<IState>();
            if (state != null)
            {
                state.SetState(stateInternetAccessControlString, true);
                bool networkAccess = IsConnectedToTheInternet();
                state.SetState(stateInternetAccessControlString, networkAccess);
                return HasInternetAccess();
            }
            return true;
        }
        #endregion

        #region Static helper methods

        /// <summary>
        /// This is false when no configuration store is registered.
        /// </summary>
        public static bool ForceInternetConnection
        {
            get
            {
                var configurationService = CreationFactory.Factory.GetInterfacedInstance<IConfigurationStore>();
                if (configurationService != null)
                    if (configurationService.Read(ConfigurationStoreType.Text, settingsGroup, forceInternetAccess, false))
                        return true;
                return false;
            }
        }

        /// <summary>
        /// No probe is made here. The order is: the force setting, then a true no-access flag, then
        /// true when the state or its entry is missing, else the stored value.
        /// </summary>
        public static bool HasInternetAccess()
        {
            if (ForceInternetConnection)
            {
                return true;
            }
            var state = CreationFactory.Factory.GetInterfacedInstance<IState>();
            if (state != null && state.Contains(stateNoInternetAccessControlString) && state.GetState<bool>(stateNoInternetAccessControlString))
                return false;
            if (state == null || !state.Contains(stateInternetAccessControlString))
                return true;
            return state.GetState<bool>(stateInternetAccessControlString);
        }

        public static bool IsConnectedToTheInternet()
        {
            return CanConnectToInternetUrl(wellKnownStableWebUrl);
        }

        public static bool TryGetBestIPAddress(out IPAddress bestIpAddress)
        {
            return TryGetBestIPAddress(QuickLinkCentralUrl, out bestIpAddress);
        }
        /// <summary>
        /// A fixed address wins even without internet access. Both failure paths set loopback and
        /// return false.
        /// </summary>
        public static bool TryGetBestIPAddress(string destinationHostName, out IPAddress bestIpAddress)
        {
            string httpPrefix = "http://";

            bestIpAddress = GetFixedIPAddress();
            if (bestIpAddress != null)
            {
                return true;
            }
            // if there is no Internet access, simply return the loopback address
            if (!HasInternetAccess())
            {
                bestIpAddress = IPAddress.Loopback;
                return false;
            }
            else // we have an Internet access!
            {
                try
                {
                    string remote = destinationHostName;
                    if (destinationHostName.StartsWith(httpPrefix))
                    {
                        remote = destinationHostName.Remove(0, httpPrefix.Length);
                    }
                    // Connecting a UDP socket sends no packet. It makes the OS pick the route and
                    // the matching local address, so port 1 never carries traffic.
                    using (UdpClient tempSocket = new UdpClient(remote, 1))
                    {
                        IPAddress localAddress = ((IPEndPoint)(tempSocket.Client.LocalEndPoint)).Address;
                        bestIpAddress = localAddress;
                    }
                    return true;
                }
                catch
                {
                    bestIpAddress = IPAddress.Loopback;
                    return false;
                }
            }

        }

        /// <summary>
        /// The file is read only when it exists and the user domain matches "Dorsavo"
        /// case-insensitively. Otherwise this returns null and the other lookups run.
        /// </summary>
        private static IPAddress GetFixedIPAddress()
        {
            string fixedValue = string.Empty;
            string addressFile = @"C:\DorsaVo\IPAddress.txt";
            if (File.Exists(addressFile))
            {
                if (string.Compare(Environment.UserDomainName, "Dorsavo", true) == 0)
                {
                    fixedValue = StringHelper.ReadFromFile(addressFile);
                    return IPSocketHelper.IPAddressParse(fixedValue);
                }
            }
            return null;

        }
        #endregion

	}
}
