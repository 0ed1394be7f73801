/*
 * Gets a free loopback TCP port from the OS and checks whether any active TCP listener uses a
 * given port.
 */
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace Obrotro.Xaxd.Utils.Networking
{
	public static class SocketUtils
	{
		public static int FreeTcpPort()
		{
			// Stays -1 if creating or starting the listener throws, because the empty catch
			// swallows the error.
			int port = -1;
			TcpListener l = null;
			try
			{
				// Port 0 lets the OS choose an unused port.
				l = new TcpListener(IPAddress.Loopback, 0);
				l.Start();
				port = ((IPEndPoint)(l.LocalEndpoint)).Port;
			}
			catch
			{
			}
			finally
			{
				l?.Stop();
			}
			return port;
		}

		public static bool PortInUse(int port)
		{
			IPGlobalProperties ipGlobalProperties = IPGlobalProperties.GetIPGlobalProperties();
			return ipGlobalProperties.GetActiveTcpListeners()
			                         .Any(endPoint => endPoint.Port == port);
		}
	}
}
