using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Collections;
using System.Configuration.Install;
using Obrotro.Diagnostics.Tracing;

namespace Obrotro.Diagnostics.Tracing
{
    /// <summary>
    /// A TraceModuleInstaller associates a tracing provider with the assembly in which the installer is defined,
    /// typically by inheriting from TraceModuleInstaller and marking the derived class with [TraceModuleAttribute(...)].
    /// 
    /// On install and uninstall, the trace listener of the module (see CtxTraceListener) is installed or removed.
    /// </summary>
    [CLSCompliant(false)]
    public class TraceModuleInstaller : Installer
    {
        /// <summary>
        /// Stays null only when the parameterless constructor returns early, and Install and
        /// Uninstall check for that.
        /// </summary>
        readonly TraceModule m_traceModule;

        /// <summary>Constructs installer instance.</summary>
        /// <param name="moduleName">The module display name.</param>
        public TraceModuleInstaller(string moduleName)
        {
            m_traceModule = new TraceModule(moduleName);

            // A disposable provider from the first TraceModule is disposed and a second module is
            // made, so the installer keeps a provider whose state was set up after the disposal.
            if (m_traceModule.TraceProvider is IDisposable)
            {
                ((IDisposable)m_traceModule.TraceProvider).Dispose();

                // Recreate the trace module as its TraceProvider has changed.
                m_traceModule = new TraceModule(moduleName);
            }

            // Fails construction, and so installation, when no provider could be loaded, rather
            // than installing nothing without notice.
            if(m_traceModule.TraceProvider == null)
            {
                string msg = "Trace module for ModuleName: " + moduleName + " couldn't load a provider.";
                throw new InvalidOperationException(msg);
            }
        }

        /// <summary>Constructs instaler instance.</summary>
        /// <param name="moduleName">The module display name.</param>
        /// <param name="moduleGuid">Associated module GUID.</param>
        public TraceModuleInstaller(string moduleName, string moduleGuid)
        {
            m_traceModule = new TraceModule(moduleName, moduleGuid);

            if (m_traceModule.TraceProvider is IDisposable)
            {
                ((IDisposable)m_traceModule.TraceProvider).Dispose();

                // Recreate the trace module as its TraceProvider has changed.
                m_traceModule = new TraceModule(moduleName, moduleGuid);
            }

            if(m_traceModule.TraceProvider == null)
            {
                string msg = "Trace module for ModuleName: " + moduleName + ", ModuleGuid: " + moduleGuid + " couldn't load a provider.";
                throw new InvalidOperationException(msg);
            }
        }

        /// <summary>Constructs the installer instance.</summary>
        public TraceModuleInstaller()
        {
            Type type = GetType();

            object[] attributes = type.GetCustomAttributes(typeof(TraceModuleAttribute), false);            
            // The attribute check excludes inherited attributes, so each derived installer must
            // carry its own TraceModuleAttribute.
            if (attributes == null || attributes.Length == 0)
            {
                // The base type itself or a development environment is let through with no trace
                // module, so Install and Uninstall do nothing.
                if (type == typeof(TraceModuleInstaller) || DebuggerSupport.IsDevEnv)
                {
                    return;
                }
                throw new InvalidOperationException("Trace module installer type: " + type.FullName + " should be marked with [TraceModuleAttribute(...)]");
            }

            // from TraceModuleAttribute
            m_traceModule = new TraceModule(type);

            if (m_traceModule.TraceProvider is IDisposable)
            {
                ((IDisposable) m_traceModule.TraceProvider).Dispose();

                // Recreate the trace module as its TraceProvider has changed.
                m_traceModule = new TraceModule(type);
            }

            if(m_traceModule.TraceProvider == null)
            {
                string msg = "Trace module for type: " + type.FullName + " couldn't load a provider.";
                throw new InvalidOperationException(msg);
            }
        }

        /// <summary>Called when when the trace module is being installed.
        /// Installs the trace listener of the module, if any.</summary>
        public virtual void Install()
        {
            // Only CtxTraceListener providers have a listener to install; any other provider is
            // skipped.
            var provider = m_traceModule != null ? m_traceModule.TraceProvider as CtxTraceListener : null;
            if (provider != null)
            {
                provider.Install(CreateLogger());
            }
        }

        /// <summary>Called when when the trace module is being uninstalled.
        /// Removes the trace listener of the module, if any.</summary>
        public virtual void Uninstall()
        {
            var provider = m_traceModule != null ? m_traceModule.TraceProvider as CtxTraceListener : null;
            if (provider != null)
            {
                provider.Uninstall(CreateLogger());
            }
        }

        // Overrides
        public override void Install(IDictionary stateSaver)
        {
            // The base installer runs first, so nested installers finish before this module's
            // listener is installed.
            base.Install(stateSaver);

            Install();
        }

        public override void Uninstall(IDictionary savedState)
        {
            // The base uninstall runs first, before the listener is removed.
            base.Uninstall(savedState);

            Uninstall();
        }

        /// <summary>
        /// Installer Context is null when not run through the installation framework, and output
        /// then goes to the console.
        /// </summary>
        private IInstallerLogger CreateLogger()
        {
            if (Context != null)
            {
                return new ContextLogger(Context);
            }

            return new ConsoleLogger();
        }
    }
}
