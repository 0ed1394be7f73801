/*
 * Tests the service-runtime configuration helpers against DictionaryConfiguration, a resolver that
 * looks names up in a fixed static dictionary. Create fills a settings class property by property,
 * using names built from a template and converting text to each property type.
 * ServiceConfiguration is pointed at the resolver type and reset before it reads the service key
 * and the geo templates. The last test covers keeping secrets out of text and comparing public
 * properties.
 */
using System;
using System.Collections.Generic;
using Obrotro.CloudServices.Security;
using Obrotro.CloudServices.ServiceRuntime.Configuration;
using Obrotro.CloudServices.ServiceRuntime.Logging;
using Obrotro.CloudServices.ServiceRuntime.Strings;
using Xunit;

namespace CloudClients.Tests
{
    /// <summary>015: settings read through the resolver, by name templates; secrets kept out of text.</summary>
    public sealed class ServiceRuntimeTests
    {
        /// <summary>A resolver over a fixed dictionary, as a service's configuration file would be.</summary>
        public sealed class DictionaryConfiguration : IServiceConfiguration
        {
            /// <summary>
            /// The CacheSettings keys have the shape prefix, type name, property name, which is
            /// what the default Create call reads. One key sits under the Custom prefix, and the
            /// geo keys are read by ServiceConfiguration. Values are text in the forms the
            /// converters parse: integer, lowercase enum name, time span and JSON array.
            /// </summary>
            public static readonly Dictionary<string, string> Values = new Dictionary<string, string>
            {
                ["Obrotro.WorkspaceServices.CacheSettings.Endpoint"] = "http://127.0.0.1:6379",
                ["Obrotro.WorkspaceServices.CacheSettings.Retries"] = "4",
                ["Obrotro.WorkspaceServices.CacheSettings.Mode"] = "readonly",
                ["Obrotro.WorkspaceServices.CacheSettings.Delay"] = "00:00:05",
                ["Obrotro.WorkspaceServices.CacheSettings.Tags"] = "[\"a\",\"b\"]",
                ["Custom.CacheSettings.Retries"] = "9",
                ["Obrotro.Identity.Authorization.ServiceKey"] = "key-1",
                ["Obrotro.Geos.IsEnabled"] = "true",
                ["Obrotro.Geos.Local"] = "us",
                ["Obrotro.Geos.SupportedList"] = "us,eu,ap",
                ["Obrotro.Geos.eu.ServiceUriTemplate"] = "http://127.0.0.1/eu/{service}",
            };

            /// <summary>
            /// configurationSection is ignored, and any name not in the dictionary yields null,
            /// which Create treats as unset.
            /// </summary>
            public string GetSetting(string name, string configurationSection = null) => Values.TryGetValue(name, out var v) ? v : null;
            public long GetThrottleMaxRequests() => 0;
            public long GetServicesThrottleMaxRequests() => 0;
            public long GetServiceProfilesThrottleMaxRequests() => 0;
            public TimeSpan GetThrottleTimeSpan() => TimeSpan.Zero;
            public int GetThrottleCacheMemoryLimitMegabytes() => 0;
            public int GetThrottlePhysicalMemoryLimitPercentage() => 0;
            public TimeSpan GetThrottlePollingInterval() => TimeSpan.Zero;
            public string GetServiceName() => "Identity";
            public ILoggingConfiguration LoggingConfiguration => null;
        }

        /// <summary>
        /// The setting "readonly" becomes ReadOnly in the test below, so the enum conversion
        /// ignores case.
        /// </summary>
        public enum CacheMode { ReadWrite, ReadOnly }

        public sealed class CacheSettings
        {
            public string Endpoint { get; set; }
            public int Retries { get; set; }
            public CacheMode Mode { get; set; }
            public TimeSpan Delay { get; set; }
            public List<string> Tags { get; set; }
            /// <summary>
            /// Missing has no key in the dictionary, so it shows whether Create keeps the value
            /// from defaultValue.
            /// </summary>
            public string Missing { get; set; }
        }

        [Fact]
        public void Create_FillsEachPropertyFromItsTemplatedSettingName()
        {
            // Properties with no setting keep defaultValue's values: Missing stays "default" while
            // the other properties come from the dictionary.
            var settings = new DictionaryConfiguration().Create(defaultValue: new CacheSettings { Missing = "default" });
            Assert.Equal(("http://127.0.0.1:6379", 4, CacheMode.ReadOnly, TimeSpan.FromSeconds(5), "default"),
                (settings.Endpoint, settings.Retries, settings.Mode, settings.Delay, settings.Missing));
            Assert.Equal(new[] { "a", "b" }, settings.Tags);

            // Under the Custom template only Retries has a key, so it reads 9 and Endpoint stays
            // null. A template without $property$ throws ArgumentException.
            var custom = new DictionaryConfiguration().Create<CacheSettings>("Custom.$type$.$property$");
            Assert.Equal((9, null), (custom.Retries, custom.Endpoint));
            Assert.Throws<ArgumentException>(() => new DictionaryConfiguration().Create<CacheSettings>("Obrotro.$type$.Endpoint"));
            // The stored value "us" does not convert to int, so the typed overload returns the
            // supplied default, 7.
            Assert.Equal(7, new DictionaryConfiguration().GetSetting("Obrotro.Geos.Local", 7));
        }

        [Fact]
        public void ServiceConfiguration_ReadsServiceKeyAndPerGeoTemplates()
        {
            // The resolver type is set on the shared singleton, and ResetResolver follows so that
            // the next reads go through the new type.
            ServiceConfiguration.Instance.ServiceConfigurationResolverType = typeof(DictionaryConfiguration);
            ServiceConfiguration.Instance.ResetResolver();
            Assert.Equal("key-1", ServiceConfiguration.Instance.GetServiceKey());
            // SupportedList holds "us,eu,ap" but comes back as ap, eu, us, so the geos are
            // returned sorted.
            Assert.Equal(new[] { "ap", "eu", "us" }, ServiceConfiguration.GetSupportedGeos());

            // The local geo is left out; a geo without a template maps to null.
            var templates = ServiceConfiguration.GetGeoServiceUriTemplates();
            Assert.Equal(new Dictionary<string, string> { ["ap"] = null, ["eu"] = "http://127.0.0.1/eu/{service}" }, templates);
            // Assigning string, which does not implement IServiceConfiguration, throws
            // ArgumentException.
            Assert.Throws<ArgumentException>(() => ServiceConfiguration.Instance.ServiceConfigurationResolverType = typeof(string));
        }

        [Fact]
        public void SafeString_HidesSecretsByNameAndValue()
        {
            // Password and ServiceKey are dropped by property name, leaving only the User pair in
            // name: value form.
            Assert.Equal("User: ann", new { User = "ann", Password = "p", ServiceKey = "k" }.AsSafeString());
            // A plain string that holds an access_token= pair is replaced as a whole, not just at
            // the value.
            Assert.Equal("<scrubbed>", "access_token=abc".AsSafeString());
            Assert.False(Scrubber.IsSecret("DisplayName"));

            // Objects that differ only in a nullable number are different.
            Assert.False(ObjectExtensions.ComparePublicProperties(new { Count = (int?)1 }, new { Count = (int?)2 }, out var differs));
            // differs receives the name of the property whose values differ.
            Assert.Equal("Count", differs);
            Assert.Equal(new[] { "Count" }, ObjectExtensions.FindDifferences(new { Count = (int?)1 }, new { Count = (int?)2 }));
        }
    }
}
