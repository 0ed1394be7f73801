/*
 * Resolves a machine SID to a Machine record by asking a remote trust service for the instance
 * name behind it. The constructor fixes the service endpoint once, taking it from settings or, if
 * that is empty, from a string value under HKLM SOFTWARE\Obrotro\Config. GetMachine starts the
 * async lookup and blocks on it with the timeout from settings. The lookup turns the SID into a
 * GUID, sends a GET request over HTTPS and deserialises the JSON reply. HTTP and parsing failures
 * are logged and give a null Machine, and all log lines carry the customer id prefix.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Microsoft.Win32;

using Obrotro.Fma.Sdk.Identity.Interface;
using Obrotro.Fma.Sdk.Utilities;
using Obrotro.Fma.Sdk.Utilities.Logging;
using Obrotro.Fma.Sdk.Utilities.Sids;
using Obrotro.Trust.DataModel;
using Newtonsoft.Json;

namespace Obrotro.Fma.Sdk.Identity.Cws
{
    internal class TrustHelper : IDisposable
    {
        private bool _disposed;
        private readonly Settings _settings;
        /// <summary>
        /// Base endpoint for the trust service. It can stay null when neither settings nor the
        /// registry supply it, and then every lookup fails its endpoint check.
        /// </summary>
        private readonly string _ddcUri;

        private const string ConfigLocation = "SOFTWARE\\Obrotro\\Config";
        private const string DDCUriKey = "PublicHttpAddress";

        internal TrustHelper(Settings settings)
        {
            _settings = settings;
            _ddcUri = settings.DDCUri;

            if (string.IsNullOrEmpty(_ddcUri))
            {
                _ddcUri = ReadDDCUriFromConfig();
            }
            mtTraceMsg("TrustHelper init DDC URI: " + _ddcUri);
        }

        /// <summary>
        /// Returns null when the lookup yields nothing. For an instance name "vm01" the result has
        /// SamName "vm01$", DnsName "vm01" and one SPN, "HOST/vm01".
        /// </summary>
        internal Machine GetMachine(string sid)
        {
            Machine machine = null;

            var task = GetServiceInstanceNameAsync(sid);

            var response = WaitForTask(task);
            if (response != null)
                machine = new Machine
                {
                    SamName = response.InstanceName + "$",
                    DnsName = response.InstanceName,
                    Sid = sid,
                    ServicePrincipalNames = new List<string>
                    {
                        "HOST/" + response.InstanceName
                    },
                    IpAddressResolveMethod = MachineIpAddressResolveMethod.HostName,
                };
            return machine;
        }

        private T WaitForTask<T>(Task<T> t)
        {
            // Blocks the calling thread until the task completes, bounded by
            // CwcApiTimeoutInMilliSeconds from settings.
            return AsyncHelper.RunSync(() => t, _settings.CwcApiTimeoutInMilliSeconds);
        }

        private async Task<InstanceDetails> GetServiceInstanceNameAsync(string sid)
        {
            // The checks run before any network call. Each failure throws ArgumentException, so
            // the returned task faults instead of yielding null.
            if (string.IsNullOrEmpty(sid))
            {
                const string message = "TrustHelper.GetServiceInstanceNameAsync: sid is null or empty";
                StaticLogHelper<StaticFmaLogBuilder>.TraceErr(message);
                throw new ArgumentException(message);
            }

            if (string.IsNullOrEmpty(_ddcUri))
            {
                const string message = "TrustHelper.GetServiceInstanceNameAsync: Failed to get ddc endpoint uri";
                StaticLogHelper<StaticFmaLogBuilder>.TraceErr(message);
                throw new ArgumentException(message);
            }

            if (string.IsNullOrEmpty(_settings.CustomerId))
            {
                const string message = "TrustHelper.GetServiceInstanceNameAsync: CustomerId is not provided";
                StaticLogHelper<StaticFmaLogBuilder>.TraceErr(message);
                throw new ArgumentException(message);
            }

            // The GUID form of the SID becomes the last segment of the request path.
            var guid = ComputerAccountVirtualSid.ToGuid(sid);
            mtTraceMsg($"TrustHelper.GetServiceInstanceNameAsync CustomerId: {_settings.CustomerId}");
            // The scheme is forced to https whatever the configured URI uses. The host is kept,
            // but the path below replaces any path already in the configured URI.
            var uriBuilder = new UriBuilder(new Uri(_ddcUri)) { Scheme = "https" };
            uriBuilder.Path = $"/Obrotro/Trust/{_settings.CustomerId}/publicKeys/InstanceName/{guid}";

            var uri = uriBuilder.Uri;
            using (var httpClient = new HttpClient())
            {

                try
                {
                    using (var request = new HttpRequestMessage(HttpMethod.Get, uri))
                    {
                        var response = await httpClient.SendAsync(request).ConfigureAwait(false);
                        mtTraceMsg($"TrustHelper.GetServiceInstanceNameAsync Response code from trust {response.StatusCode}");
                        // A non-success status throws here. The catch below logs it and the method
                        // returns null.
                        response.EnsureSuccessStatusCode();
                        string jsonString = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                        var instanceDetails = JsonConvert.DeserializeObject<InstanceDetails>(jsonString);
                        mtTraceMsg($"TrustHelper.GetServiceInstanceNameAsync InstanceName {instanceDetails.InstanceName} InstanceId {instanceDetails.InstanceId}");
                        return instanceDetails;
                    }
                }
                catch (Exception ex)
                {
                    // Failures from sending, the status check or deserialisation all end here, are
                    // logged and are not rethrown.
                    mtTraceErr($"TrustHelper.GetServiceInstanceNameAsync Response code from trust {ex}");
                }

                return null;
            }
        }

        /// <summary>
        /// Returns null when the key cannot be opened or the value is absent. The caller treats
        /// both cases as having no endpoint.
        /// </summary>
        private static string ReadDDCUriFromConfig()
        {
            string uri = null;

            using (RegistryKey configKey = Registry.LocalMachine.OpenSubKey(ConfigLocation))
            {
                if (configKey == null)
                {
                    StaticLogHelper<StaticFmaLogBuilder>.TraceErr("TrustHelper.configKey: Failed to load service key parameters because registry location " + ConfigLocation + " could not be opened.");
                }
                else
                {
                    uri = (string) configKey.GetValue(DDCUriKey);
                }
            }

            return uri;
        }

        internal void mtTraceMsg(string message)
        {
            StaticLogHelper<StaticFmaLogBuilder>.TraceMsg(GetTenantPrefix() + message);
        }

        internal void mtTraceErr(string message)
        {
            StaticLogHelper<StaticFmaLogBuilder>.TraceErr(GetTenantPrefix() + message);
        }

        public string GetTenantPrefix()
        {
            // A null CustomerId gives an empty prefix. "abc" gives "[abc] ", with a trailing space
            // so the message follows cleanly.
            return _settings.CustomerId == null ? string.Empty : "[" + _settings.CustomerId + "] ";
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only records disposal, and repeated calls return early.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (_disposed)
            {
                return;
            }
            _disposed = true;
        }
    }
}
