namespace Obrotro.ADIdentity.Sdk
{
    using System.IO;
    using System.Management.Automation;
    using System.Reflection;

    /// <summary>
    /// Class ADIdentitySnapIn.
    /// </summary>
    public class ADIdentitySnapIn : System.Management.Automation.PSSnapIn
    {
        #region Properties

        /// <summary>
        /// Gets the name.
        /// </summary>
        /// <value>The name.</value>
        public override string Name
        {
            get
            {
                // The snap-in name is the key PowerShell uses to register and load it, so changing
                // it breaks existing Add-PSSnapin calls.
                return "Obrotro.ADIdentity.Admin.V2";
            } 
        }

        /// <summary>
        /// Gets the description.
        /// </summary>
        /// <value>The description.</value>
        public override string Description
        {
            get
            {
                return "Manages Active Directory Computer Accounts";
            }
        }

        /// <summary>
        /// Gets the vendor.
        /// </summary>
        /// <value>The vendor.</value>
        public override string Vendor
        {
            get
            {
                return "Obrotro Systems, Inc.";
            }
        }

        /// <summary>
        /// Gets the format files.
        /// </summary>
        /// <value>The format files.</value>
        public override string[] Formats
        {
            get
            {
                // Format files are found by pattern at load time, so any *.Format.ps1xml placed
                // beside the assembly is picked up without listing it here.
                return Directory.GetFiles(GetInstalledDirectory(), "*.Format.ps1xml");
            }
        }

        /// <summary>
        /// Gets the type files.
        /// </summary>
        /// <value>The type files.</value>
        public override string[] Types
        {
            get
            {
                // Type files are discovered the same way; a missing directory makes
                // Directory.GetFiles throw rather than return an empty array.
                return Directory.GetFiles(GetInstalledDirectory(), "*.Types.ps1xml");
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Gets the directory the snap-in assembly is installed in.
        /// </summary>
        /// <returns>The installation directory.</returns>
        private static string GetInstalledDirectory()
        {
            // The directory comes from the executing assembly's location, not the host's current
            // directory, so files resolve relative to where the snap-in is installed.
            var fileInfo = new FileInfo(Assembly.GetExecutingAssembly().Location);
            return fileInfo.DirectoryName;
        }

        #endregion Methods
    }
}
