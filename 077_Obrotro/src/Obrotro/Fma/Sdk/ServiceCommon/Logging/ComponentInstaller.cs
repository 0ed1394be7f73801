namespace Obrotro.Fma.Sdk.ServiceCommon.Logging
{
    using System.Configuration.Install;

    /// <summary>
    /// The component installer.
    /// </summary>
    [System.ComponentModel.RunInstaller(true)]
    public sealed class ComponentInstaller : Installer
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ComponentInstaller" /> class.
        /// </summary>
        public ComponentInstaller()
        {
            // RunInstaller(true) lets the install tools find this class; each child added here
            // runs as part of the same install.
            this.Installers.Add(new SplunkTraceModuleInstaller());
        }
    }
}
