/*
 * Checks whether two IP address arrays share at least one address, comparing every pair with
 * Equals; an empty array gives false.
 */
using System;
using System.Net;

namespace Obrotro.Xaxd.Utils.Networking
{
	public static class IpAddressUtil
	{
		public static bool DoesAnyIpAddressMatch(IPAddress[] addresses, IPAddress[] addresses2)
		{
			foreach (IPAddress t1 in addresses)
			{
				foreach (IPAddress t2 in addresses2)
				{
					if (t1.Equals(t2))
					{
						return true;
					}
				}
			}

			return false;
		}
	}
}
