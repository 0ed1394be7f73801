using System;
using System.Configuration.Install;
using System.ComponentModel;

namespace Obrotro.Diagnostics.Tracing
{
    [CLSCompliant(false)]
    [RunInstaller(true)]
    public class ComponentInstaller : Installer
    {
        /// <summary>
        /// Construct a new instance of ComponentInstaller type.
        /// </summary>
        public ComponentInstaller()
            : base()
        {
        }
    }
}
