/*
 * Declares registry key paths and value names for service registration and discovery, some default
 * numbers, and the read-only shape of registry settings. The constants carry no logic.
 * StaticServiceDiscoverySettings takes its fixed timeout from DefaultTimeoutInSecondsValue.
 */
using System;
using Obrotro.Fma.Sdk.Utilities;
using Obrotro.Fma.Sdk.Utilities.Logging;
using Obrotro.Xaxd.Authentication.Profiles;
using Obrotro.Xaxd.Hostname;
using Microsoft.Win32;

namespace Obrotro.Fma.Sdk.ServiceCommon.Settings
{
    public static class ServiceRegistryConstants
    {
        public const string ConfigKey = "SOFTWARE\\Obrotro\\Config";
        public const string ServiceRegistrationKey = "SOFTWARE\\Obrotro\\Config\\ServiceRegistry";
        public const string ServiceDiscoveryKey = "SOFTWARE\\Obrotro\\Config\\ServiceDiscovery";
        public const string ConnectionString = "ConnectionString";
        public const int DefaultTtlInMinutesValue = 5;
        public const string ServiceKeyValue = "PrivateKey";
        public const string ServiceNameValue = "ServiceName";
        public const string InstanceIdValue = "InstanceId";
        /// <summary>
        /// The constant name says customer, but the value name it holds is TenantId, so lookups
        /// through this constant read TenantId.
        /// </summary>
        public const string CustomerIdValue = "TenantId";
        /// <summary>
        /// Ten seconds; StaticServiceDiscoverySettings.TimeoutInSec returns this for every
        /// instance.
        /// </summary>
        public const int DefaultTimeoutInSecondsValue = 10;
        public const int DefaultMaxCacheAgeInMinValue = 15;
    }

    public interface IServiceRegistrySettings
    {
        bool Enabled { get; }
        Uri Uri { get; }
        int TtlInMinutes { get; }
        string Name { get; }
        int TimeoutInSec { get; }
        bool DelayRegistrationUntilReady { get; }
    }

}
