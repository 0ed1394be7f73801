using System.IO;
using System.Management.Automation;
using System.Reflection;

namespace Obrotro.Storefront.Sdk
{
    /// <summary>
    /// Registers the Storefront cmdlets with Windows PowerShell under the name returned below.
    /// </summary>
    public class StorefrontSnapIn : PSSnapIn
    {
        /// <summary>
        /// Name of SnapIn.
        /// </summary>
        public override string Name
        {
            get
            {
                return "Obrotro.Storefront.Admin.V1";
            }
        }

        /// <summary>
        /// Snapin description.
        /// </summary>
        public override string Description
        {
            get
            {
                return "This Snapin is for interfacing with Storefront";
            }
        }

        /// <summary>
        /// Snapin vendor name.
        /// </summary>
        public override string Vendor
        {
            get
            {
                return "Obrotro Systems, Inc.";
            }
        }

        /// <summary>
        /// Customized format files which allow snapinto show the extended properties.
        /// </summary>
        public override string[] Formats
        {
            get
            {
                // Loads every matching format file next to this assembly. If there are none, the
                // array is empty.
                return Directory.GetFiles(GetInstalledDirectory(), "*.Format.ps1xml");
            }
        }

        /// <summary>
        /// Customized type files which allow snapin to add members to existing .NET types.
        /// </summary>
        public override string[] Types
        {
            get
            {
                // Type files are found the same way as format files, in the assembly's own
                // directory.
                return Directory.GetFiles(GetInstalledDirectory(), "*.Types.ps1xml");
            }
        }

        /// <summary>
        /// Resolved from where this assembly was loaded, not from the current working directory.
        /// </summary>
        private static string GetInstalledDirectory()
        {
            var fileInfo = new FileInfo(Assembly.GetExecutingAssembly().Location);
            return fileInfo.DirectoryName; 
        }
    }
}
