/*
 * Sends role configuration text to the service for import, along with Force as a bool and the
 * logging id. The text comes from Content, which can be piped in, or from the one file that Path
 * resolves to.
 */
using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Fma.Sdk.Utilities;
using System.IO;
using System.Linq;
using System.Management.Automation;

namespace Obrotro.DelegatedAdmin.Sdk.Commands
{
    [Cmdlet(VerbsData.Import, "AdminRoleConfiguration")]
    public class ImportAdminRoleConfigurationCommand : LoggingCmdletBase
    {
        [Parameter(ParameterSetName = "Path", Position = 1, Mandatory = true)]
        [Alias("PSPath")]
        public string Path { get; set; }

        [Parameter(ParameterSetName = "Content", ValueFromPipeline = true, Mandatory = true)]
        public string Content { get; set; }

        [Parameter(Mandatory = false)]
        public SwitchParameter Force { get; set; }

        protected override ReturnRecord Process()
        {
            if (ParameterSetName.Equals("Path"))
            {
                // Resolving a PowerShell path can expand wildcards into many files. For example, a
                // pattern that matches two files fails with SingleFileRequired, and one matching
                // none fails with InvalidPath, so exactly one file is ever read.
                var paths = SessionState.Path.GetResolvedProviderPathFromPSPath(Path, out ProviderInfo _);
                if (paths.Count == 0)
                {
                    return ReturnRecord.CreateRecord(DelegatedAdminStatus.InvalidPath);
                }
                if (paths.Count > 1)
                {
                    return ReturnRecord.CreateRecord(DelegatedAdminStatus.SingleFileRequired);
                }
                // Overwriting Content lets the single proxy call below serve both parameter sets.
                Content = File.ReadAllText(paths.First());
            }

            return Proxy.ImportRoleConfiguration(Content, Force.ToBool(), LoggingId);
        }
    }
}
