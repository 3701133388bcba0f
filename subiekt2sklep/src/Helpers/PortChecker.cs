/*
 * Reports whether a local port is held by an active TCP listener, UDP listener or TCP connection.
 */
using System.Linq;
using System.Net.NetworkInformation;

namespace subiekt2sklep.Helpers
{
    public static class PortChecker
    {
        public static bool IsPortInUse(int port)
        {
            var ipGlobalProperties = IPGlobalProperties.GetIPGlobalProperties();
            // The first match stops the check, and connections count only by local port, never by
            // remote port.
            return ipGlobalProperties.GetActiveTcpListeners().Any(p => p.Port == port) ||
                   ipGlobalProperties.GetActiveUdpListeners().Any(p => p.Port == port) ||
                   ipGlobalProperties.GetActiveTcpConnections().Any(p => p.LocalEndPoint.Port == port);
        }
    }
}
