using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace Obrotro.Fma.Sdk.ServiceCommon.Settings
{
    /// <summary>
    /// Finds the default gateway that traffic to an address leaves through.
    /// </summary>
    public static class Gateway
    {
        /// <summary>
        /// The gateway of the first working interface that has one for the destination's address
        /// family, or null when there is none.
        /// </summary>
        public static IPAddress GetGatewayForDestination(IPAddress destination)
        {
            return NetworkInterface.GetAllNetworkInterfaces()
                .Where(n => n.OperationalStatus == OperationalStatus.Up && n.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                .SelectMany(n => n.GetIPProperties().GatewayAddresses)
                .Select(g => g.Address)
                .FirstOrDefault(a => a.AddressFamily == destination.AddressFamily && !a.Equals(IPAddress.Any) && !a.Equals(IPAddress.IPv6Any));
        }
    }
}
