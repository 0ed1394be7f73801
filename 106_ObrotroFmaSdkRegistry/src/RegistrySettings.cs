/*
 * Reads and writes named settings through an IRegistryAccess that is chosen when the object is
 * built. In cloud mode it is a plugin loaded from FMARegistry*.dll files and selected by the
 * RegistryAccessProvider app setting; otherwise it is a RegistryAccess on HKEY_LOCAL_MACHINE.
 * Either one is initialized with the key path, the policy path and the writable flag. Every typed
 * getter goes through GetValue, which reads with caching enabled and returns the caller's default
 * on any exception. Every setter goes through SetValue, which traces a failure and rethrows it.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using Obrotro.Fma.Sdk.Utilities;
using Obrotro.Fma.Sdk.Utilities.Plugin;
using StaticLogHelper = Obrotro.Fma.Sdk.Utilities.Logging.StaticLogHelper<Obrotro.Fma.Sdk.Utilities.StaticFmaLogBuilder>;

namespace Obrotro.Fma.Sdk.Registry
{
    public class RegistrySettings : IRegistrySettings
    {
        /// <summary>
        /// Registry object being wrapped
        /// </summary>
        protected IRegistryAccess Registry { get; }

        /// <summary>
        /// Protected constructor, default hive is HKEY_LOCAL_MACHINE
        /// </summary>
        /// <param name="registryRoot">Path to the registry key</param>
        /// <param name="policyRegistryRoot">Path to the policy overrides registry key</param>
        /// <param name="writable">Open registry as writable</param>
        protected RegistrySettings(string registryRoot, string policyRegistryRoot, bool writable)
        {
            if (FmaEnv.IsCloud)
            {
                // If a plugin is available the use that..
                List<GenericPlugin<IRegistryAccess>> availablePlugins = Plugin.Load<IRegistryAccess, PluginAttribute>(
                    key: "RegistryAccessPluginsLocation",
                    filePattern: "FMARegistry*.dll",
                    configuredProviderNames: null,
                    exportedValues: out _);

                GenericPlugin<IRegistryAccess> storage = Plugin.LocateDefault<GenericPlugin<IRegistryAccess>>(
                    providerName: System.Configuration.ConfigurationManager.AppSettings["RegistryAccessProvider"],
                    available: availablePlugins);

                // Registry is assigned and initialized only when LocateDefault returns a plugin;
                // otherwise it is left null.
                if (storage != null)
                {
                    this.Registry = storage.Value;

                    this.Registry.Initialize(registryRoot, policyRegistryRoot, writable);
                }
            }
            else
            {
                // Outside the cloud the hive is always LocalMachine, whatever paths are passed.
                this.Registry = new RegistryAccess(RegistryHive.LocalMachine);
                this.Registry.Initialize(registryRoot, policyRegistryRoot, writable);
            }
        }

        /// <summary>
        /// Protected constructor, default hive is HKEY_LOCAL_MACHINE
        /// </summary>
        /// <param name="registryRoot">Path to the registry key</param>
        /// <param name="writable">Open registry as writable</param>
        protected RegistrySettings(string registryRoot, bool writable)
            : this(registryRoot, null, writable)
        {
        }

        /// <summary>
        /// Constructor to allow importing of an existing IRegistry object
        /// </summary>
        /// <param name="importedRegistry"></param>
        protected RegistrySettings(IRegistryAccess importedRegistry)
        {
            // The imported object is used as given; unlike the other constructors, this one does
            // not call Initialize.
            this.Registry = importedRegistry;
        }

        public int GetInt(string name, int defaultValue, int? minValue, int? maxValue)
        {
            // A failed read returns defaultValue, and that value is clamped as well. With minValue
            // 0 and maxValue 100, a stored 150 returns 100 and a stored -5 returns 0.
            var result = this.GetValue<int>("GetInt", name, defaultValue);

            if (minValue.HasValue && result < minValue)
            {
                result = minValue.Value;
            }

            // maxValue is applied after minValue, so when min exceeds max the result is max: with
            // min 10 and max 5, a stored 3 becomes 10 and then 5.
            if (maxValue.HasValue && result > maxValue)
            {
                result = maxValue.Value;
            }

            return result;
        }

        public long GetLong(string name, long defaultValue, long? minValue, long? maxValue)
        {
            // Same clamping as GetInt, on 64-bit values.
            var result = this.GetValue<long>("GetLong", name, defaultValue);

            if (minValue.HasValue && result < minValue)
            {
                result = minValue.Value;
            }
            if (maxValue.HasValue && result > maxValue)
            {
                result = maxValue.Value;
            }

            return result;
        }

        public bool GetBool(string name, bool defaultValue)
        {
            // The default is passed as 1 or 0 so the value is read as an int. Any non-zero stored
            // value, such as 2, reads as true.
            var val = Convert.ToInt32(defaultValue);
            return this.GetValue<int>("GetBool", name, val) != 0;
        }

        public string GetString(string name, string defaultValue)
        {
            return this.GetValue<string>("GetString", name, defaultValue);
        }

        public byte[] GetBinary(string name, byte[] defaultValue)
        {
            return this.GetValue<byte[]>("GetBinary", name, defaultValue);
        }

        private T GetValue<T>(string caller, string name, T defaultValue)
        {
            T result;

            try
            {
                // The cast throws InvalidCastException when the stored object is not a T, for
                // example a string read through GetInt. The catch then returns defaultValue.
                result = (T)this.Registry.ReadValue(
                    name,
                    RegistryAccessCacheSetting.EnableCache,
                    defaultValue);
            }
            catch (Exception e)
            {
                // Read failures are traced and swallowed, so the getters never throw registry
                // errors to their callers.
                StaticLogHelper.TraceMsg("RegistrySettings.{0}({1}) failed: {2}", caller, name, e);
                result = defaultValue;
            }

            return result;
        }

        public void SetInt(string name, object value)
        {
            this.SetValue("SetInt", name, value, RegistryValueKind.DWord);
        }

        public void SetLong(string name, object value)
        {
            this.SetValue("SetLong", name, value, RegistryValueKind.QWord);
        }

        public void SetBool(string name, object value)
        {
            // value is unboxed to bool here, before SetValue's try block, so a non-bool argument
            // throws InvalidCastException without being traced.
            var val = (bool)value ? 1 : 0;
            this.SetValue("SetBool", name, val, RegistryValueKind.DWord);
        }

        public void SetString(string name, object value)
        {
            this.SetValue("SetString", name, value, RegistryValueKind.String);
        }

        public void SetBinary(string name, byte[] value)
        {
            this.SetValue("SetBinary", name, value, RegistryValueKind.Binary);
        }

        private void SetValue(string caller, string name, object value, RegistryValueKind kind)
        {
            try
            {
                this.Registry.WriteValue(name, value, kind);
            }
            catch (Exception e)
            {
                StaticLogHelper.TraceMsg("RegistrySettings.{0}({1},{2}) failed: {3}", caller, name, value, e);
                // Unlike reads, write failures are rethrown after tracing, so callers learn that
                // the setting was not stored.
                throw;
            }
        }

        public IEnumerable<string> Keys
        {
            get
            {
                // There is no catch or tracing here, so exceptions from GetKeys reach the caller
                // directly.
                return Registry.GetKeys();
            }
        }

        public void CreateKey(string name)
        {
            try
            {
                Registry.CreateKey(name);
            }
            catch (Exception ex)
            {
                StaticLogHelper.TraceMsg("RegistrySettings.CreateKey({0}) failed: {1}", name, ex);
                throw;
            }
        }
    }
}
