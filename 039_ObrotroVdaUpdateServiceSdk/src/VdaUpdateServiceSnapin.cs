/*
 * Defines the VDA update service PowerShell snap-in and finds its format and type files by
 * scanning the directory the assembly was loaded from.
 */
using System.ComponentModel;
using System.IO;
using System.Management.Automation;
using System.Reflection;

namespace Obrotro.VdaUpdateService.Sdk
{
    [RunInstaller(true)]
    public class VdaUpdateServiceSnapIn : PSSnapIn
    {
        public override string Name => "Obrotro.VdaUpdateService.Admin.V1";

        public override string Description => "This Snapin is for managing the VDA Update Service";

        public override string Vendor => "Obrotro Systems, Inc.";

        /// <summary>
        /// The directory is scanned again on every access. It returns full paths, or an empty array
        /// when no matching file sits next to the assembly.
        /// </summary>
        public override string[] Formats => Directory.GetFiles(GetInstalledDirectory(), "*.Format.ps1xml");

        public override string[] Types => Directory.GetFiles(GetInstalledDirectory(), "*.Types.ps1xml");

        private static string GetInstalledDirectory()
        {
            var fileInfo = new FileInfo(Assembly.GetExecutingAssembly().Location);
            return fileInfo.DirectoryName;
        }
    }
}
