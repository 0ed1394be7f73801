using System.ComponentModel;
using System.Configuration.Install;

namespace Obrotro.Fma.Sdk.ServiceCommon.Logging
{
    /// <summary>
    /// This class is needed to install Logging assembly files to the system
    /// to modify system knowledge base.
    /// </summary>
    [RunInstaller(true)]
    public sealed class ComponentInstaller : Installer
    {
        /// <summary>
        /// Runs when an install tool processes this assembly, because the class carries
        /// RunInstaller(true).
        /// </summary>
        public ComponentInstaller(): base()
        {
            // Adds the trace module installer as a child, so installing this assembly also
            // installs it.
            Installers.Add(new SplunkTraceModuleInstaller());
        }

    }

}
