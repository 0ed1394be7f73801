namespace Obrotro.Configuration.Sdk.Registration.Commands
{
    using Obrotro.Fma.Sdk.Filtering;
    using Obrotro.Fma.Sdk.CommonCmdlets;
    using Obrotro.Configuration.Sdk.Resources;

    using System;
    using System.Collections.Generic;
    using System.Management.Automation;
    using System.ServiceModel;

    /// <summary>
    /// Gets a list of registered service instances
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "ConfigRegisteredServiceInstance")]
    [OutputType(typeof(ServiceInstance))]
    public class GetConfigRegisteredServiceInstanceCommand : PropertyFilteringGetCmdletBase
    {
        private V1.ConfigurationServiceClient clientV1;

        /// <summary>
        /// Gets or sets the Uid of the service instance to retrieve.
        /// </summary>
        [FilterParameter]
        [Parameter]
        public Guid ServiceInstanceUid { get; set; }

        /// <summary>
        /// Gets or sets the Uid of the service group to retrieve
        /// </summary>
        [FilterParameter]
        [Parameter]
        public Guid ServiceGroupUid { get; set; }

        [FilterParameter]
        [Parameter]
        public string ServiceGroupName { get; set; }

        [FilterParameter]
        [Parameter]
        public string ServiceType { get; set; }

        [FilterParameter]
        [Parameter]
        public string Address { get; set; }

        [FilterParameter]
        [Parameter]
        public string Binding { get; set; }

        [FilterParameter]
        [Parameter]
        public int Version { get; set; }

        /// <summary>
        /// Gets or sets the Service Account SID of the service instance to retrieve.
        /// </summary>
        [FilterParameter]
        [Parameter]
        public string ServiceAccountSid { get; set; }

        [FilterParameter]
        [Parameter]
        public string InterfaceType { get; set; }

        [FilterParameter]
        [Parameter]
        public string Metadata { get; set; }

        /// <summary>
        /// Gets proxy for the web service.
        /// </summary>
        protected V1.IConfigurationService ProxyV1
        {
            get { return this.clientV1; }
        }

        /// <summary>
        /// Opens a connection to the web service
        /// </summary>
        /// <param name="terminateOnFailure">Indicates whether to terminate on error.</param>
        /// <returns>True if the connection was successfully opened, false if there was a connection failure and terminateOnFailure was false.</returns>
        protected override bool OpenConnection(bool terminateOnFailure)
        {
            // The current interface is tried first without terminating, so a failure there falls
            // through to the older interface instead of ending the command.
            bool connected = base.OpenConnection(false);
            if (connected == false)
            {
                try
                {
                    // The older client is created only after the newer connection failed; if it
                    // stays null the method reports false.
                    this.clientV1 = new V1.ConfigurationServiceClient(
                        this.AdminAddress, "Obrotro/ConfigurationService", this.AdminBinding,
                        this.BearerTokenAuthType, this.BearerToken, this.AdminClientIP, this.TraceParent, this.TraceState, this.Log,
                        null /* and we don't support virtual sites */,
                        null /* or multi-tenancy */, null);
                }
                catch (AdminConnectionException ceException)
                {
                    // A connection setup error always terminates, whatever terminateOnFailure
                    // says.
                    this.ThrowTerminatingError(ErrorRecordGenerator(ceException));
                }
                catch (CommunicationException commException)
                {
                    // When terminateOnFailure is false a communication error is swallowed here,
                    // and clientV1 stays null so the method returns false.
                    if (terminateOnFailure)
                    {
                        this.HandleConnectionException(commException);
                    }
                }
                catch (Exception ex)
                {
                    this.HandleConnectionException(ex);
                }
            }

            // True when the base connection succeeded, or when the older client was built after
            // the base connection failed.
            return connected || this.clientV1 != null;
        }

        /// <summary>
        /// Gets results with older versions web service
        /// </summary>
        /// <returns>Results from the web service</returns>
        protected override ReturnRecord CommonGet(out int totalAvailableResultCount, out object[] records, string operationName, Dictionary<string, object> arguments, Dictionary<string, object> variables, string[] propertyList, int skip, int maximumResultCount, bool returnTotalAvailableResultCount)
        {
            // A non-null clientV1 means the newer interface was unavailable, so every query in
            // this command goes through the older one.
            if (this.clientV1 != null)
            {
                int totalAvailableResultCountTemp = 0;
                object[] recordsTemp = null;
                // The older interface uses a different operation name and takes no property list,
                // so propertyList is not sent; ConvertToV2 rewrites the namespace prefix of
                // ReturnType to match the current types.
                var returnRecord = V1.ReturnRecord.ConvertToV2(
                       this.ProxyV1.CommonGet(out totalAvailableResultCountTemp, out recordsTemp,
                        "GetConfigRegisteredServiceInstance",
                        arguments,
                        variables,
                        skip, maximumResultCount, returnTotalAvailableResultCount));
                // The out values are filled in through locals because the call happens inside a
                // lambda, which cannot assign out parameters directly.
                totalAvailableResultCount = totalAvailableResultCountTemp;
                records = recordsTemp;
                return returnRecord;
            }
            else
            {
                // The current interface names this operation "GetRegisteredServiceInstance" and
                // ignores the operationName passed in.
                return base.CommonGet(out totalAvailableResultCount, out records, "GetRegisteredServiceInstance", arguments, variables, propertyList, skip, maximumResultCount, returnTotalAvailableResultCount);
            }
        }
    }
}
