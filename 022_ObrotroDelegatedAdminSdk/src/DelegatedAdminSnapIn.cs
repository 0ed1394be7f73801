using System.ComponentModel;
using System.Management.Automation;
using System.Reflection;

namespace Obrotro.DelegatedAdmin.Sdk
{
    /// <summary>Describes the Delegated Admin cmdlet snap-in.</summary>
    [RunInstaller(true)]
    public class DelegatedAdminSnapIn : PSSnapIn
    {
        /// <summary>Returns the name of the snap-in.</summary>
        public override string Name { get { return "Obrotro.DelegatedAdmin.Admin.V1"; } }

        /// <summary>Returns a brief description of the snap-in.</summary>
        public override string Description { get { return "This Snapin is for managing Delegated Administration"; } }

        /// <summary>Returns the vendor name for the snap-in.</summary>
        public override string Vendor { get { return "Obrotro Systems, Inc."; } }

        /// <summary>Formats.</summary>
        public override string[] Formats { get { return System.IO.Directory.GetFiles(GetInstalledDirectory(), "*.Format.ps1xml"); } }

        /// <summary>Types.</summary>
        public override string[] Types { get { return System.IO.Directory.GetFiles(GetInstalledDirectory(), "*.Types.ps1xml"); } }

        /// <summary>Find the location of the executing binary.</summary>
        /// <returns>The file path.</returns>
        static string GetInstalledDirectory()
        {
            // The ps1xml files are expected beside the snap-in binary. The location of the
            // executing assembly is used so the lookup does not depend on the current directory.
            var commonSnapInLoadFile = new System.IO.FileInfo(Assembly.GetExecutingAssembly().Location);
            // GetFiles returns an empty array when nothing matches, so a missing format or type
            // file loads no formatting. It does not fail.
            return commonSnapInLoadFile.DirectoryName;
        }
    }
}
