using System;
using Obrotro.Fma.Sdk.CommonCmdlets;
using System.Management.Automation;

namespace Obrotro.MachineCreation.Sdk.Commands
{
    /// <summary>
    /// Gets the image runtime environment information.
    /// </summary>
    /// <para type="synopsis">
    /// Gets the image runtime environment information.
    /// </para>
    /// <para type="description">
    /// With a given provisioning scheme uid or image version uid, get a list of environments of an image.
    /// </para>
    /// <para type="description">
    /// To know what attributes of ImageRuntimeEnvironment are avaialble, do Get-ProvImageRuntimeEnvironment | Get-Member.
    /// </para>
    /// <example>
    ///   <para type="description">
    ///     Gets the runtime environments in the image version spec identified in the input.
    ///   </para>
    ///   <code>
    ///   PS > Get-ProvImageRuntimeEnvironment -ImageVersionSpecUid  9ed8c395-0427-476e-8490-1b2b6c4d46c5
    ///   </code>
    /// </example>
    /// <example>
    ///   <para type="description">
    ///     Gets the runtime environments in the image vesion spec specified in the input of the provisioning scheme.
    ///   </para>
    ///   <code>
    ///   PS > Get-ProvImageRuntimeEnvironment -ProvisioningSchemeUid 51c85804-b29e-436c-8bf7-b75527616da7
    ///   </code>
    /// </example>
    [Cmdlet(VerbsCommon.Get, "ProvImageRuntimeEnvironment")]
    [OutputType(typeof(ImageRuntimeEnvironment))]
    public class GetProvImageRuntimeEnvironmentCommand : WcfCmdletBase
    {
        /// <summary>
        /// Selects the image version spec directly; the other parameter set selects it through a
        /// provisioning scheme.
        /// </summary>
        [Parameter(
            ParameterSetName = "byImageVersionSpec",
            Mandatory = true,
            ValueFromPipelineByPropertyName = true)]
        public Guid ImageVersionSpecUid { get; set; }

        [Parameter(
            ParameterSetName = "byProvScheme",
            Mandatory = true)]
        public Guid ProvisioningSchemeUid { get; set; }

        protected override ReturnRecord Process()
        {

            // The initial record is always overwritten by the service call.
            ReturnRecord ret = ReturnRecord.CreateRecord(ReturnCode.Success);
            ImageRuntimeEnvironment record;

            // Both Uids are passed; the one outside the active parameter set stays Guid.Empty.
            ret = Proxy.GetImageRuntimeEnvironment(out record, ImageVersionSpecUid, ProvisioningSchemeUid);
            if (ret.IsSuccess)
                WriteObject(record, true);
            return ret;
        }
    }
}
