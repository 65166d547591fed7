using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Sockets;

namespace DorsaVo.Common.Tools
{
    /// <summary>
    /// Parses, checks and shows IPv4 addresses, ports and end points. The internet checks live in
    /// IPSocketHelperInternet (DorsaVo.Common.Services).
    /// </summary>
    public static class IPSocketHelper
    {
        public const int MinPort = IPEndPoint.MinPort + 1;
        public const int MaxPort = IPEndPoint.MaxPort;

        public static bool IsValidIP4Port(int port)
        {
            return port >= MinPort && port <= MaxPort;
        }

        /// <summary>
        /// True for four dotted decimal parts, each 0 to 255, e.g. "127.0.0.1".
        /// </summary>
        public static bool IsValidIP4Address(string ipAddress)
        {
            if (string.IsNullOrWhiteSpace(ipAddress))
            {
                return false;
            }

            string[] parts = ipAddress.Trim().Split('.');
            if (parts.Length != 4)
            {
                return false;
            }

            foreach (string part in parts)
            {
                int value;
                if (part.Length == 0 || part.Length > 3 || !part.All(char.IsDigit) ||
                    !int.TryParse(part, NumberStyles.None, CultureInfo.InvariantCulture, out value) || value > 255)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Null when the text is no IP address.
        /// </summary>
        public static IPAddress IPAddressParse(string ipAddress)
        {
            IPAddress result;
            if (string.IsNullOrWhiteSpace(ipAddress) || !IPAddress.TryParse(ipAddress.Trim(), out result))
            {
                return null;
            }

            return result;
        }

        /// <summary>
        /// The first IPv4 address of this computer that is not the loopback, else the loopback.
        /// </summary>
        public static IPAddress GetDefaultIPAddress()
        {
            IEnumerable<IPAddress> addresses;
            try
            {
                addresses = Dns.GetHostAddresses(Dns.GetHostName());
            }
            catch (SocketException)
            {
                addresses = new IPAddress[0];
            }

            return GetDefaultIPAddress(addresses);
        }

        /// <summary>
        /// The first IPv4 address of the list that is not the loopback, else the loopback.
        /// </summary>
        public static IPAddress GetDefaultIPAddress(IEnumerable<IPAddress> addresses)
        {
            if (addresses != null)
            {
                foreach (IPAddress address in addresses)
                {
                    if (address.AddressFamily == AddressFamily.InterNetwork && !IPAddress.IsLoopback(address))
                    {
                        return address;
                    }
                }
            }

            return IPAddress.Loopback;
        }

        /// <summary>
        /// Reads "address:port". Null when either part is not valid.
        /// </summary>
        public static IPEndPoint ParseIPEndPoint(string endPoint)
        {
            if (string.IsNullOrWhiteSpace(endPoint))
            {
                return null;
            }

            int separator = endPoint.LastIndexOf(':');
            if (separator <= 0)
            {
                return null;
            }

            int port;
            if (!int.TryParse(endPoint.Substring(separator + 1).Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out port))
            {
                return null;
            }

            return ParseIPEndPoint(endPoint.Substring(0, separator), port);
        }

        /// <summary>
        /// Null when the address or the port is not valid.
        /// </summary>
        public static IPEndPoint ParseIPEndPoint(string ipAddress, int port)
        {
            IPAddress address = IPAddressParse(ipAddress);
            if (address == null || !IsValidIP4Port(port))
            {
                return null;
            }

            return new IPEndPoint(address, port);
        }

        /// <summary>
        /// Two nulls are equal; otherwise address and port must both match.
        /// </summary>
        public static bool EndPointsAreEqual(IPEndPoint endPoint1, IPEndPoint endPoint2)
        {
            if (endPoint1 == null || endPoint2 == null)
            {
                return endPoint1 == null && endPoint2 == null;
            }

            return endPoint1.Equals(endPoint2);
        }

        /// <summary>
        /// Both end points in a form that can be part of a file name, e.g.
        /// "127.0.0.1_31958-127.0.0.1_5000".
        /// </summary>
        public static string GetEndPointsDisplay(IPEndPoint fromEndPoint, IPEndPoint toEndPoint)
        {
            return string.Format("{0}-{1}", GetEndPointDisplay(fromEndPoint), GetEndPointDisplay(toEndPoint));
        }

        private static string GetEndPointDisplay(IPEndPoint endPoint)
        {
            if (endPoint == null)
            {
                return "None";
            }

            return string.Format("{0}_{1}", endPoint.Address, endPoint.Port);
        }
    }
}
