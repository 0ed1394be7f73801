/*
 * Works out at runtime whether the process runs in a cloud or on-premises deployment, on a Cloud
 * Connector, or with the cloud PowerShell modules installed, and caches each answer in a nullable
 * static field on first read. Each check reads an app config setting first, then an environment
 * variable of the same name, and only then probes the machine through loaded assembly attributes,
 * Windows services or a registry value. IsCloud is also true whenever IsCvadCloudSdk is true, and
 * IsOnPrem is its negation. The connector and SDK flags have setters that replace the cached
 * value.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Runtime.InteropServices;
using Obrotro.Xaxd.Utils.Strings;
using Microsoft.Win32;

namespace Obrotro.Fma.Sdk.Utilities;

public static class FmaEnv
{
    public static bool IsOnPrem => !IsCloud;

    /// <summary>
    /// Null means not yet computed; after the first read the stored value is returned without
    /// running detection again.
    /// </summary>
    private static bool? _isCloud;
    public static bool IsCloud
    {
        get
        {
            if (!_isCloud.HasValue)
            {
                // The || short-circuits, so the SDK check runs only when the cloud check returns
                // false.
                _isCloud = DetermineIfIsCloudEnv() || IsCvadCloudSdk;
                return _isCloud.Value;
            }
            return _isCloud.Value;
        }
    }

    private static bool? _isRunningOnCloudConnector;
    public static bool IsRunningOnCloudConnector
    {
        get
        {
            if (!_isRunningOnCloudConnector.HasValue)
            {
                _isRunningOnCloudConnector = DetermineIfIsCloudConnector();
                return _isRunningOnCloudConnector.Value;
            }
            return _isRunningOnCloudConnector.Value;
        }
        // Assigning before the first read means detection never runs for this flag.
        set => _isRunningOnCloudConnector = value;
    }

    private static bool? _isCvadCloudSdk;
    public static bool IsCvadCloudSdk
    {
        get
        {
            if (!_isCvadCloudSdk.HasValue)
            {
                _isCvadCloudSdk = DetermineIfIsCvadCloudSdk();
                return _isCvadCloudSdk.Value;
            }
            return _isCvadCloudSdk.Value;
        }
        set => _isCvadCloudSdk = value;
    }

    private static bool IsPrimaryBrokerPresent(IEnumerable<System.ServiceProcess.ServiceController> services)
    {
        // Checking for the existence of a service is the only way to determine if the agent is actually managed by
        // a CVAD or a Cloud Connector instance.
        return services.Any(s => s.ServiceName == "ObrotroBrokerService");
    }

    private static bool IsCloudADProviderPresent(IEnumerable<System.ServiceProcess.ServiceController> services)
    {
        // Checking for the existence of a service is the only way to determine if the agent is actually managed by
        // a CVAD or a Cloud Connector instance.
        return services.Any(s => s.ServiceName == "ObrotroWorkspaceCloudADProvider");
    }

    private static bool DetermineIfIsCloudConnector()
    {
        string? result = ConfigurationManager.AppSettings["IsCloudConnector"];
        // The environment variable is read only when the config key is absent; an empty config
        // value skips it and goes straight to the service probe.
        if(result == null) result = Environment.GetEnvironmentVariable("IsCloudConnector");
        if(!string.IsNullOrEmpty(result))
        {
            return result.ToBool();
        }

        if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
        {
            try {
                var services = System.ServiceProcess.ServiceController.GetServices();
                // A Cloud Connector has the cloud AD provider service but not the broker service,
                // so a machine with both services gives false. Any exception while listing
                // services falls through to false.
                return !IsPrimaryBrokerPresent(services) && IsCloudADProviderPresent(services);
            }
            catch {}
        }

        return false;
    }

    private static bool DetermineIfIsCvadCloudSdk()
    {
        string? result = ConfigurationManager.AppSettings["IsCvadCloudSdk"];
        if(result == null) result = Environment.GetEnvironmentVariable("IsCvadCloudSdk");
        if (!string.IsNullOrEmpty(result))
        {
            return result.ToBool();
        }

        if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
        {
            var key =
                Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Obrotro\CloudPowerShellModules");
            if (key != null)
            {
                using (key)
                {
                    // The key existing is not enough; InstallLocation must hold a non-empty
                    // string.
                    return !string.IsNullOrEmpty((string?) key.GetValue("InstallLocation"));
                }
            }
        }

        return false;
    }

    private static bool DetermineIfIsCloudEnv()
    {
        try {
            string? result = ConfigurationManager.AppSettings["IsCloud"];
            if(result == null) result = Environment.GetEnvironmentVariable("IsCloud");
            return !string.IsNullOrEmpty(result) ? result.ToBool() : IsAnyLoadedAssemblyCloudBuild();
        }
        catch
        {
            // An exception from reading config or parsing the value yields false instead of
            // propagating.
            return false;
        }
    }

    private static bool IsAnyLoadedAssemblyCloudBuild()
    {
        foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
        {
            // The attribute is matched by its full type name, so this code needs no reference to
            // the attribute's type.
            if (assembly.CustomAttributes.Any(x =>
                    x.AttributeType.FullName == "Obrotro.Xaxd.Build.ObviNexAssemblyAttribute"))
            {
                return true;
            }
        }

        return false;
    }
}
