using System;
using System.Management.Automation;
using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.MachineCreation.Sdk.Commands
{
    /// <summary>
    ///     <para type="synopsis">
    ///         Deletes one or more Master image history records with a given Provisioning Scheme name or Provisioning Scheme
    ///         UID or VMImageHistory UID.
    ///     </para>
    /// </summary>
    /// <example>
    ///     <para>
    ///         Removes the master image history record with the specified Uid.
    ///     </para>
    ///     <para>
    ///         This example removes the master image history record with the specified Uid.
    ///     </para>
    /// </example>
    /// <example>
    ///     <para>
    ///         Removes the master image history records with the specified provisioning scheme name.
    ///     </para>
    ///     <para>
    ///         This example removes the master image history record with the specified provisioning scheme name.
    ///     </para>
    /// </example>
    [Cmdlet(VerbsCommon.Remove, "ProvSchemeMasterVMImageHistory")]
    [OutputType(typeof(void))]
    public class RemoveProvSchemeMasterVMImageHistoryCommand : LoggingCmdletBase
    {
        /// <summary>
        /// Parameter set names are matched against ParameterSetName in Process, so renaming a
        /// constant changes which branch runs.
        /// </summary>
        internal const string ByProvSchemeName = "ByProvSchemeName";
        internal const string ByProvSchemeUid = "ByProvSchemeUid";
        internal const string ByVMImageHistoryUid = "ByVMImageHistoryUid";

        private string setName;

        /// <summary>
        ///     <para type="description">
        ///         Specifies the name of the provisioning scheme for an existing provisioning scheme.
        ///     </para>
        /// </summary>
        [Parameter(ParameterSetName = ByProvSchemeName,
            Mandatory = true,
            ValueFromPipelineByPropertyName = true,
            Position = 1)]
        [ValidateLength(1, 64)]
        public string ProvisioningSchemeName { get; set; }

        /// <summary>
        ///     <para type="description">
        ///         Specifies the Uid of the provisioning scheme for an existing provisioning scheme.
        ///     </para>
        /// </summary>
        [Parameter(ParameterSetName = ByProvSchemeUid,
            Mandatory = true)]
        [StringToGuidConverter]
        public Guid ProvisioningSchemeUid { get; set; }

        /// <summary>
        ///     <para type="description">
        ///         Specifies the Uid of the VM Image History record to be deleted.
        ///     </para>
        /// </summary>
        [Parameter(ParameterSetName = ByVMImageHistoryUid,
            Mandatory = true,
            ValueFromPipelineByPropertyName = true)]
        [Parameter(ParameterSetName = ByProvSchemeName,
            Mandatory = false,
            ValueFromPipelineByPropertyName = true)]
        [Parameter(ParameterSetName = ByProvSchemeUid,
            Mandatory = false,
            ValueFromPipelineByPropertyName = true)]
        [StringToGuidConverter]
        public Guid VMImageHistoryUid { get; set; }

        /// <summary>
        /// Outside a PowerShell session there is no bound parameter set, so the value assigned
        /// through the setter is used instead.
        /// </summary>
        internal string ParameterNameSet
        {
            get { return SessionState != null ? ParameterSetName : setName; }
            set { setName = value; }
        }

        protected override ReturnRecord Process()
        {
            ReturnRecord ret = ReturnRecord.CreateRecord(MachineCreationStatus.Success);

            // A history Uid takes priority over the parameter set: when it is given in any set,
            // only that record is removed, even if a scheme name or Uid was also supplied.
            if (VMImageHistoryUid != Guid.Empty)
            {
                VerboseWriter("The uid has been set: " + VMImageHistoryUid);
                ret = Proxy.RemoveProvisionSchemeVMImageHistoryByUid(VMImageHistoryUid, LoggingId);
            }
            else
            {
                // With no history Uid, every record for the scheme is removed. Any other set name
                // leaves ret at Success without calling the service.
                switch (ParameterNameSet)
                {
                    case ByProvSchemeName:
                        VerboseWriter("The prov scheme name and VM image history has been set. : " +
                                      ProvisioningSchemeName);
                        ret = Proxy.RemoveProvisionSchemeVMImageHistoryBySchemeName(ProvisioningSchemeName, LoggingId);
                        break;
                    case ByProvSchemeUid:
                        VerboseWriter("The prov scheme uid and VM image history has been set:. " +
                                      ProvisioningSchemeUid);
                        ret = Proxy.RemoveProvisionSchemeVMImageHistoryBySchemeUid(ProvisioningSchemeUid, LoggingId);
                        break;
                }
            }

            // The service result is returned as is; the default Success record is returned only
            // when no branch made a call.
            return ret;
        }
    }
}
