/*
 * Checks that DoesAnyIpAddressMatch is true only when the two lists share an address. The IPv6
 * loopback matches, while a different IPv4 address and an empty list do not.
 */
using System.Net;
using Obrotro.Xaxd.Utils.Networking;
using Xunit;

namespace Obrotro.Tests
{
	public class NetworkingTests
	{
		[Fact]
		public void DoesAnyIpAddressMatch_FindsCommonAddressOnly()
		{
			var local = new[] { IPAddress.Parse("127.0.0.1"), IPAddress.IPv6Loopback };
			Assert.True(IpAddressUtil.DoesAnyIpAddressMatch(local, new[] { IPAddress.Parse("::1") }));
			Assert.False(IpAddressUtil.DoesAnyIpAddressMatch(local, new[] { IPAddress.Parse("127.0.0.2") }));
			Assert.False(IpAddressUtil.DoesAnyIpAddressMatch(local, new IPAddress[0]));
		}
	}
}
