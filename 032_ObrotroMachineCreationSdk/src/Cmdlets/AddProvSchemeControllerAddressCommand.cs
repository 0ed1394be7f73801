using System;
using System.Management.Automation;
using System.ServiceModel;
using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Fma.Sdk.Utilities.Logging;

namespace Obrotro.MachineCreation.Sdk.Cmdlets
{
    /// <summary>
    /// Updates the host name or IP address of the virtual machine that is running as controller to be used by each provisioned virtual machine in the provisioning scheme.
    /// </summary>
    /// <para type="synopsis">
    /// Sets the controller address the provisioning scheme.
    /// </para>
    /// <para type="description">
    /// This cmdlet will persist the controller address in the machine creation database.
    /// </para>
    /// <para type="description">
    /// All the parameters are required. There should not be any spaces after each record, hostname and IP value.
    /// </para>
    /// <example>
    ///   <para type="description">
    ///     Sets the controller address list of the scheme by name.
    ///   </para>
    ///   <code>
    ///   PS > Add-ProvSchemeControllerAddress "ExampleProvisioningScheme" 10.0.0.1, 10.0.0.2
    ///   </code>
    /// </example>
    /// <example>
    ///   <para type="description">
    ///     Sets the controller address list of the scheme by Uid .
    ///   </para>
    ///   <code>
    ///   PS > Add-ProvSchemeControllerAddress -ProvisioningSchemeUid 40e0a7e2-759f-44b7-afc1-7b60a68705e3 10.0.0.1, 10.0.0.2
    ///   </code>
    /// </example>
    [Cmdlet(VerbsCommon.Add, "ProvSchemeControllerAddress")]
    [OutputType(typeof(ProvisioningScheme))]
    public class AddProvSchemeControllerAddressCommand : LoggingCmdletBase
    {
        /// <summary>
        /// Parameter set names shared by the two scheme selectors; name and Uid are mutually
        /// exclusive.
        /// </summary>
        private const string ParamsetByName = "byName";
        private const string ParamsetByUid = "byUid";

        /// <summary>
        /// / <para type="description">Provisioning scheme name.</para>
        /// /// <value>
        /// This is a required parameter, that cannot be null or empty and cannot use special characters.
        /// </value>
        /// </summary>
        [Parameter(
            ParameterSetName = ParamsetByName,
            Mandatory = true,
            Position = 1,
            ValueFromPipelineByPropertyName = true)]
        public string ProvisioningSchemeName { get; set; }

        /// <summary>
        /// /// <para type="description">Provisioning scheme unique identifier (Uid).</para>
        /// /// <value>
        /// This is a required parameter , that cannot be null or empty.
        /// </value>
        /// </summary>
        [Parameter(
            ParameterSetName = ParamsetByUid,
            Mandatory = true)]
        public Guid ProvisioningSchemeUid { get; set; }

        /// <summary>
        /// <para type="description">Controller address.</para>
        /// <value>
        /// This is a required parameter, that cannot be null or empty.Value should be string separated by ''.
        /// </value>
        /// </summary>
        [Parameter(
            Mandatory = true,
            Position = 2,
            ValueFromPipelineByPropertyName = true)]
        [ValidateNotNullOrEmpty]
        public string[] ControllerAddress { get; set; }
        #region Process

        /// <summary>
        /// Process operations after parameter binding is completed. 
        /// </summary>
        protected override ReturnRecord Process()
        {
            // Filled by the service call; on success it is only traced, never written to the
            // pipeline.
            ProvisioningScheme scheme;

            //Call the bridge API to Add
            var ret = Proxy.AddProvisioningSchemeControllerAddressList(out scheme, this.ProvisioningSchemeName, this.ProvisioningSchemeUid, this.ControllerAddress, LoggingId);
            // On success the updated scheme is deliberately kept out of the output and only a
            // trace is logged.
            if (ret.Matches(MachineCreationStatus.Success))
            {
                // The updated scheme is intentionally not written to the output.
                this.Log.TraceMsg("AddProvisioningSchemeControllerAddress: Not printing output to console (Bug)");
            }
            // The record is returned whatever the outcome, so failures are still reported.
            return ret;

        }

        #endregion Process
    }
}
