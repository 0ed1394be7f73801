using System.IO;
using System.Management.Automation;
using System.Reflection;

namespace Obrotro.Configuration.Sdk
{
    /// <summary>
    ///     Defines the configuration information for a Obrotro Configuration snap-in. 
    /// </summary>
    public class ConfigurationSnapIn : PSSnapIn
    {
        /// <summary>
        ///     Gets the configuration snap-in name.
        /// </summary>
        public override string Name
        {
            get
            {
                // PowerShell uses this name to register and add the snap-in, so scripts that load
                // it by name stop working if it changes.
                return "Obrotro.Configuration.Admin.V2";
            }
        }

        /// <summary>
        ///     Gets the configuration snap-in description.
        /// </summary>
        public override string Description
        {
            get
            {
                return "Stores service configuration information.";
            }
        }

        /// <summary>
        ///     Gets the configuration snap-in developer name.
        /// </summary>
        public override string Vendor
        {
            get
            {
                return "Obrotro Systems, Inc.";
            }
        }

        /// <summary>
        ///     Gets the configuration snap-in paths to format files.
        /// </summary>
        public override string[] Formats
        {
            get
            {
                // Formats are found when PowerShell reads the property. Every matching
                // *.Format.ps1xml file next to the assembly is loaded, and an empty folder gives
                // an empty array.
                return Directory.GetFiles(GetInstalledDirectory(), "*.Format.ps1xml");
            }
        }

        /// <summary>
        ///     Gets the configuration snap-in paths to type files. 
        /// </summary>
        public override string[] Types
        {
            get
            {
                // Type files are found the same way, so adding or removing an installed
                // *.Types.ps1xml file changes what is loaded without a rebuild.
                return Directory.GetFiles(GetInstalledDirectory(), "*.Types.ps1xml");
            }
        }

        /// <summary>
        /// The folder that holds the executing assembly. It matches the folder Constants adds as an
        /// assembly search path.
        /// </summary>
        private static string GetInstalledDirectory()
        {
            FileInfo executingLocation = new FileInfo(Assembly.GetExecutingAssembly().Location);
            return executingLocation.DirectoryName;
        }
    }
}
