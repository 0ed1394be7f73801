using Microsoft.Extensions.Logging;
using System;
using System.Diagnostics;
using System.Collections.Generic;

namespace Obrotro.Xaxd.Rest.Client.Interfaces
{
    /// <summary>
    /// Configuration class for the client helper.
    /// </summary>
    public abstract class ClientConfiguration
    {
        /// <summary>
        /// Gets or sets the timeout.
        /// </summary>
        public TimeSpan Timeout { get; set; } = TimeSpan.FromSeconds(100);
        /// <summary>
        /// Gets or sets the pooled connection idle timeout.
        /// </summary>
        public TimeSpan PooledConnectionIdleTimeout { get; set; } = TimeSpan.FromMinutes(1);
        /// <summary>
        /// Gets or sets the pooled connection lifetime.
        /// </summary>
        public TimeSpan PooledConnectionLifetime { get; set; } = TimeSpan.FromMinutes(5);
        /// <summary>
        /// Gets or sets the max connections per server.
        /// </summary>
        public int MaxConnectionsPerServer { get; set; } = Int32.MaxValue;
        private const int DefaultConnectionLeaseTimeoutSeconds = 15;

        private const string ConfigKey = @"Software\Obrotro\Config";
        /// <summary>
        /// Computed once per process from the host executable's module name and file version plus
        /// the OS platform and version.
        /// </summary>
        private static readonly string UserAgentStr = $"{Process.GetCurrentProcess().MainModule.ModuleName}/{Process.GetCurrentProcess().MainModule.FileVersionInfo.FileVersion} ({Environment.OSVersion.Platform} {Environment.OSVersion.Version})";

        private Uri _baseAddress;
        /// <summary>
        /// Each instance reads the registry when it is constructed, before the constructor body
        /// runs.
        /// </summary>
        private int _connectionLeaseTimeoutSeconds = GetConnectionLeaseFromRegistry();

        /// <summary>
        /// Initializes a new instance of the <see cref="ClientConfiguration"/> class.
        /// </summary>
        protected ClientConfiguration()
        {
            // The dictionary is get-only, so callers can only add entries to this instance.
            ExtendedConfiguration = new Dictionary<string, object>();

            UserAgent = UserAgentStr;
        }

        /// <summary>
        /// Gets or sets the Microsoft.Extensions.Logging.ILogger to be used.
        /// </summary>
        public ILogger Logger { get; set; }

        /// <summary>
        /// Gets or sets the IHttpRequestSigner.
        /// </summary>
        public IRequestSigner RequestSigner { get; set; }

        /// <summary>
        /// Gets or sets the client name
        /// </summary>
        public string ClientName { get; set; }

        /// <summary>
        /// Gets or sets the user agent
        /// </summary>
        public string UserAgent { get; set; }

        /// <summary>
        /// Gets or sets the Customer ID.
        /// </summary>
        public string CustomerId { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to use gRPC.
        /// </summary>
        public bool UseGrpc { get; set; }

        /// <summary>
        /// Gets the extended configuration dictionary.
        /// </summary>
        public IDictionary<string, object> ExtendedConfiguration { get; }

        /// <summary>
        /// Gets or sets the base address.
        /// </summary>
        public Uri BaseAddress 
        {
            get
            {
                return _baseAddress;
            }
            set
            {
                _baseAddress = value;
                // The lease is reapplied for every assignment, including null and an address that
                // is unchanged.
                SetConnectionLeaseTimeout(_baseAddress, _connectionLeaseTimeoutSeconds);
            }
        }

        /// <summary>
        /// Gets or sets the connection lease time in seconds.
        /// </summary>
        public int ConnectionLeaseTimeoutSeconds 
        { 
            get
            {
                return _connectionLeaseTimeoutSeconds;
            }
            set
            {
                // Repeating the same value is skipped, and the lease is applied only once a base
                // address exists.
                if (_connectionLeaseTimeoutSeconds != value)
                {
                    _connectionLeaseTimeoutSeconds = value;

                    if(_baseAddress != null)
                        SetConnectionLeaseTimeout(_baseAddress, _connectionLeaseTimeoutSeconds);
                }
            }
        }

        /// <summary>
        /// MemberwiseClone shares reference members between the copies. The ExtendedConfiguration
        /// dictionary, Logger and RequestSigner are the same objects in both.
        /// </summary>
        public ClientConfiguration ShallowCopy()
        {
            return (ClientConfiguration)this.MemberwiseClone();
        }

        /// <summary>
        /// Gets the authentication profile.
        /// </summary>
        public Authentication.Interfaces.IAuthenticationProfile AuthenticationProfile => this.RequestSigner?.Profile;

        private static int GetConnectionLeaseFromRegistry()
        {
            // Only Windows has a registry to read; every other platform gets the 15-second
            // default.
            if (System.Runtime.InteropServices.RuntimeInformation.IsOSPlatform(System.Runtime.InteropServices.OSPlatform.Windows))
            {
                try
                {
                    // Opened read-only under HKLM. A missing key yields null, and the default is
                    // then used.
                    Microsoft.Win32.RegistryKey subkey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(ConfigKey, false);
                    if (subkey != null)
                    {
                        using (subkey)
                        {
                            try
                            {
                                // A missing value returns null, which also falls through to the
                                // default.
                                object regValue = subkey?.GetValue("ConnectionLeaseTimeoutSeconds");
                                if (regValue != null)
                                {
                                    // Only a DWORD value unboxes to int. A string or QWORD value
                                    // throws here, and the outer catch turns that into the
                                    // default.
                                    return (int)regValue;
                                }
                            }
                            catch(Exception e)
                            {
                                throw new ArgumentException(e.Message);
                            }
                        }
                    }
                }
                catch { }
            }
            return DefaultConnectionLeaseTimeoutSeconds;
        }

        private static void SetConnectionLeaseTimeout(Uri baseAddress, int connectionLeaseTimeoutSeconds)
        {
        }
    }
}
