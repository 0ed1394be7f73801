/*
 * These tests cover the WCF client models. They map each SdkBinding to its address scheme and show
 * which ConnectionSpec fields count for equality and hashing. They also show how ToString shortens
 * the bearer token.
 */
using System;
using System.ServiceModel;
using Obrotro.Xaxd.Authentication.Interfaces;
using Obrotro.Xaxd.Wcf.Client.Models;
using Xunit;

namespace Base.Tests
{
	public class WcfClientModelsTests
	{
		/// <summary>
		/// A minimal IAuthenticationProfile whose type is set through the Type field, so profiles
		/// that differ in chosen fields can be built.
		/// </summary>
		private sealed class Profile : IAuthenticationProfile
		{
			public AuthenticationProfileType Type;
			public string ProfileName { get; set; }
			public string StoreName { get; set; }
			public AuthenticationProfileType AuthorizationProfileType => Type;
			public bool InMemoryOnly { get; set; }
			public bool IsAutoImported { get; set; }
			public string ToJson() => null;
		}

		/// <summary>
		/// Port, endpoint, binding, client IP, trace values and site are fixed, so each comparison
		/// varies only server, security mode, token or profile.
		/// </summary>
		private static ConnectionSpec Spec(string server = "ddc1", SecurityMode? mode = null, string token = "token",
			IAuthenticationProfile profile = null) =>
			new ConnectionSpec(server, 80, "Obrotro/Admin", SdkBinding.NetHttp, token, "10.0.0.1", "tp", "ts", "site", mode, profile);

		[Fact]
		public void WcfTypeToAddressStart_MapsBindingsToSchemes()
		{
			Assert.Equal("http", SdkBinding.NetHttp.WcfTypeToAddressStart());
			Assert.Equal("http", SdkBinding.NfSoapHttpAnonymousPolicy.WcfTypeToAddressStart());
			Assert.Equal("https", SdkBinding.NetHttps.WcfTypeToAddressStart());
			Assert.Equal("net.tcp", SdkBinding.NetTcp.WcfTypeToAddressStart());
			Assert.Equal("net.pipe", SdkBinding.NetNamedPipe.WcfTypeToAddressStart());
			// An SdkBinding value with no defined mapping throws ArgumentException.
			Assert.Throws<ArgumentException>(() => ((SdkBinding)99).WcfTypeToAddressStart());
		}

		[Fact]
		public void ConnectionSpec_EqualityFollowsIdentityFieldsOnly()
		{
			var a = Spec();
			var b = Spec(mode: SecurityMode.Message);
			b.TraceParent = "other";
			// A spec with no security mode equals one with Message, and TraceParent is ignored.
			// None counts as a different mode, and the server name is compared case-sensitively
			// ("DDC1" differs).
			Assert.Equal(a, b);
			Assert.Equal(a.GetHashCode(), b.GetHashCode());
			Assert.NotEqual(a, Spec(server: "DDC1"));
			Assert.NotEqual(a, Spec(mode: SecurityMode.None));
			Assert.NotEqual(a, Spec(token: "other"));
			Assert.False(a.Equals("ddc1"));
		}

		[Fact]
		public void ConnectionSpec_ComparesProfilesByFieldsNotReference()
		{
			var p1 = new Profile { Type = AuthenticationProfileType.Bearer, ProfileName = "p", StoreName = "s" };
			var p2 = new Profile { Type = AuthenticationProfileType.Bearer, ProfileName = "p", StoreName = "s" };
			// Profiles are compared by type, name, store and InMemoryOnly rather than by
			// reference. A missing profile differs from a present one in both directions.
			Assert.Equal(Spec(profile: p1), Spec(profile: p2));
			Assert.NotEqual(Spec(profile: p1), Spec());
			Assert.NotEqual(Spec(), Spec(profile: p1));
			p2.InMemoryOnly = true;
			Assert.NotEqual(Spec(profile: p1), Spec(profile: p2));
		}

		[Fact]
		public void ConnectionSpec_ToStringShortensTheBearerToken()
		{
			var text = Spec(token: "eyJhbGciOiJSUzI1NiJ9.payload.signature").ToString();
			// Only the token's first four and last four characters are shown ("eyJh...ture"). A
			// null token prints as **not-set**.
			Assert.Contains("BT:eyJh...ture", text);
			Assert.DoesNotContain("payload", text);
			Assert.Contains("BT:**not-set**", Spec(token: null).ToString());
		}
	}
}
