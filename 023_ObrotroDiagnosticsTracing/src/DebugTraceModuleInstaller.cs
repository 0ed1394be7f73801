using System;
using System.Collections;
using System.Configuration.Install;
using Obrotro.Diagnostics.Tracing;

namespace Obrotro.Diagnostics.Tracing
{
    /// <summary>
    /// Installer counterpart of <see cref="TraceModuleInstaller"/> for debug-only trace modules.
    /// It does not install any tracing.
    /// </summary>
    [CLSCompliant(false)]
    public class DebugTraceModuleInstaller : Installer
    {
        /// <summary>
        /// Never assigned; every constructor is empty, so this installer holds no trace module.
        /// </summary>
        readonly DebugTraceModule m_traceModule;

        /// <summary>Constructs installer instance.</summary>
        /// <param name="moduleName">The module display name.</param>
        public DebugTraceModuleInstaller(string moduleName)
        {
        }

        /// <summary>Constructs instaler instance.</summary>
        /// <param name="moduleName">The module display name.</param>
        /// <param name="moduleGuid">Associated module GUID.</param>
        public DebugTraceModuleInstaller(string moduleName, string moduleGuid)
        {
        }

        /// <summary>Constructs the installer instance.</summary>
        public DebugTraceModuleInstaller()
        {
        }

        /// <summary>Called when when the trace module is being installed. Does nothing.</summary>
        public virtual void Install()
        {
        }

        /// <summary>Called when when the trace module is being uninstalled. Does nothing.</summary>
        public virtual void Uninstall()
        {
        }

        // Overrides
        public override void Install(IDictionary stateSaver)
        {
            // Only the base installer runs; nothing specific to this module is installed or
            // removed.
            base.Install(stateSaver);
        }

        public override void Uninstall(IDictionary savedState)
        {
            base.Uninstall(savedState);
        }
    }
}
