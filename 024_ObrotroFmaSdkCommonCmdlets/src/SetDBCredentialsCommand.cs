/*
 * Sends a database login and password to the service, taken either from a PSCredential or from a
 * separate login and SecureString. OpenConnection can fall back to a second proxy built for a
 * previous endpoint address, and ProcessDataStore uses that proxy when it exists. The password is
 * copied from unmanaged memory into a pinned byte array, sent, then cleared and unpinned. Each
 * step sits in a finally block so cleanup also runs when the call throws.
 */
using System;
using System.Management.Automation;
using System.Runtime.InteropServices;
using System.Security;
using System.ServiceModel;
using Obrotro.Fma.Sdk.Utilities.Logging;
using Obrotro.Xaxd.Wcf.Client.Models;

namespace Obrotro.Fma.Sdk.CommonCmdlets
{
    /// <summary>
    /// Sets the database credentials used by the delivery controller.
    /// </summary>
    [Cmdlet(VerbsCommon.Set, Strings.CommonCmdlets_DBCredentials_NounSuffix)]
    [FmaHelpUri(@"https://sdk-docs.example/Database/Set-DBCredentials/")]
    [FmaSdkDescription]
    [LogType(LoggingSupport.AddAdditionalValues)]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly")]
    public abstract class SetDBCredentialsCommand : LoggingCommonCmdletBase
    {
        #region Constructors

        /// <summary>
        /// Without a previous address, OpenConnection never tries a fallback, so the normal Proxy
        /// is used.
        /// </summary>
        protected SetDBCredentialsCommand(IConstants constants)
            : base(constants)
        {
            this.previousEndpointAddress = null;
            this.previousProxy = null;
        }

        protected SetDBCredentialsCommand(IConstants constants, string previousEndpointAddress)
            : base(constants)
        {
            // Supplying a previous address lets OpenConnection build previousProxy when the main
            // connection fails.
            this.previousEndpointAddress = previousEndpointAddress;
        }

        #endregion

        #region Parameters

        #region Credentials

        /// <summary>
        /// Gets or sets the credentials.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "Credentials", Position = 1)]
        [AllowNull]
        public PSCredential Credentials { get; set; }

        #endregion // Credentials

        #region Login

        /// <summary>
        /// Gets or sets the username.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "LoginAndPassword", Position = 1)]
        public string Login { get; set; }

        #endregion // Login

        #region Password

        /// <summary>
        /// Gets or sets the password.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "LoginAndPassword", Position = 2)]
        public SecureString Password { get; set; }

        #endregion // Password

        #endregion // Parameters

        #region Overrides

        protected override ReturnRecord Process()
        {
            return ProcessDataStore();
        }

        #endregion

        #region CommonCmdletBase Overrides

        /// <summary>
        /// Terminate-on-failure reaches the base only when there is no fallback. With a fallback
        /// address, a failed first attempt returns false instead of stopping, so the second proxy
        /// can still be tried.
        /// </summary>
        protected override bool OpenConnection(bool terminateOnFailure)
        {
            // attempt to connect to the admin
            if (base.OpenConnection(terminateOnFailure && previousEndpointAddress == null))
            {
                return true;
            }

            // without a previous endpoint address there is nothing else to try
            if (previousEndpointAddress == null)
            {
                return false;
            }

            // also attempt to reach the service via the previous endpoint address
            try
            {
                // The virtual site id, authentication profile and security mode are passed as null
                // for the fallback proxy.
                previousProxy = CreateProxy(AdminAddress, previousEndpointAddress, AdminBinding, BearerTokenAuthType, BearerToken, AdminClientIP, TraceParent, TraceState, Log, null, null, null);
            }
            catch (AdminConnectionException ace)
            {
                // An admin connection failure always ends the cmdlet, whatever terminateOnFailure
                // says.
                ThrowTerminatingError(ErrorRecordGenerator(ace));
            }
            catch (CommunicationException exception)
            {
                // Communication failures are reported only when the caller asked to terminate;
                // otherwise previousProxy is left unset and false is returned.
                if (terminateOnFailure) HandleConnectionException(exception);
            }
            catch (Exception exception)
            {
                // Any other exception goes to HandleConnectionException regardless of
                // terminateOnFailure.
                HandleConnectionException(exception);
            }

            // True only when the fallback proxy was created, and ProcessDataStore then uses it
            // instead of Proxy.
            return previousProxy != null;
        }

        #endregion

        #region Private methods

        protected virtual ReturnRecord ProcessDataStore(string dataStore = null)
        {
            if (Credentials != null)
            {
                // When Credentials is supplied, it overwrites Login and Password, so both
                // parameter sets reach the same code below.
                Login = Credentials.UserName;
                Password = Credentials.Password;
            }

            // converted SecureString password to a plain byte array
            GCHandle gcHandle = new GCHandle();
            try
            {
                byte[] plainPassword = null;
                if (Password != null)
                {
                    // The SecureString is decrypted into unmanaged memory as UTF-16, and the
                    // finally block below zeroes and frees that memory.
                    IntPtr passwordPtr = Marshal.SecureStringToGlobalAllocUnicode(Password);
                    try
                    {
                        // Two bytes per character, so a 5-character password gives a 10-byte
                        // array.
                        plainPassword = new byte[Password.Length * sizeof(char)];

                        // pin so that the array is not moved before it is cleared
                        gcHandle = GCHandle.Alloc(plainPassword, GCHandleType.Pinned);

                        for (int offset = 0; offset < plainPassword.Length; offset += sizeof(char))
                        {
                            // Each UTF-16 code unit is split low byte first, then high byte; for
                            // example, 0x0041 becomes 0x41 followed by 0x00.
                            short character = Marshal.ReadInt16(passwordPtr, offset);
                            plainPassword[offset] = (byte)character;
                            plainPassword[offset + 1] = (byte)(character >> 8);
                        }
                    }
                    finally
                    {
                        Marshal.ZeroFreeGlobalAllocUnicode(passwordPtr);
                        passwordPtr = IntPtr.Zero;
                    }
                }

                try
                {
                    // prefer to use the connection to the old address
                    ICommonCmdlets proxy = previousProxy ?? Proxy;

                    // If no password was given, plainPassword is still null and is sent as null.
                    return proxy.SetDBCredentials(Login, plainPassword, dataStore, LoggingId);
                }
                finally
                {
                    if (plainPassword != null)
                    {
                        // The clear runs after the call returns or throws, while the array is
                        // still pinned.
                        Array.Clear(plainPassword, 0, plainPassword.Length);
                    }
                }
            }
            finally
            {
                // done finally so that will unpin even when throw exception
                if (gcHandle.IsAllocated)
                {
                    // Unpinning happens last, after the array has been cleared, and GC.Collect
                    // then forces a collection.
                    gcHandle.Free();
                    GC.Collect();
                }
            }
        }

        #endregion

        /// <summary>
        /// Set only by the constructor; null turns off the fallback connection.
        /// </summary>
        private readonly string previousEndpointAddress;
        /// <summary>
        /// Built by OpenConnection for the fallback address; when non-null it is used instead of
        /// Proxy.
        /// </summary>
        private ICommonCmdlets previousProxy;
    }
}
