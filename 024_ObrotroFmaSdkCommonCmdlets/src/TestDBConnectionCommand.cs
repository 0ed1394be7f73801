namespace Obrotro.Fma.Sdk.CommonCmdlets
{
    using System;
    using System.Collections.Generic;
    using System.Management.Automation;
    using System.Runtime.InteropServices;
    using System.Security;
    using Obrotro.Fma.Sdk.Utilities.Logging;
    using Obrotro.Fma.Sdk.Utilities.Service;

    /// <summary>
    /// Verifies and configures a SQL database connection strings.
    /// </summary>
    public abstract class TestDBConnectionCommand : LoggingCommonCmdletBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TestDBConnectionCommand"/> class.
        /// </summary>
        /// <param name="constants">The info constants</param>
        protected TestDBConnectionCommand(IConstants constants)
            : base(constants)
        {
        }

        /// <summary>
        /// Gets or sets the database connection string to test.
        /// </summary>
        /// <value>
        /// The database connection string to test.
        /// </value>
        [Parameter(Mandatory = true, Position = 0, ParameterSetName = "DB Connections")]
        [Parameter(Mandatory = true, Position = 0, ParameterSetName = "SqlCredentials")]
        [Parameter(Mandatory = true, Position = 0, ParameterSetName = "SqlLoginAndPassword")]
        [ValidateNotNullOrEmpty]
        public string DBConnection { get; set; }

        /// <summary>
        /// Gets or sets the service credential.
        /// </summary>
        /// <value>
        /// The service credential.
        /// </value>
        [Parameter(Mandatory = true, Position = 1, ParameterSetName = "SqlCredentials")]
        [ValidateNotNull]
        public PSCredential Credentials { get; set; }

        /// <summary>
        /// Gets or sets the login.
        /// </summary>
        /// <value>
        /// The login.
        /// </value>
        [Parameter(Mandatory = true, Position = 1, ParameterSetName = "SqlLoginAndPassword")]
        [ValidateNotNullOrEmpty]
        public string Login { get; set; }

        /// <summary>
        /// Gets or sets the password.
        /// </summary>
        /// <value>
        /// The password.
        /// </value>
        [Parameter(Mandatory = true, Position = 2, ParameterSetName = "SqlLoginAndPassword")]
        [ValidateNotNull]
        public SecureString Password { get; set; }

        /// <inheritdoc/>
        protected override ReturnRecord Process()
        {
            return this.ProcessDataStore();
        }

        /// <summary>
        /// Processes the data store.
        /// </summary>
        /// <param name="dataStore">The data store.</param>
        /// <returns>The result of the command</returns>
        protected virtual ReturnRecord ProcessDataStore(string dataStore = null)
        {
            // A credential overrides any separately bound login and password, so the rest of the
            // method only reads Login and Password.
            if (this.Credentials != null)
            {
                this.Login = this.Credentials.UserName;
                this.Password = this.Credentials.Password;
            }

            // A default GCHandle is not allocated, so the outer finally frees it only when the
            // password was actually pinned.
            var passwordGcHandle = new GCHandle();
            try
            {
                byte[] bytePassword = null;
                if (this.Password != null)
                {
                    // The secure string is copied into unmanaged memory only for as long as the
                    // loop needs it; the inner finally zeroes and frees that copy even if the copy
                    // loop throws.
                    var unmanagedString = Marshal.SecureStringToGlobalAllocUnicode(this.Password);
                    try
                    {
                        // UTF-16 uses two bytes per character, so a password of 8 characters gives
                        // a 16-byte buffer.
                        bytePassword = new byte[this.Password.Length * 2];
                        // The buffer is pinned so the garbage collector cannot move it and leave
                        // unzeroed copies of the password elsewhere in the heap.
                        passwordGcHandle = GCHandle.Alloc(bytePassword, GCHandleType.Pinned);
                        for (var i = 0; i < bytePassword.Length; i += 2)
                        {
                            // Each character is written low byte first, which is UTF-16
                            // little-endian order; the service receives the password in that
                            // layout.
                            short unicodeChar = Marshal.ReadInt16(unmanagedString, i);
                            bytePassword[i] = (byte)unicodeChar;
                            bytePassword[i + 1] = (byte)(unicodeChar >> 8);
                        }
                    }
                    finally
                    {
                        Marshal.ZeroFreeGlobalAllocUnicode(unmanagedString);
                    }
                }

                ReturnRecord result;
                ServiceStatus serviceStatus;
                Dictionary<string, string> serviceStatusData;
                try
                {
                    // The password bytes are passed to the service, and the finally below zeroes
                    // them whether the call returns or throws.
                    result = this.Proxy.TestDBConnection(
                        out serviceStatus,
                        out serviceStatusData,
                        this.DBConnection,
                        dataStore,
                        true,
                        this.Login,
                        bytePassword);
                }
                finally
                {
                    if (bytePassword != null)
                    {
                        Array.Clear(bytePassword, 0, bytePassword.Length);
                    }
                }

                if (result.IsSuccess)
                {
                    // Status is written to the pipeline only on success; a failed result is
                    // returned to the base class unchanged.
                    this.WriteObject(new ServiceStatusInfo(serviceStatus.ToString(), serviceStatusData));
                }

                return result;
            }
            finally
            {
                // Always free the allocated handle for the password.
                if (passwordGcHandle.IsAllocated)
                {
                    // The collection runs after unpinning so the cleared buffer can be reclaimed
                    // promptly.
                    passwordGcHandle.Free();
                    GC.Collect();
                }
            }
        }
    }
}
