using System;
using System.Linq;
using Obrotro.Host.Sdk;

namespace Obrotro.MachineCreation.Sdk.Commands
{
    public partial class GetProvSchemeMasterVMImageHistoryCommand
    {
        /// <summary>
        /// Splits a provider path below the hosting units ("XDHyp:\HostingUnits\Unit1\vm.vm\s.snapshot")
        /// into the hosting unit name and the image path inside it ("vm.vm\s.snapshot"); any other
        /// text (a name or wildcard pattern) is the image path as given, with no hosting unit.
        /// </summary>
        private ImagePath NormalizeImagePath(string path)
        {
            var prefix = TaskUtilities.ConstructHostingUnitsPrefix(this.SessionState);
            var normalized = path.EscapeAwareReplace('/', '\\');
            if (!normalized.StartsWith(prefix, StringComparison.OrdinalIgnoreCase))
            {
                return new ImagePath { PartialImagePath = path };
            }

            var parts = Obrotro.Host.Sdk.ProviderHelper.StripDriveAndSplitPath(normalized, prefix);
            return new ImagePath
            {
                HostingUnitName = parts.FirstOrDefault(),
                PartialImagePath = string.Join("\\", parts.Skip(1)).HclEscapeName()
            };
        }
    }
}
