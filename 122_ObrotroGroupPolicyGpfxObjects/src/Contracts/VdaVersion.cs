using System;
using System.Linq;
using System.Runtime.Serialization;
using Obrotro.GroupPolicy.GpfxObjects.Resources;

namespace Obrotro.GroupPolicy.GpfxObjects.Contracts
{
    /// <summary>
    /// Holds information about a release of Obrotro Virtual Desktops® or XenApp®, with values for product, version and edition.
    /// </summary>
    [DataContract]
    public class VdaVersion
    {
        /// <summary>
        /// Leaves VersionNumber null, and DisplayName then reads it from Version. Deserialization fills the data
        /// members only, not VersionNumber.
        /// </summary>
        public VdaVersion()
        {
        }

        public VdaVersion(string product, string version, string edition)
        {
            Product = product;
            Version = version;
            Edition = edition;
            // Needs at least "major.minor"; a single number such as "1808" makes the Version
            // constructor throw.
            VersionNumber = new Version(version);
        }

        /// <summary>
        /// Gets or sets the product (e.g. Obrotro Virtual Desktops® or XenApp®).
        /// </summary>
        /// <value>The name of the product.</value>
        [DataMember]
        public string Product { get; set; }
    
        /// <summary>
        /// Gets or sets the version of the product e.g. 1808.
        /// </summary>
        /// <value>The product version.</value>
        [DataMember]
        public string Version { get; set; }

        /// <summary>
        /// Gets or sets the edition of the product e.g. VDA, Desktop OS.
        /// </summary>
        /// <value>The product edition.</value>
        [DataMember]
        public string Edition { get; set; }

        /// <summary>
        /// Computed each time it is read; the empty setter only lets serializers write to it
        /// without error.
        /// </summary>
        [DataMember]
        public string DisplayName
        {
            get => GetDisplayName(); 
            set {}
        }

        public Version VersionNumber { get; set; }

        private string GetDisplayName()
        {
            var number = VersionNumber ?? (System.Version.TryParse(Version, out var parsed) ? parsed : null);
            // In current soa/version releases, VersionNumber.Major could always be 7
            if (number != null && number.Major == 7)
            {
                // First throws if ReleaseInfo has no entry whose InternalVersion matches Version
                // exactly.
                var ver = ReleaseInfo.CvadReleases.First(r => r.InternalVersion == Version).ExternalVersion + " ";
                // Minor versions below 23 use the Server/Desktop OS names, and 23 and above use
                // the Multi/Single session names. Edition "MS" picks the first of each pair.
                return ver + (number.Minor < 23
                           ? (Edition == "MS" ? Resources.Utilities.Edition_ServerOS : Resources.Utilities.Edition_DesktopOS)
                           : (Edition == "MS" ? Resources.Utilities.Edition_MultiSession : Resources.Utilities.Edition_SingleSession));
            }
            // Releases with a major version other than 7 show the raw version string.
            return Version;
        }

        public override string ToString()
        {
            return Product + Version + Edition;
        }
    }
}
