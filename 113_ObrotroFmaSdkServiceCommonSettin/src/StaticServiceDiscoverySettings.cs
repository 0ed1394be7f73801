/*
 * Describes a discovery source named "static" with an on/off flag and an optional endpoints file
 * name. It is built either directly or by Parse from a comma-separated string. The timeout is
 * fixed at ServiceRegistryConstants.DefaultTimeoutInSecondsValue. When no file name is given,
 * ToString reports the source as embedded.
 */
using System;
using System.Collections.Generic;
using Obrotro.Fma.Sdk.Utilities;
using Obrotro.Fma.Sdk.Utilities.Logging;

namespace Obrotro.Fma.Sdk.ServiceCommon.Settings
{
    public sealed class StaticServiceDiscoverySettings : IServiceDiscoverySettings
    {
        /// <summary>
        /// Leaves FmaServicesEndpoints null.
        /// </summary>
        public StaticServiceDiscoverySettings(bool enabled)
        {
            Enabled = enabled;
        }

        public StaticServiceDiscoverySettings(string fileName, bool enabled)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                throw new ArgumentNullException(nameof(fileName),
                    "The file name with static endpoint need to be specified");
            }

            Enabled = enabled;
            FmaServicesEndpoints = fileName;
        }

        public bool Enabled { get; }

        public string Name => "static";

        public string FmaServicesEndpoints { get; }

        /// <summary>
        /// The same for every instance: 10 seconds.
        /// </summary>
        public int TimeoutInSec => ServiceRegistryConstants.DefaultTimeoutInSecondsValue;


        // format is enabled=<true|false>
        public static IEnumerable<IServiceDiscoverySettings> Parse(string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                throw new ArgumentNullException(nameof(str));
            }

            StaticLogHelper<StaticFmaLogBuilder>.TraceEntryExit(
                "StaticServiceRegistrySettings.Parse: {0}", str);

            const bool defaultEnabledValue = false;
            var enabled = defaultEnabledValue;
            string fmaServicesEndpoints = string.Empty;
            const string strLineSplitter = ",";
            foreach (var variable in str.Split(new[] {strLineSplitter}, StringSplitOptions.RemoveEmptyEntries))
            {
                const string varValueSplitter = "=";
                var fields = variable.Split(new[] {varValueSplitter}, StringSplitOptions.RemoveEmptyEntries);
                if (fields.Length != 2)
                {
                    continue;
                }

                // Besides Enabled, the key FmaServicesEndpoints is also read. Example:
                // "Enabled=true,FmaServicesEndpoints=eps.json" gives an enabled source using
                // eps.json. An endpoints value containing ',' or '=' is split apart and lost.
                if (fields[0].Equals("Enabled", StringComparison.OrdinalIgnoreCase))
                {
                    // bool.Parse accepts only true or false, ignoring case and surrounding
                    // whitespace. Any other value throws FormatException, unlike malformed pairs,
                    // which are skipped.
                    enabled = bool.Parse(fields[1]);
                }
                else if (fields[0].Equals("FmaServicesEndpoints", StringComparison.OrdinalIgnoreCase))
                {
                    fmaServicesEndpoints = fields[1];
                }
            }

            // An empty file name must go to the one-argument constructor, because the other
            // constructor throws on empty input.
            var settings = string.IsNullOrEmpty(fmaServicesEndpoints)
                ? new StaticServiceDiscoverySettings(enabled)
                : new StaticServiceDiscoverySettings(fmaServicesEndpoints, enabled);

            // Always a single-element sequence.
            return new[] {settings};
        }

        public override string ToString()
        {
            var endpointSource = string.IsNullOrEmpty(FmaServicesEndpoints) ? "embedded" : FmaServicesEndpoints;
            return $"StaticServiceRegistrySettings(Enabled: {Enabled}, FmaServicesEndpoints: {endpointSource})";
        }
    }
}
