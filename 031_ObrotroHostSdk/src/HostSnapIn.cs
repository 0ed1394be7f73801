namespace Obrotro.Host.Sdk
{
    using System.IO;
    using System.Management.Automation;
    using System.Reflection;
    using System.ServiceModel;
    using System.ServiceModel.Channels;

    using Obrotro.Fma.Sdk.CommonCmdlets;
    using Obrotro.Xaxd.Wcf.Client.Models;

    /// <summary>
    /// The HostSnapIn class, snap in for Obrotro RalveVan Host Service. Contains format and type registrations for HSD data.
    /// </summary>
    public class HostSnapIn : PSSnapIn
    {
        #region Public Methods and Operators
        /// <summary>
        /// Gets the name of the snap in as registered with system
        /// </summary>
        public override string Name
        {
            get
            {
                return "Obrotro.Host.Admin.V2";
            }
        }

        /// <summary>
        /// Gets the friendly description of this snap in
        /// </summary>
        public override string Description
        {
            get
            {
                return "Manages Hosts, and Hypervisor Connections";
            }
        }

        /// <summary>
        /// Gets the vendor information for this snap in 
        /// </summary>
        public override string Vendor
        {
            get
            {
                return "Obrotro Systems, Inc.";
            }
        }

        /// <summary>
        /// Gets a list of format files defining how HSD data should be presented on CLI 
        /// </summary>
        public override string[] Formats
        {
            get
            {
                // Format files are found at load time by pattern in the assembly's own folder, so
                // a new *.Format.ps1xml placed there is registered without a code change, and a
                // missing folder throws.
                return Directory.GetFiles(GetInstalledDirectory(), "*.Format.ps1xml");
            }
        }

        /// <summary>
        /// Gets a list of type files defining how HSD data should be treated by CLI 
        /// </summary>
        public override string[] Types
        {
            get
            {
                // Type files follow the same rule as format files: every *.Types.ps1xml next to
                // the assembly is loaded.
                return Directory.GetFiles(GetInstalledDirectory(), "*.Types.ps1xml");
            }
        }

        #endregion

        #region Methods
        /// <summary>
        /// Returns the directory containing this assembly
        /// </summary>
        /// <returns>
        /// Path as string
        /// </returns>
        private static string GetInstalledDirectory()
        {
            // The location is that of this assembly, not the host process, so files are found
            // wherever the snap-in is installed.
            var fi = new FileInfo(Assembly.GetExecutingAssembly().Location);
            return fi.DirectoryName;
        }
        #endregion
    }
}
