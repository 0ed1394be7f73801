using System.ComponentModel; // Attributes for defining how a module will be installed
using System.Management.Automation; // Windows PowerShell assembly
using Obrotro.Sdk.Proxy.Base;

namespace Obrotro.Sdk.Proxy
{
    /// <summary>
    /// Registered as a Windows PowerShell snap-in. RunInstaller lets the installer utility register
    /// it, and Name is the identifier that Add-PSSnapin loads.
    /// </summary>
    [RunInstaller(true)]
    public class SnapIn : PSSnapIn
    {
        /// <summary>
        /// Gets the name of this SnapIn.
        /// </summary>
        public override string Name => "Obrotro.Sdk.Proxy.V1";

        /// <summary>
        /// Gets vendor information for this SnapIn.
        /// </summary>
        public override string Vendor => "Obrotro Systems, Inc.";

        /// <summary>
        /// Gets a description of this SnapIn.
        /// </summary>
        public override string Description => "Obrotro SDK Proxy PowerShell SnapIn";
    }
}
