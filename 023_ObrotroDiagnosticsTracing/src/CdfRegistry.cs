using System;
using System.Diagnostics.CodeAnalysis;
using Microsoft.Win32;


// ReSharper disable once CheckNamespace
namespace Obrotro.Diagnostics.Tracing
{
    /// <summary>
    /// CdfRegistry public API.
    /// </summary>
    public static class CdfRegistry
    {
        /// <summary>
        /// Module keys live under HKLM at CdfRegBase\Tracing\Modules\&lt;module&gt;, and each key
        /// holds values named by the constants below.
        /// </summary>
        internal const string CdfRegBase = @"SYSTEM\CurrentControlSet\Control\Obrotro";


        internal const string CdfRegTracing = CdfRegBase + @"\Tracing";


        internal const string CdfRegTracingModules = CdfRegTracing + @"\Modules";


        internal const string CdfNetUseDbgPrint = "CDF.NetUseDbgPrint";


        internal const string CdfReferenceCount = "ReferenceCount";


        internal const string CdfIsDotNetAssembly = "IsDotNetAssembly";


        internal const string CdfEnabled = "Enabled";


        internal const string CdfGuid = "GUID";


        internal const string CdfFlags = "Flags";


        internal const string CdfLevel = "Level";


        /// <summary>
        /// Tries to get module GUID from registry module.
        /// </summary>
        /// <param name="moduleName">Name of the module.</param>
        /// <returns>The module GUID as a string, or <c>null</c> if it could not be read.</returns>
        public static String TryGetModuleGuidFromRegistry(String moduleName)
        {
            // Early out if we are not on windows platform
            if (!Os.IsWindows)
            {
                return null;
            }

            // The module can be null.
            if (moduleName == null)
            {
                return null;
            }

            // Try to read module guid from registry.
            try
            {
                // Example: module "Foo" opens
                // SYSTEM\CurrentControlSet\Control\Obrotro\Tracing\Modules\Foo. A name containing
                // backslashes addresses a nested key.
                String moduleKeyName = CdfRegTracingModules + @"\" + moduleName;

                using (RegistryKey moduleKey = Registry.LocalMachine.OpenSubKey(moduleKeyName))
                {
                    if (moduleKey == null)
                    {
                        return null;
                    }

                    // Because of the "as" cast, null is returned when the GUID value is missing or
                    // is not stored as a string (for example, a DWORD).
                    return moduleKey.GetValue(CdfGuid, null) as String;
                }
            }
            catch (ArgumentException)
            {
                // The registry key were incorrect.
            }
            catch (System.Security.SecurityException)
            {
                // No rights to read the module part of registry.
            }
            // Only ArgumentException and SecurityException are swallowed; other exceptions from
            // the registry calls reach the caller.
            return null;
        }
    }
}
