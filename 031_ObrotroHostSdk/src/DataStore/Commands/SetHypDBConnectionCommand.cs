/*
 * Set-HypDBConnection cmdlet that can fall back to an older V1 service contract. OpenConnection
 * tries the base connection first; only if that fails does it build a V1 client and keep it in a
 * field. Process reads that field, so it depends on OpenConnection having run first. With no V1
 * client it defers to the base Process. Otherwise it sends the connection string through the V1
 * proxy, converts the V1 return record, and writes a ServiceStatusInfo on success.
 */
using System.Management.Automation;
using System;
using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Fma.Sdk.Utilities.Service;

namespace Obrotro.Host.Sdk.DataStore.Commands
{
   /// <summary> 
   /// Configures the HPD database connection.
   /// </summary> 
   [Cmdlet(VerbsCommon.Set, "HypDBConnection", DefaultParameterSetName = "DB Connections")]
   [OutputType(typeof(ServiceStatusInfo))]
   public class SetHypDBConnectionCommand : Obrotro.Fma.Sdk.CommonCmdlets.SetDBConnectionCommand
    {
        public SetHypDBConnectionCommand() : base(Constants.Instance)
        { 
        }

        protected override ReturnRecord Process() {
            ReturnRecord returnValue;
            if (this.clientV1 == null) {
                returnValue = base.Process();
            }
            else {
                Obrotro.Fma.Sdk.CommonCmdlets.ServiceStatus status;
                returnValue = global::Obrotro.Host.Sdk.V1.ReturnRecord.ConvertToV2(this.ProxyV1.ConfigureDBConnection(out status, base.DBConnection));
                if (returnValue.IsSuccess) {
                    // The status is written out only when the converted record reports success.
                    WriteObject(new ServiceStatusInfo(status.ToString(), null));
                }
            }
            return returnValue;
        }

        protected global::Obrotro.Host.Sdk.V1.ISdkHostingUnitServiceV1 ProxyV1
        {
            get
            {
                return this.clientV1;
            }
        }

        private global::Obrotro.Host.Sdk.V1.SdkHostingUnitServiceV1Client clientV1;

        protected override bool OpenConnection(bool terminateOnFailure)
        {
            // Passes false whatever the caller asked for. The caller's terminateOnFailure value
            // applies only to the V1 attempt below.
            bool opened = base.OpenConnection(false);
            if (!opened) { 
                try
                {
                    // The V1 client reuses the cmdlet's address, binding, token and tracing values
                    // with a fixed endpoint name.
                    this.clientV1 = new global::Obrotro.Host.Sdk.V1.SdkHostingUnitServiceV1Client(AdminAddress, "Obrotro/SdkHostingUnitService", AdminBinding, CmdletAuthType.BearerToken, BearerToken, AdminClientIP, TraceParent, TraceState, Log, virtualSiteId: null, authenticationProfile: null, securityMode: null);
                }
                catch (AdminConnectionException ace)
                {
                    this.ThrowTerminatingError(ErrorRecordGenerator(ace));
                }
                catch (System.ServiceModel.CommunicationException ce)
                {
                    // Error occurred while establishing channel. Only throw if terminateOnFailure is true.
                    if (terminateOnFailure)
                    {
                        // When terminateOnFailure is false, this exception is dropped and clientV1
                        // stays null, so the method returns false.
                        HandleConnectionException(ce);
                    }
                }
                catch (Exception all)
                {
                    // Any other exception goes to HandleConnectionException regardless of
                    // terminateOnFailure.
                    HandleConnectionException(all);
                }
            }

            // True when the base connection succeeded or a fallback client is held.
            return opened || this.clientV1 != null;
        }
    }
}
