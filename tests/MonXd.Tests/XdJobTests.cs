// The SDK proxy snap-in's cmdlets run as a user runs them: PowerShell hosted in-process,
// Obrotro.Sdk.Proxy imported, profiles in a local profile store under a temporary folder, tokens from the
// cloud stand-in's trust endpoint.
using System;
using System.IO;
using System.Linq;
using CloudStandIn.Tests;
using SnapIn.Tests;
using Xunit;

namespace MonXd.Tests
{
    /// <summary>
    /// Builds one host for every test in the class, so credential profiles and session variables
    /// stay between tests. Both variables are set before the host is made, so they are already in
    /// place when the snap-in is loaded.
    /// </summary>
    public sealed class XdHostFixture : IDisposable
    {
        private readonly CloudStandInHost cloud = new CloudStandInHost();

        public XdHostFixture()
        {
            // The local profile store lives under LocalApplicationData, which XDG_DATA_HOME moves.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Directory.CreateTempSubdirectory("xdprofiles").FullName);
            Environment.SetEnvironmentVariable("XDTrustServiceUrl", cloud.BaseUri + "trust");
            Host = new SnapInHost("Obrotro.Sdk.Proxy.dll");
        }

        public SnapInHost Host { get; }

        public void Dispose()
        {
            Host.Dispose();
            cloud.Dispose();
        }
    }

    /// <summary>
    /// All tests share the one fixture, so each test uses profile names no other test uses (cred1,
    /// auth1, op1).
    /// </summary>
    public class XdJobTests : IClassFixture<XdHostFixture>
    {
        private readonly SnapInHost host;

        public XdJobTests(XdHostFixture fixture) => host = fixture.Host;

        /// <summary>
        /// Joins the exception messages of every error record with " | ", so an assertion can look
        /// for an error code in any of them; a script with no errors gives an empty string.
        /// </summary>
        private string Message(string script) => string.Join(" | ", host.Invoke(script).Errors.Select(e => e.Exception.Message));

        [Fact]
        public void Credentials_AreStoredListedAndCleared()
        {
            host.Run("Set-XDCredentials -ProfileType CloudApi -CustomerId acme -APIKey id1 -SecretKey s3cret -ProfileName cred1");
            Assert.Contains("cred1", host.Run("Get-XDCredentials | ForEach-Object ProfileName").Select(o => o.BaseObject));
            var stored = host.Run("Get-XDCredentials -ProfileName cred1").Single();
            Assert.Equal("acme", stored.Properties["CustomerId"].Value);
            // The stored SecretKey is not the plain secret, while the class's Decrypt on that
            // stored value gives "s3cret" back.
            Assert.NotEqual("s3cret", stored.Properties["SecretKey"].Value);
            Assert.Equal("s3cret", host.Run("[Obrotro.Sdk.Proxy.Cmdlets.Base.XDCredentials]::Decrypt((Get-XDCredentials -ProfileName cred1).SecretKey)").Single().BaseObject);

            host.Run("Clear-XDCredentials -ProfileName cred1");
            // Once the profile is cleared, both reading it and clearing it again report
            // ProfileNotFound.
            Assert.Contains("ProfileNotFound", Message("Get-XDCredentials -ProfileName cred1"));
            Assert.Contains("ProfileNotFound", Message("Clear-XDCredentials -ProfileName cred1"));
            // A CloudApi profile with no APIKey and no SecretKey is refused with
            // InvalidParameters.
            Assert.Contains("InvalidParameters", Message("Set-XDCredentials -ProfileType CloudApi -CustomerId acme -ProfileName nokeys"));
        }

        [Fact]
        public void Authentication_GetsTokenAndOnPremStopsEarly()
        {
            host.Run("Set-XDCredentials -ProfileType CloudApi -CustomerId acme -APIKey id1 -SecretKey s3cret -ProfileName auth1");
            // Authentication sets $XDAuthToken, $XDSDKAuth and $XDSDKProxy in the runspace, and
            // the next Run calls read them from there.
            host.Run("Get-XDAuthentication -ProfileName auth1");
            Assert.False(string.IsNullOrEmpty(host.Run("$XDAuthToken").Single()?.ToString()));
            Assert.Equal("CloudApi", host.Run("$XDSDKAuth").Single().ToString());
            // The proxy value starts with the profile's customer id and a dot.
            Assert.StartsWith("acme.", host.Run("$XDSDKProxy").Single().ToString());
            Assert.Contains("ProfileNotFound", Message("Get-XDAuthenticationEx -ProfileName nosuch"));

            // The OnPrem profile has no keys, and Get-XDAuthentication is called without
            // -ProfileName; afterwards $XDSDKAuth reads OnPrem.
            host.Run("Set-XDCredentials -ProfileType OnPrem -ProfileName op1; Get-XDAuthentication");
            Assert.Equal("OnPrem", host.Run("$XDSDKAuth").Single().ToString());
        }

        [Fact]
        public void AdminAdministrator_WritesNothingOffWindows()
        {
            // Invoke gives the output and the error records separately, so the test checks both
            // that nothing was written and that one NotSupported error was raised.
            var (output, errors) = host.Invoke("Get-XDAdminAdministrator");
            Assert.Empty(output);
            Assert.Contains("NotSupported", errors.Single().FullyQualifiedErrorId);
        }
    }
}
