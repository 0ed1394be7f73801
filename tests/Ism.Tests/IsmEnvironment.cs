/*
 * Puts the process environment into the state the inter-service manager tests need, and writes
 * static endpoint files. Set writes the cloud flags, the discovery settings and the trust settings
 * to environment variables. It then clears FmaEnv's cached fields by reflection and resets
 * IsmSettings.Instance, so that later reads see the new values. WriteEndpointsFile writes a temp
 * configuration of hosts and endpoints, and either part can be replaced through its parameters.
 */
using System;
using System.IO;
using System.Reflection;
using Obrotro.Fma.Sdk.InterServiceManager;
using Obrotro.Fma.Sdk.Utilities;
using Xunit;

// FmaEnv and IsmSettings cache process-wide answers from environment variables: run tests one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Ism.Tests
{
    /// <summary>Sets the environment the way start.sh does (on-premises) or as a cloud service would.</summary>
    internal static class IsmEnvironment
    {
        /// <summary>
        /// Used as the service account SID of localhost in the endpoints file, and passed to the
        /// manager by the tests.
        /// </summary>
        public const string Sid = "S-1-5-21-1004336348-1177238915-682003330-1001";

        public static void Set(bool cloud, string discoverySettings = null)
        {
            Environment.SetEnvironmentVariable("IsCloud", cloud ? "true" : "false");
            Environment.SetEnvironmentVariable("IsCvadCloudSdk", "false");
            Environment.SetEnvironmentVariable("IsCloudConnector", "false");
            // A null value removes the variable.
            Environment.SetEnvironmentVariable("SERVICE_DISCOVERY_SETTINGS", discoverySettings);
            Environment.SetEnvironmentVariable("OBVINEX_TRUST_SETTINGS", "svckey=c2VjcmV0,svcname=ismtest,instance=i-1,customer=acme");
            Environment.SetEnvironmentVariable("ISM_SETTINGS", null);
            // Setting these private static fields to null makes FmaEnv read the variables again.
            // The names must match FmaEnv's fields exactly: GetField returns null for an unknown
            // name, and SetValue then throws.
            foreach (var field in new[] { "_isCloud", "_isRunningOnCloudConnector", "_isCvadCloudSdk" })
            {
                typeof(FmaEnv).GetField(field, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            }
            IsmSettings.Instance = null;
        }

        /// <summary>A static endpoints file: two hosts, their endpoints, and some the rules drop.</summary>
        public static string WriteEndpointsFile(string endpoints = null, string hosts = null)
        {
            var path = Path.Combine(Path.GetTempPath(), $"ism-endpoints-{Guid.NewGuid():N}.config");
            // Besides endpoints that can be mapped, the default content includes an unmapped
            // contract, a host that is not in the hosts list, and an endpoint with no
            // bindingConfiguration.
            File.WriteAllText(path, $@"<configuration>
  <hosts>{hosts ?? $@"
    <host name=""localhost"" serviceAccountSid=""{Sid}"" />
    <host name=""ddc1.corp.local"" serviceAccountSid=""S-1-5-21-1-2-3-1002"" />"}
  </hosts>
  <system.serviceModel><services><service name=""FmaServices"">{endpoints ?? @"
    <endpoint address=""http://localhost/Obrotro/Configuration/v2"" binding=""wsHttpBinding"" bindingConfiguration=""HttpBinding"" name=""a"" contract=""Obrotro.Fma.Sdk.InterServiceManager.Types.IConfigurationServiceApi"" />
    <endpoint address=""http://ddc1.corp.local/Obrotro/ConfigurationLoggingService/v1/"" binding=""wsHttpBinding"" bindingConfiguration=""HttpBinding"" name=""b"" contract=""Obrotro.ConfigurationLogging.Logic.IConfigurationLoggingApi"" />
    <endpoint address=""http://ddc1.corp.local/Obrotro/ConfigurationService"" binding=""basicHttpBinding"" bindingConfiguration=""HttpBinding"" name=""c"" contract=""Obrotro.Configuration.Logic.IConfigurationService"" />
    <endpoint address=""http://ddc1.corp.local/Obrotro/Host"" binding=""wsHttpBinding"" bindingConfiguration=""HttpBinding"" name=""d"" contract=""Obrotro.Host.Logic.IHostApi"" />
    <endpoint address=""http://ddc1.corp.local/Obrotro/Other/v1"" binding=""wsHttpBinding"" bindingConfiguration=""HttpBinding"" name=""e"" contract=""Some.Unmapped.IContract"" />
    <endpoint address=""http://unknown.corp.local/Obrotro/Host/v1"" binding=""wsHttpBinding"" bindingConfiguration=""HttpBinding"" name=""f"" contract=""Obrotro.Host.Logic.IHostApi"" />
    <endpoint address=""http://ddc1.corp.local/Obrotro/Host/v3"" binding=""wsHttpBinding"" name=""g"" contract=""Obrotro.Host.Logic.IHostApi"" />"}
  </service></services></system.serviceModel>
</configuration>");
            return path;
        }
    }
}
