using System.Management.Automation;
using System.Reflection;
using System.IO;

namespace Obrotro.AppLibrary.Sdk
{
    /// <summary>
    /// Powershell snap-in
    /// </summary>
    public class AppLibrarySnapIn : PSSnapIn
    {
        /// <summary>
        /// The name of the SnapIn
        /// </summary>
        public override string Name
        {
            get
            {
                // This is the name the snap-in registers under, so renaming it changes what users
                // pass to Add-PSSnapin.
                return "Obrotro.AppLibrary.Admin.V1";
            }
        }

        /// <summary>
        /// The description of the SnapIn
        /// </summary>
        public override string Description
        {
            get
            {
                return "PowerShell snap-in for managing the AppLibrary";
            }
        }

        /// <summary>
        /// The vendor that supplies the SnapIn
        /// </summary>
        public override string Vendor
        {
            get
            {
                return "Obrotro Systems, Inc.";
            }
        }

        /// <summary>
        /// Gets the formats (.Format.ps1xml) file names for this SnapIn
        /// </summary>
        public override string[] Formats
        {
            get
            {
                // Every matching format file in the assembly's folder is loaded, so a stray copy
                // there is picked up too; none found yields an empty array.
                return Directory.GetFiles(GetInstalledDirectory(), "*.Format.ps1xml");
            }
        }

        /// <summary>
        /// Gets the type (.Types.ps1xml) file names for this SnapIn
        /// </summary>
        public override string[] Types
        {
            get
            {
                // Same folder scan as Formats, so type files must sit beside the assembly rather
                // than in a subfolder.
                return Directory.GetFiles(GetInstalledDirectory(), "*.Types.ps1xml");
            }
        }

        /// <summary>
        /// Gets the installing directory
        /// </summary>
        private static string GetInstalledDirectory()
        {
            // Location is the path the assembly was loaded from, which ties the ps1xml lookup to
            // where the DLL actually lives.
            FileInfo fileInfo = new FileInfo(Assembly.GetExecutingAssembly().Location);
            return fileInfo.DirectoryName;
        }
    }
}
