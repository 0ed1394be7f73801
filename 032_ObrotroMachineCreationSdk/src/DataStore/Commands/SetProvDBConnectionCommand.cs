/*
 * Sets the service's database connection and falls back to an older V1 contract when the current
 * one cannot be reached. Only OpenConnection sets clientV1, and that decides the path in Process:
 * null means the base class handles the request, otherwise the connection string goes through the
 * V1 client and its reply is converted to the current record type.
 */
using System;
using System.ServiceModel;
using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Fma.Sdk.Utilities.Service;
using System.Management.Automation;
using Obrotro.Fma.Sdk.Utilities.Logging;

namespace Obrotro.MachineCreation.Sdk.DataStore.Commands
{
    [Cmdlet(VerbsCommon.Set, "ProvDBConnection", DefaultParameterSetName = "DB Connections")]
    [OutputType(typeof(ServiceStatusInfo))]
    public class SetProvDBConnectionCommand : SetDBConnectionCommand
    {
        /// <summary>
        /// This field is assigned only when the current-contract connection failed, and stays null
        /// otherwise.
        /// </summary>
        private Obrotro.MachineCreation.Sdk.V1.MachineCreationServiceV1Client clientV1;

        public SetProvDBConnectionCommand() : base(Constants.Instance)
        { }

        protected override ReturnRecord Process()
        {
            ReturnRecord record;
            
            if (clientV1 == null)
            {
                record = base.Process();
            }
            else
            {
                Obrotro.Fma.Sdk.CommonCmdlets.ServiceStatus status;
                // The V1 reply is converted so that both paths return the same record type.
                record = V1.ReturnRecord.ConvertToV2(this.ProxyV1.ConfigureDBConnection(out status, this.DBConnection));
                if(record.IsSuccess)
                {
                    // status is read only on success and written out as its enum name.
                    WriteObject(new ServiceStatusInfo(status.ToString(), null));
                }
            }

            return record;
        }

        protected V1.IMachineCreationServiceV1 ProxyV1
        {
            get { return clientV1; }
        }

        /// <summary>
        /// Tries the current contract first without terminating, then the V1 contract; returns true
        /// when either connection was made.
        /// </summary>
        protected override bool OpenConnection(bool terminateOnFailure)
        {
            bool opened = base.OpenConnection(false);
            if (!opened)
            {
                try
                {
                    this.clientV1 = new V1.MachineCreationServiceV1Client(this.AdminAddress, "Obrotro/DesktopUpdateManagerService", this.AdminBinding, this.BearerTokenAuthType, this.BearerToken, this.AdminClientIP, this.TraceParent, this.TraceState, this.Log, null, null, null);
                }
                catch (AdminConnectionException e)
                {
                    // Admin connection errors always end the cmdlet, whatever terminateOnFailure
                    // says.
                    ThrowTerminatingError(ErrorRecordGenerator(e));
                }
                catch (CommunicationException cE)
                {
                    // Communication errors are handled only when the caller asked for termination.
                    // Otherwise clientV1 stays null and the method returns false.
                    if (terminateOnFailure)
                        HandleConnectionException(cE);
                }
                catch (Exception e)
                {
                    HandleConnectionException(e);
                }
            }
            // True when the current connection opened or the V1 client was created.
            return opened || this.clientV1 != null;
        }
    }
}
