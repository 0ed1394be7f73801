/*
 * Registers the Monitor admin cmdlets as a PowerShell snap-in with a fixed name, description and
 * vendor. It also points PowerShell at the format and type files that sit beside the snap-in
 * assembly.
 */
using System.IO;
using System.Management.Automation;
using System.Reflection;


#pragma warning disable 1591
namespace Obrotro.Monitor.Sdk
{
    public class MonitorSnapIn : PSSnapIn
    {
        public override string Name
        {
            get { return "Obrotro.Monitor.Admin.V1"; }
        }
        public override string Description
        {
            get { return "This Snapin is for managing the FMA Monitor Service"; }
        }
        public override string Vendor
        {
            get { return "Obrotro Systems, Inc."; }
        }

        public override string[] Formats
        {
            get
            {
                var filePattern = "*.Format.ps1xml";
                // The folder is scanned on each read, so added or removed files are seen. GetFiles
                // gives full paths, returns an empty array when nothing matches, and guarantees no
                // order.
                string[] formatFiles = Directory.GetFiles(GetInstalledDirectory(), filePattern);

                return formatFiles;
            }
        }

        public override string[] Types
        {
            get
            {
                var filePattern = "*.Types.ps1xml";
                string[] typesFiles = Directory.GetFiles(GetInstalledDirectory(), filePattern);

                return typesFiles;
            }
        }

        private static string GetInstalledDirectory()
        {
            var snapInLocation = new FileInfo(Assembly.GetExecutingAssembly().Location);
            return snapInLocation.DirectoryName;
        }
    }
}
