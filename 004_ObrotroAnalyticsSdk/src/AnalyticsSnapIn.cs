using System.IO;
using System.Management.Automation;
using System.Reflection;

namespace Obrotro.Analytics.Sdk
{
    /// <summary>
    /// This Snapin is exposing the cmdlets for this service.
    /// </summary>
    public class AnalyticsSnapIn : PSSnapIn
    {
        /// <summary>
        /// Returns the name for the Snapin.
        /// </summary>
        public override string Name => "Obrotro.Analytics.Admin.V1";

        /// <summary>
        /// This method returns the file containing the descriptions of the snapin formating.
        /// </summary>
        public override string[] Formats => Directory.GetFiles(GetInstalledDirectory(), "*.Format.ps1xml");

        /// <summary>
        /// This methods returns the file containing the descriptions of the snapin types.
        /// </summary>
        public override string[] Types => Directory.GetFiles(GetInstalledDirectory(), "*.Types.ps1xml");

        /// <summary>
        /// Returns the description of what the snapin is for.
        /// </summary>
        public override string Description => "This Snapin is for managing the Analytics service";

        /// <summary>
        /// Returns the vendor's name.
        /// </summary>
        public override string Vendor => "Obrotro Systems, Inc.";

        /// <summary>
        /// Return where the assemblies for this service is located.
        /// </summary>
        /// <returns></returns>
        private static string GetInstalledDirectory()
        {
            // The format and type file lists are built by scanning this folder, so they only find
            // ps1xml files installed next to this assembly.
            FileInfo file = new FileInfo(Assembly.GetExecutingAssembly().Location);
            // DirectoryName is the folder of the loaded assembly file, not the current working
            // directory of the PowerShell session.
            return file.DirectoryName;
        }
    }
}
