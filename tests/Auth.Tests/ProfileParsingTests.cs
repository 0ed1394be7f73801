/*
 * These tests check how authentication profiles are built from three sources: a comma-separated
 * trust-settings string, the OBVINEX_TRUST_SETTINGS environment variable, and a configuration
 * section whose Authentication:Type chooses the profile class. Config wraps a dictionary in an
 * in-memory configuration root, so each case sets only the keys it needs. One case also shows that
 * a profile built from configuration raises ServiceKeyChanged after a reload that changes its key.
 */
using System;
using System.Collections.Generic;
using Microsoft.Extensions.Configuration;
using Obrotro.Xaxd.Authentication.Interfaces;
using Obrotro.Xaxd.Authentication.Profiles;
using Xunit;

namespace Auth.Tests
{
    public class ProfileParsingTests
    {
        private static IConfigurationRoot Config(Dictionary<string, string> values)
        {
            return new ConfigurationBuilder().AddInMemoryCollection(values).Build();
        }

        [Fact]
        public void TrustSettingsStringGivesServiceKeyProfile()
        {
            // The value starts with the -CCTrust prefix and continues as key=value pairs. The
            // service key keeps its "+" and trailing "==". The asserted RouteTemplate stops at
            // "[service]" even though the input template goes on to "[customer]".
            const string settings = "-CCTrust,svckey=abc+def==,svcname=Broker,instance=inst1,customer=cust1,routing_template=https://127.0.0.1/[service]/[customer]";
            var profile = settings.GetAuthenticationProfile<ObviNexAuthenticationProfile>();

            Assert.Equal("abc+def==", profile.ServiceKey);
            Assert.Equal("Broker", profile.ServiceName);
            Assert.Equal("inst1", profile.InstanceId);
            Assert.Equal("cust1", profile.CustomerId);
            Assert.Equal("https://127.0.0.1/[service]", profile.RouteTemplate);
            Assert.Equal(ObviNexProfileType.CloudServiceKey, profile.ProfileType);
            Assert.True(profile.InMemoryOnly);

            // Other prefixes give no profile; -AzureAd gives the Azure AD profile.
            Assert.Null("svckey=abc".GetAuthenticationProfile());
            var azure = Assert.IsType<AzureAdAuthenticationProfile>("-AzureAd,client_id=c1,client_secret=s3cr=t=,directory_id=d1".GetAuthenticationProfile());
            Assert.Equal("s3crt=", azure.ClientSecret);
        }

        [Fact]
        public void TrustSettingsEnvironmentVariableIsRead()
        {
            // Unlike the string form above, this value has no -CCTrust prefix. Environment
            // variables are process-wide, so the finally block clears the variable for the other
            // tests.
            Environment.SetEnvironmentVariable("OBVINEX_TRUST_SETTINGS", "svckey=k1,svcname=Config,customer=c9");
            try
            {
                var profile = ProfileExtensionMethods.GetObviNexProfile();
                Assert.Equal("k1", profile.ServiceKey);
                Assert.Equal("Config", profile.ServiceName);
                Assert.Equal("c9", profile.CustomerId);
            }
            finally
            {
                Environment.SetEnvironmentVariable("OBVINEX_TRUST_SETTINGS", null);
            }
        }

        [Fact]
        public void ConfigurationTypeSelectsProfile()
        {
            // Type "cwc" takes the service key from the Cwc subsection and the other fields from
            // the ObviNex subsection. The keys are read relative to the "Broker" section passed in
            // below.
            var cwc = Config(new Dictionary<string, string>
            {
                ["Broker:Authentication:Type"] = "cwc",
                ["Broker:Authentication:Cwc:ServiceKey"] = "key1",
                ["Broker:Authentication:ObviNex:ServiceName"] = "Broker",
                ["Broker:Authentication:ObviNex:TenantId"] = "t1",
                ["Broker:Authentication:ObviNex:CustomerId"] = "c1",
            });
            var profile = cwc.GetSection("Broker").GetAuthenticationProfile<ObviNexAuthenticationProfile>();
            Assert.Equal("key1", profile.ServiceKey);
            Assert.Equal("Broker", profile.ServiceName);
            // CustomerId is asserted to come from TenantId ("t1"), not from the CustomerId key
            // ("c1").
            Assert.Equal("t1", profile.CustomerId);
            Assert.Equal(ObviNexProfileType.CloudServiceKey, profile.ProfileType);

            // A reload that changes the key raises ServiceKeyChanged with the new key set.
            string seen = null;
            profile.ServiceKeyChanged += (s, e) => seen = ((ObviNexAuthenticationProfile)s).ServiceKey;
            // The indexer writes into the in-memory provider, and Reload then fires the
            // configuration's change token. The handler records the ServiceKey the profile holds
            // when it raises the event.
            cwc["Broker:Authentication:Cwc:ServiceKey"] = "key2";
            cwc.Reload();
            Assert.Equal("key2", seen);

            var azure = Config(new Dictionary<string, string>
            {
                ["Authentication:Type"] = "AzureAD",
                ["Authentication:AzureAd:ClientId"] = "client",
                ["Authentication:AzureAd:ClientSecret"] = "shh",
                ["Authentication:AzureAd:CallbackUri"] = "https://127.0.0.1/cb",
            }).GetAuthenticationProfile();
            var azureProfile = Assert.IsType<AzureAdAuthenticationProfile>(azure);
            Assert.Equal("shh", azureProfile.ClientSecret);
            Assert.Equal(new Uri("https://127.0.0.1/cb"), azureProfile.CallbackUri);

            Assert.IsType<StaticTokenAuthenticationProfile>(Config(new Dictionary<string, string> { ["Authentication:Type"] = "StaticToken" }).GetAuthenticationProfile());
            Assert.IsType<WindowsUserAuthenticationProfile>(Config(new Dictionary<string, string> { ["Authentication:Type"] = "Windows" }).GetAuthenticationProfile());
            // A type name that no profile class handles gives null rather than an exception.
            Assert.Null(Config(new Dictionary<string, string> { ["Authentication:Type"] = "Kerberos" }).GetAuthenticationProfile());
        }
    }
}
