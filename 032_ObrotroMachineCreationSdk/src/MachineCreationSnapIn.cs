using System.IO;
using System.Management.Automation;
using System.Reflection;

/// @file MachineCreationSnapIn.cs
namespace Obrotro.MachineCreation.Sdk
{
    /// <summary>
    ///     A PowerShell Snap-In that includes the Obrotro Machine Creation PowerShell Cmdlets
    /// </summary>
    public class MachineCreationSnapIn : PSSnapIn
    {
        #region Snap-In Properties

        /// <summary>
        ///     Provides the name of the snap-in.
        /// </summary>
        public override string Name
        {
            // This is the name PowerShell registers the snap-in under, so changing it breaks any
            // script that adds the snap-in by name.
            get
            {
                return "Obrotro.MachineCreation.Admin.V2";
            }
        }

        /// <summary>
        ///     Provides the description of the snap-in.
        /// </summary>
        public override string Description
        {
            get
            {
                return "Creates new Virtual Machines";
            }
        }

        /// <summary>
        ///     Provides the vendor of the snap-in.
        /// </summary>
        public override string Vendor
        {
            get
            {
                return @"Obrotro Systems, Inc.";
            }
        }

        /// <summary>
        ///     Provides the list of formats contained in the snap-in.
        /// </summary>
        public override string[] Formats
        {
            get
            {
                // Every format file next to the assembly is loaded. Adding or removing a
                // *.Format.ps1xml file in that folder changes what gets loaded, without any code
                // change.
                return Directory.GetFiles(GetInstalledDirectory(), "*.Format.ps1xml");
            }
        }

        /// <summary>
        ///     Provides the list of types contained in the snap-in.
        /// </summary>
        public override string[] Types
        {
            get
            {
                // The same folder scan applies to type files.
                return Directory.GetFiles(GetInstalledDirectory(), "*.Types.ps1xml");
            }
        }


        #endregion Snap-In Properties

        /// <summary>
        ///     Returns the directory where the snap-in is installed.
        /// </summary>
        /// <returns>The directory where the snap-in is installed</returns>
        private static string GetInstalledDirectory()
        {
            // The location comes from the executing assembly, so the files are looked up wherever
            // this DLL was loaded from, not in the current directory.
            var fi = new FileInfo(Assembly.GetExecutingAssembly().Location);
            return fi.DirectoryName;
        }
    }
}
