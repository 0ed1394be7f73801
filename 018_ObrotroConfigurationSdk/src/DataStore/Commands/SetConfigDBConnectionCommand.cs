/*
 * Sets the Configuration Database connection and can fall back to an older V1 service client.
 * OpenConnection first tries the base connection without ending the command, and only creates
 * clientV1 if that fails. Process then checks clientV1 to choose between the V1
 * ConfigureDBConnection call and the base behaviour, so the client is the state the two methods
 * share.
 */
using Obrotro.Fma.Sdk.CommonCmdlets;
namespace Obrotro.Configuration.Sdk.DataStore.Commands
{
    using System;
    using System.Management.Automation;
    using System.ServiceModel;
    using Obrotro.Fma.Sdk.CommonCmdlets;
    using Obrotro.Fma.Sdk.Utilities.Service;
    using ServiceStatus = Obrotro.Fma.Sdk.CommonCmdlets.ServiceStatus;

    /// <summary>
    ///     Sets the connection information for the Configuration Database.
    /// </summary>
    [Cmdlet(VerbsCommon.Set, "ConfigDBConnection", DefaultParameterSetName = "DB Connections")]
    [OutputType(typeof (ServiceStatusInfo))]
    public class SetConfigDBConnectionCommand : SetDBConnectionCommand
    {
        /// <summary>
        /// This field is non-null only after the base connection failed and the V1 client was
        /// created.
        /// </summary>
        private V1.ConfigurationServiceClient clientV1;

        /// <summary>
        /// Initializes a new instance of the <see cref="SetConfigDBConnectionCommand"/> class.
        /// </summary>
        public SetConfigDBConnectionCommand()
            : base(Constants.Instance)
        {
        }

        protected override ReturnRecord Process()
        {
            ReturnRecord rec;

            if (this.clientV1 != null)
            {
                ServiceStatus status;
                // The V1 result is converted to a V2 ReturnRecord so callers get the same type on
                // both paths.
                rec = Sdk.V1.ReturnRecord.ConvertToV2(this.ProxyV1.ConfigureDBConnection(out status, this.DBConnection));
                if (rec.IsSuccess)
                {
                    // The V1 status is output as its string form inside a ServiceStatusInfo.
                    this.WriteObject(new ServiceStatusInfo(status.ToString(), null));
                }
            }
            else
            {
                rec = base.Process();
            }

            return rec;
        }

        protected V1.IConfigurationService ProxyV1
        {
            get { return this.clientV1; }
        }

        protected override bool OpenConnection(bool terminateOnFailure)
        {
            // The base call gets false so that a failure does not end the command before the V1
            // fallback is tried.
            bool connected = base.OpenConnection(false);
            if (!connected)
            {
                try
                {
                    this.clientV1 = new V1.ConfigurationServiceClient(this.AdminAddress, "Obrotro/ConfigurationService", this.AdminBinding, this.BearerTokenAuthType, this.BearerToken, this.AdminClientIP, this.TraceParent, this.TraceState, this.Log, null /* no virtual sites in V1 */, null, null);
                }
                catch (AdminConnectionException ace)
                {
                    // A failure to create the admin connection ends the command whatever
                    // terminateOnFailure says.
                    this.ThrowTerminatingError(ErrorRecordGenerator(ace));
                }
                catch (CommunicationException e)
                {
                    // When terminateOnFailure is false, the error is swallowed, clientV1 stays
                    // null and the method returns false.
                    if (terminateOnFailure)
                    {
                        this.HandleConnectionException(e);
                    }
                }
                catch (Exception e)
                {
                    this.HandleConnectionException(e);
                }
            }

            // Reports success when the base connection opened or the older client exists.
            return connected || this.clientV1 != null;
        }
    }
}
