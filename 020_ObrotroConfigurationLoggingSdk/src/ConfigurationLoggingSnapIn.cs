/*
 * Registers a PowerShell snap-in and supplies its formatting and type-extension files by scanning
 * the folder the executing assembly was loaded from.
 */
using System.IO;
using System.Management.Automation;
using System.Reflection;

namespace Obrotro.ConfigurationLogging.Sdk
{
    public class ConfigurationLoggingSnapIn : PSSnapIn
    {
        public override string Name => "Obrotro.ConfigurationLogging.Admin.V1";

        public override string Description => "This Snapin is for managing configuration logging";

        public override string Vendor => "Obrotro Systems, Inc.";

        /// <summary>
        /// Each read rescans that folder, so every matching ps1xml file beside the assembly is
        /// picked up; an empty folder gives an empty array.
        /// </summary>
        public override string[] Formats => Directory.GetFiles(GetInstalledDirectory(), "*.Format.ps1xml");

        public override string[] Types => Directory.GetFiles(GetInstalledDirectory(), "*.Types.ps1xml");

        private static string GetInstalledDirectory()
        {
            var assemblyFileInfo = new FileInfo(Assembly.GetExecutingAssembly().Location);
            return assemblyFileInfo.DirectoryName;
        }
    }
}
