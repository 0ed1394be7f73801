/*
 * Lists image version specs through the shared get-cmdlet base, with each declared parameter
 * usable as a filter. Before the base conversion runs, it rewrites the master image path of each
 * returned spec. The prefix set is built once from the session state. Non-spec values and specs
 * without a path pass through untouched.
 */
using System;
using System.Management.Automation;
using Obrotro.Fma.Sdk.Filtering;
using Obrotro.MachineCreation.Sdk.Utilities;

namespace Obrotro.MachineCreation.Sdk.Commands
{
    [Cmdlet(VerbsCommon.Get, "ProvImageVersionSpec")]
    [OutputType(typeof(ImageVersionSpec))]
    public class GetProvImageVersionSpecCommand : CommonGetCmdletBase
    {
        [Parameter(Mandatory = false, Position = 1)]
        [FilterParameter]
        public Guid ImageVersionSpecUid { get; set; }

        [Parameter(Mandatory = false)]
        [FilterParameter]
        public Guid ImageVersionUid { get; set; }

        [Parameter(Mandatory = false)]
        [FilterParameter]
        public int ImageVersionNumber { get; set; }

        [Parameter(Mandatory = false)]
        [FilterParameter]
        public string ImageDefinitionName { get; set; }

        protected override object[] PerformClientSideConversion(object[] values)
        {
            var hostingUnits = TaskUtilities.ConstructHostingUnitsPrefix(SessionState);
            foreach (var value in values)
            {
                var imageProvVersionSpec = value as ImageVersionSpec;
                if (imageProvVersionSpec != null && !string.IsNullOrEmpty(imageProvVersionSpec.MasterImagePath))
                {
                    // The spec's own hosting unit name picks which prefix is added, so specs from
                    // different units in one result get different prefixes. The object is changed
                    // in place, so the same array is then handed to the base.
                    imageProvVersionSpec.MasterImagePath = TaskUtilities.AddHostProviderPrefix(imageProvVersionSpec.MasterImagePath, hostingUnits, imageProvVersionSpec.HostingUnitName);
                }
            }
            return base.PerformClientSideConversion(values);
        }
    }
}
