/*
 * These tests show how ServiceStatusInfo turns a status string into a ServiceStatus, and which
 * kinds of values its Equals accepts.
 */
using System.Collections.Generic;
using Obrotro.Fma.Sdk.Utilities.Service;
using Xunit;

namespace Base.Tests
{
	public class ServiceStatusTests
	{
		[Fact]
		public void ServiceStatusInfo_ParsesExactNamesAndNumbers()
		{
			// A status parses either from its exact enum name or from its numeric value ("10"
			// gives OK). A wrong-case name or null gives Unknown.
			Assert.Equal(ServiceStatus.OK, new ServiceStatusInfo("OK", null).ServiceStatus);
			Assert.Equal(ServiceStatus.OK, new ServiceStatusInfo("10", null).ServiceStatus);
			Assert.Equal(ServiceStatus.Unknown, new ServiceStatusInfo("ok", null).ServiceStatus);
			Assert.Equal(ServiceStatus.Unknown, new ServiceStatusInfo(null, null).ServiceStatus);
			Assert.Equal(ServiceStatus.E_NO_DB, new ServiceStatusInfo("E_NO_DB", null).ServiceStatus);
		}

		[Fact]
		public void ServiceStatusInfo_EqualityNeedsTheSameExtraInfoInstance()
		{
			var extra = new Dictionary<string, string>();
			var info = new ServiceStatusInfo("DBNotFound", extra);
			// Equality needs the very same extra-info dictionary instance; an empty dictionary
			// with the same status is not equal. Comparison with an enum value, or with a string
			// passed as object, matches by name, and the name comparison is case-sensitive.
			Assert.True(info.Equals(new ServiceStatusInfo("DBNotFound", extra)));
			Assert.False(info.Equals(new ServiceStatusInfo("DBNotFound", new Dictionary<string, string>())));
			Assert.True(info.Equals(ServiceStatus.DBNotFound));
			Assert.True(info.Equals((object)"DBNotFound"));
			Assert.False(info.Equals("dbnotfound"));
		}
	}
}
