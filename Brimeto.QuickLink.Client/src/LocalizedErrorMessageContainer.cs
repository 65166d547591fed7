// Stands in for the missing LocalizedErrorMessageContainer: error texts of the client manager.
namespace Brimeto.QuickLink.Client
{
    public static class LocalizedErrorMessageContainer
    {
        public static string InvalidIPAddrOrPort(string ipAddress, int port)
        {
            return string.Format("The IP address '{0}' or the port '{1}' is not valid.", ipAddress, port);
        }
    }
}
