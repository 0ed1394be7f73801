/*
 * Sets the service's database connection through a fallback. OpenConnection first tries the
 * current client without terminating, and builds a V1 client in clientV1 only if that attempt
 * fails. Process picks its path from that field, so OpenConnection must run before it. With no V1
 * client, the base implementation handles the request. With one, ConfigureDBConnection goes
 * through the V1 proxy, and its V1 ReturnRecord is converted to the common type; a
 * ServiceStatusInfo is written on success.
 */
using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Fma.Sdk.Utilities.Service;
using ServiceStatus = Obrotro.Fma.Sdk.CommonCmdlets.ServiceStatus;
using System;
using System.Management.Automation;
using System.ServiceModel;
using Obrotro.ADIdentity.Sdk;

namespace Obrotro.ADIdentity.Sdk.DataStore.Commands
{
    [Cmdlet(VerbsCommon.Set, "AcctDBConnection", DefaultParameterSetName = "DB Connections")]
    [OutputType(typeof(ServiceStatusInfo))]
    public class SetAcctDBConnectionCommand : Fma.Sdk.CommonCmdlets.SetDBConnectionCommand
    {
        public SetAcctDBConnectionCommand() : base(Constants.Instance)
        {
        }

        /// <summary>
        /// Non-null only when the current connection failed and the V1 client was built; this is
        /// what selects the V1 path in Process.
        /// </summary>
        private Obrotro.ADIdentity.Sdk.V1.SdkADIdentityServiceV1Client clientV1;
        protected override ReturnRecord Process()
        {
            ReturnRecord retRec;
            if (clientV1 == null)
            {
                retRec = base.Process();
            }
            else
            {
                ServiceStatus serviceStatus;
                // ConvertToV2 swaps the V1 return type's namespace prefix for the common one and
                // copies the other fields across.
                retRec = Obrotro.ADIdentity.Sdk.V1.ReturnRecord.ConvertToV2(ProxyV1.ConfigureDBConnection(out serviceStatus, this.DBConnection));
                if (retRec.IsSuccess)
                {
                    WriteObject(new ServiceStatusInfo(serviceStatus.ToString(), null));
                }
            }
            return retRec;
        }
        protected Obrotro.ADIdentity.Sdk.V1.ISdkADIdentityServiceV1 ProxyV1
        {
            get
            {
                return this.clientV1 as Obrotro.ADIdentity.Sdk.V1.ISdkADIdentityServiceV1;
            }
        }
        protected override bool OpenConnection(bool terminateOnFailure)
        {
            // Passing false stops a failed current connection from terminating the cmdlet, so the
            // V1 attempt can still run.
            if (base.OpenConnection(false))
            {
                return true;
            }
            try
            {
                this.clientV1 = new Obrotro.ADIdentity.Sdk.V1.SdkADIdentityServiceV1Client(AdminAddress, "Obrotro/ADIdentityService", AdminBinding, BearerTokenAuthType, BearerToken, AdminClientIP, TraceParent, TraceState, this.Log, null, null, null);
            }
            catch (AdminConnectionException ex)
            {
                ThrowTerminatingError(ErrorRecordGenerator(ex));
            }
            catch (CommunicationException ex)
            {
                // A communication failure terminates only when the caller asked for that;
                // otherwise clientV1 stays null and false is returned.
                if (terminateOnFailure)
                {
                    this.HandleConnectionException(ex);
                }
            }
            catch (Exception ex)
            {
                this.HandleConnectionException(ex);
            }
            return this.clientV1 != null;
        }
    }
}
