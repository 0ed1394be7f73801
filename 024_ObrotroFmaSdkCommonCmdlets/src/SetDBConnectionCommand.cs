using System;
using System.Collections.Generic;
using Obrotro.Fma.Sdk.Utilities.Service;
using System.Management.Automation;
using System.ServiceModel;
using Obrotro.Fma.Sdk.Utilities.Logging;
using Obrotro.Xaxd.Wcf.Client.Models;

namespace Obrotro.Fma.Sdk.CommonCmdlets
{
    /// <summary>
    /// Sets the database connection string used by the delivery controller.
    /// </summary>
    [Cmdlet(VerbsCommon.Set, Strings.CommonCmdlets_DBConnection_NounSuffix, SupportsShouldProcess = true)]
    [FmaHelpUri(@"https://sdk-docs.example/Database/Set-DBConnection/")]
    [OutputType(typeof(ServiceStatusInfo))]
    [FmaSdkDescription]
    [LogType(LoggingSupport.AddAdditionalValues)]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly")]
    public abstract class SetDBConnectionCommand : LoggingCommonCmdletBase
    {
        #region Constructors

        protected SetDBConnectionCommand(IConstants constants)
            : base(constants)
        {
            this.previousEndpointAddress = null;
            this.previousProxy = null;
        }

        protected SetDBConnectionCommand(IConstants constants, string previousEndpointAddress)
            : base(constants)
        {
            this.previousEndpointAddress = previousEndpointAddress;
        }

        #endregion

        #region Parameters

        #region DBConnection

        /// <summary>
        /// Gets or sets the database connection.
        /// </summary>
        [Parameter(Mandatory = true, Position = 1)]
        [AllowNull]
        public string DBConnection { get; set; }

        #endregion // DBConnection

        #region Force

        /// <summary>
        /// Gets or sets whether to switch to the new DB connection string even if the DB connection to the new string has failed.
        /// </summary>
        [Parameter]
        public SwitchParameter Force { get; set; }

        #endregion // Force

        #endregion // Parameters

        #region Overrides

        protected override ReturnRecord Process()
        {
            return ProcessDataStore();
        }

        #endregion

        #region CommonCmdletBase Overrides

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
                // Data store and authentication settings are passed as null for the
                // previous-address proxy.
                previousProxy = CreateProxy(AdminAddress, previousEndpointAddress, AdminBinding, BearerTokenAuthType, BearerToken, AdminClientIP, TraceParent, TraceState, Log, null, null, null);
            }
            catch (AdminConnectionException ace)
            {
                ThrowTerminatingError(ErrorRecordGenerator(ace));
            }
            catch (CommunicationException exception)
            {
                // Communication failures end the command only when the caller asked for
                // termination; otherwise the method returns false.
                if (terminateOnFailure) HandleConnectionException(exception);
            }
            catch (Exception exception)
            {
                HandleConnectionException(exception);
            }

            return previousProxy != null;
        }

        #endregion

        #region Private method

        protected virtual ReturnRecord ProcessDataStore(string dataStore = null)
        {
            // prefer to use the connection to the old address
            ICommonCmdlets proxy = previousProxy ?? Proxy;

            ReturnRecord retVal = proxy.SetDBConnection(out ServiceStatus status, out Dictionary<string, string> serviceConfigurationData, DBConnection, dataStore, Force, LoggingId);

            if (retVal.IsSuccess)
            {
                // Status and configuration data are written only when the change succeeds.
                WriteObject(new ServiceStatusInfo(status.ToString(), serviceConfigurationData));
            }

            return retVal;
        }

        #endregion

        private readonly string previousEndpointAddress;
        private ICommonCmdlets previousProxy;
    }
}
