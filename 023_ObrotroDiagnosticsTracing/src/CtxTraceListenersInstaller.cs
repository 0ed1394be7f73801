/*
 * Installs, uninstalls and applies CtxTraceListener-based listeners declared in an application
 * config file. ScanListenerCollections reads the XML and walks the trace listeners, the shared
 * listeners and each source's listeners. ScanListenerChildNodes keeps only elements whose type
 * resolves into this assembly, and CreateCtxTaceListener builds, names, configures and initializes
 * each one before a callback installs, uninstalls or collects it. ApplyAppConfigFile instead
 * rebuilds Trace.Listeners from the trace listeners section, and the Installer overrides run the
 * same scans under the installer framework with a context logger. The static methods fall back to
 * the running executable's config file when given no path.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration.Install;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Xml;

namespace Obrotro.Diagnostics.Tracing
{
    [System.CLSCompliant(false)]
    public class CtxTraceListenersInstaller : Installer
    {
        /// <summary>
        /// Config file beside the assembly of the runtime type, e.g. C:\app\Foo.dll gives
        /// C:\app\Foo.dll.config; a derived installer in another assembly therefore points at that
        /// assembly's file.
        /// </summary>
        protected string AssemblyConfigFileName => GetType().Assembly.Location + ".config";

        /// <summary>
        /// The running executable's config path with "vshost.exe" replaced by "exe", e.g.
        /// App.vshost.exe.config becomes App.exe.config.
        /// </summary>
        protected static string AppDomainConfigFileName => System.Configuration.ConfigurationManager.OpenExeConfiguration(System.Configuration.ConfigurationUserLevel.None).FilePath.Replace("vshost.exe", "exe");

        /// <summary>
        /// A Logs folder beside the assembly with a trailing backslash, e.g. C:\app\Foo.dll gives
        /// C:\app\Logs\.
        /// </summary>
        protected string BuildLogsFolder()
        {
            var location = GetType().Assembly.Location;
            var extension = Path.GetExtension(location);
            return Path.GetDirectoryName (location.Substring(0, location.Length - extension.Length)) + @"\Logs\";
        }

        /// <summary>
        /// For example, ".log" with C:\app\Foo.dll gives C:\app\Logs\Foo.log, while null, empty or
        /// "log" without the dot throws ArgumentException.
        /// </summary>
        protected string BuildLogFileName(string extension)
        {
            if (string.IsNullOrEmpty(extension) || !extension.StartsWith(".", StringComparison.Ordinal)) {
                throw new ArgumentException("Extension must start with a dot");
            }

            var currentAssemblyPath = GetType().Assembly.Location;
            var extensionNominal = Path.GetExtension(currentAssemblyPath);
            var root = currentAssemblyPath.Substring (0, currentAssemblyPath.Length - extensionNominal.Length);

            return Path.GetDirectoryName(root) + @"\Logs\" + Path.GetFileName(root) + extension;
        }

        public void Install()
        {
            // Resolves to the static Install, passing this assembly's config file.
            Install (AssemblyConfigFileName);
        }

        /// <summary>
        /// Each configured listener is installed and then disposed by the using block. If any step
        /// throws, the static Uninstall is tried on the same file to undo the partial install, with
        /// its own failure only traced, and the original exception is rethrown.
        /// </summary>
        public static void Install (string appConfigFile = null)
        {
            if (appConfigFile == null) {
                appConfigFile = AppDomainConfigFileName;
            }
            try {
                var logger = new ConsoleLogger();
                ScanListenerCollections(logger, appConfigFile, ctxListener => {
                    using (ctxListener) {
                        ctxListener.Install(logger);
                    }
                });
            } catch {
                try {
                    Uninstall(appConfigFile);
                }
                catch (Exception ex) {
                    TraceModules.System.TraceError(ex.ToString());
                }
                throw;
            }
        }

        public void Uninstall()
        {
            Uninstall (AssemblyConfigFileName);
        }

        public static IEnumerable<ITraceProvider> GetTraceProviders(string appConfigFile = null)
        {
            if (appConfigFile == null) {
                appConfigFile = AppDomainConfigFileName;
            }

            var providers = new List<ITraceProvider>();
            // NullLogger discards the scan messages. The listeners are kept, not disposed, so the
            // caller owns them, and each must implement ITraceProvider or the cast throws
            // InvalidCastException.
            ScanListenerCollections(new NullLogger (), appConfigFile, ctxListener => {
                providers.Add((ITraceProvider)(object)ctxListener);
            });

            return providers;
        }

        /// <summary>
        /// Throws <seealso cref="ArgumentException"/>
        /// </summary>
        public static void Uninstall (string appConfigFile = null, bool removeAppConfig = false)
        {
            if (appConfigFile == null) {
                appConfigFile = AppDomainConfigFileName;
            }

            // Works on a snapshot of Trace.Listeners walked backwards, so removing entries can't
            // disturb the loop; ConsoleProvider instances stay, and the others are disposed, with
            // failures ignored, and removed before the config is scanned.
            var listeners = new TraceListener[Trace.Listeners.Count];
            Trace.Listeners.CopyTo(listeners, 0);
            for (int n = listeners.Length - 1; n >= 0; --n) {
                var ctxListener = listeners [n] as CtxTraceListener;
                if (ctxListener != null && !(ctxListener is ConsoleProvider)) {
                    try {
                        ctxListener.Dispose();
                    } catch {}
                    Trace.Listeners.Remove(ctxListener);
                }
            }

            var logger = new ConsoleLogger();
            // Each configured listener then gets a fresh instance whose Uninstall hook runs before
            // the instance is disposed.
            ScanListenerCollections(logger, appConfigFile, ctxListener => {
                using (ctxListener) {
                    ctxListener.Uninstall(logger);
                }
            });

            // The config file is deleted only on request, and a failed delete is traced without
            // stopping the uninstall.
            if (removeAppConfig && File.Exists(appConfigFile)) {
                try {
                    File.Delete(appConfigFile);
                }
                catch (Exception ex) {
                    TraceModules.System.TraceError(ex.ToString());
                }
            }
        }

        /// <summary>
        /// Initializes every CtxTraceListener now in Trace.Listeners so that its enabled attribute
        /// is read, then disposes and removes each disabled one. The finally removes it even when
        /// Dispose throws; that exception then propagates and the remaining listeners are not
        /// visited.
        /// </summary>
        public void ApplyEnabledAttribute()
        {
            var listeners = new TraceListener[Trace.Listeners.Count];
            Trace.Listeners.CopyTo(listeners, 0);
            for (int n = listeners.Length - 1; n >= 0; --n) {
                var ctxListener = listeners [n] as CtxTraceListener;
                if (ctxListener != null) {
                    ctxListener.InitializeListenerIfNeeded();
                    if (!ctxListener.Enabled) {
                        try {
                            ctxListener.Dispose();
                        }
                        finally {
                            Trace.Listeners.Remove(ctxListener);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Throws <seealso cref="ArgumentException"/>
        /// </summary>
        public void ApplyAppConfigFile()
        {
            ApplyAppConfigFile (AssemblyConfigFileName);
        }

        /// <summary>
        /// Throws <seealso cref="ArgumentException"/>
        /// </summary>
        public static void ApplyAppConfigFile (string appConfigFile = null)
        {
            if (appConfigFile == null) {
                appConfigFile = AppDomainConfigFileName;
            }

            IInstallerLogger logger = new ConsoleLogger ();
            logger.LogMessage ();
            logger.LogMessage ("appConfigFile={0}", appConfigFile);

            // Shared declarations keyed by name ignoring case, so a reference <add name="X"/>
            // matches a declaration named "x"; two declarations whose names differ only in case
            // make Add throw ArgumentException.
            var sharedListeners = new Dictionary<string, XmlNode> (StringComparer.OrdinalIgnoreCase);

            // A null XmlResolver keeps the loader from resolving external resources; unlike
            // ScanListenerCollections, a missing file throws here.
            var xmlDocument = new XmlDocument {XmlResolver = null };
            xmlDocument.Load(appConfigFile);

            var sharedListenersNode = xmlDocument.DocumentElement.SelectSingleNode("/configuration/system.diagnostics/sharedListeners");
            // Only elements that carry both a name and a type count as declarations.
            if (sharedListenersNode != null && sharedListenersNode.ChildNodes != null) {
                foreach (XmlNode childNode in sharedListenersNode.ChildNodes) {
                    if (childNode is XmlElement) {
                        var nameAttribute = childNode.Attributes["name"];
                        if (nameAttribute != null && childNode.Attributes["type"] != null) {
                            sharedListeners.Add(nameAttribute.Value, childNode);
                        }
                    }
                }
            }

            var traceListenersNode = xmlDocument.DocumentElement.SelectSingleNode("/configuration/system.diagnostics/trace/listeners");
            if (traceListenersNode != null && traceListenersNode.ChildNodes != null) {
                // Trace.Listeners is cleared only when this section exists, which also drops
                // listeners added earlier, such as the default one; without the section it is left
                // unchanged.
                Trace.Listeners.Clear();
                foreach (XmlNode childNode in traceListenersNode.ChildNodes) {
                    // Only <add> elements are processed, so <remove> and <clear> have no effect
                    // here.
                    if (childNode is XmlElement && childNode.Name.Equals ("Add", StringComparison.OrdinalIgnoreCase)) {
                        var nameAttribute = childNode.Attributes["name"];
                        if (nameAttribute != null) {
                            var typeAttribute = childNode.Attributes["type"];
                            if (typeAttribute != null) {
                                // Explicit type, e.g. <add name="ConsoleTraceProvider" type="Obrotro.Diagnostics.Activities.ConsoleProvider, Obrotro.Diagnostics.Tracing, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null" enabled="true" />
                                var type = Type.GetType(typeAttribute.Value);
                                // Type.GetType returns null for a name it can't resolve, and
                                // creating an instance from a null type throws. Types that aren't
                                // CtxTraceListener come back as null and are not added; enabled
                                // listeners are added, and disabled ones are disposed.
                                var ctxListener = CreateCtxTaceListener(logger, childNode, nameAttribute.Value, type);
                                if (ctxListener != null && ctxListener.Enabled) {
                                    Trace.Listeners.Add(ctxListener);
                                }
                                else {
                                    ctxListener?.Dispose();
                                }
                            }
                            else {
                                // No type, i.e. a reference to a shared listener, e.g. <add name="CdfXmlTraceProvider"/>
                                if (sharedListeners.TryGetValue(nameAttribute.Value, out var sharedListenerXmlNode)) {
                                    // The shared node's own name and type drive creation, and a
                                    // reference whose name has no declaration is skipped.
                                    var type = Type.GetType(sharedListenerXmlNode.Attributes["type"].Value);
                                    var ctxListener = CreateCtxTaceListener(logger, sharedListenerXmlNode, sharedListenerXmlNode.Attributes["name"].Value, type); // name from shared listener node,
                                                                                                                                                                 // can be different than name of shared listener reference
                                    if (ctxListener != null && ctxListener.Enabled) {
                                        Trace.Listeners.Add(ctxListener);
                                    }
                                    else {
                                        ctxListener?.Dispose();
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs the base installer, then the Install hook of each listener in this assembly's
        /// config; errors are logged through the installer context and rethrown so that the
        /// installation fails.
        /// </summary>
        public override void Install(IDictionary stateSaver)
        {
            var logger = new ContextLogger(Context);
            try {
                base.Install(stateSaver);

                ScanListenerCollections(logger, AssemblyConfigFileName, ctxListener => {
                    using (ctxListener) {
                        ctxListener.Install(logger);
                    }
                });
            } catch (Exception ex) {
                logger.LogMessage(ex.ToString());
                throw;
            }
        }

        /// <summary>
        /// Undoes Install by running each listener's Uninstall hook; errors are only traced, so no
        /// exception leaves the rollback.
        /// </summary>
        public override void Rollback(IDictionary savedState)
        {
            var logger = new ContextLogger(Context);
            try {
                base.Rollback (savedState);

                ScanListenerCollections(logger, AssemblyConfigFileName, ctxListener => {
                    using (ctxListener) {
                        ctxListener.Uninstall(logger);
                    }
                });
            } catch (Exception ex) {
                TraceModules.System.TraceError(ex.ToString());
            }
        }

        /// <summary>
        /// Same sequence as the static Uninstall, using the installer context as logger and without
        /// deleting the config: live listeners other than ConsoleProvider are disposed and removed,
        /// then the Uninstall hooks run.
        /// </summary>
        public override void Uninstall(IDictionary savedState)
        {
            var logger = new ContextLogger(Context);
            try {
                base.Uninstall (savedState);

                var listeners = new TraceListener[Trace.Listeners.Count];
                Trace.Listeners.CopyTo(listeners, 0);
                for (int n = listeners.Length - 1; n >= 0; --n) {
                    var ctxListener = listeners [n] as CtxTraceListener;
                    if (ctxListener != null && !(ctxListener is ConsoleProvider)) {
                        try {
                            ctxListener.Dispose();
                        } catch {}
                        Trace.Listeners.Remove(ctxListener);
                    }
                }

                ScanListenerCollections(logger, AssemblyConfigFileName, ctxListener => {
                    using (ctxListener) {
                        ctxListener.Uninstall(logger);
                    }
                });

            } catch (Exception ex) {
                logger.LogMessage(ex.ToString());
                throw;
            }
        }

        /// <summary>
        /// A null or empty path throws ArgumentException, and a missing file or directory ends the
        /// scan quietly with no listener visited; other load or parse errors propagate. Sections
        /// are scanned in order (trace listeners, shared listeners, then each source's listeners),
        /// so a listener declared with a type in several places gets the action once per
        /// declaration.
        /// </summary>
        private static void ScanListenerCollections (IInstallerLogger logger, string appConfigFile, ActionToExecute action)
        {
            if (string.IsNullOrEmpty(appConfigFile)) {
                throw new ArgumentException("cannot be empty", "appConfigFile");
            }

            logger.LogMessage();
            logger.LogMessage("appConfigFile={0}", appConfigFile);

            var xmlDocument = new XmlDocument { XmlResolver = null };
            try {
                xmlDocument.Load(appConfigFile);
            } catch (DirectoryNotFoundException) {
                return;
            } catch (FileNotFoundException) {
                return;
            }

            var traceListenersNode = xmlDocument.DocumentElement.SelectSingleNode("/configuration/system.diagnostics/trace/listeners");
            if (traceListenersNode != null && traceListenersNode.ChildNodes != null) {
                ScanListenerChildNodes(logger, traceListenersNode.ChildNodes, action);
            }

            var sharedTraceListenersNode = xmlDocument.DocumentElement.SelectSingleNode("/configuration/system.diagnostics/sharedListeners");
            if (sharedTraceListenersNode != null && sharedTraceListenersNode.ChildNodes != null) {
                ScanListenerChildNodes(logger, sharedTraceListenersNode.ChildNodes, action);
            }

            var sourcesNode = xmlDocument.DocumentElement.SelectSingleNode("/configuration/system.diagnostics/sources");
            if (sourcesNode != null && sourcesNode.ChildNodes != null) {
                foreach (XmlNode childNode in sourcesNode.ChildNodes) {
                    if (childNode is XmlElement) {
                        // Relative XPath: the listeners element directly under each source
                        // element.
                        var switchListenersNode = childNode.SelectSingleNode("listeners");
                        if (switchListenersNode != null) {
                            ScanListenerChildNodes(logger, switchListenersNode.ChildNodes, action);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Acts only on elements that have a name and a type resolving to a type in this assembly;
        /// name-only references, unresolved types and types from other assemblies are skipped.
        /// </summary>
        private static void ScanListenerChildNodes(IInstallerLogger logger, XmlNodeList listenersNodeList, ActionToExecute action)
        {
            foreach (XmlNode childNode in listenersNodeList) {
                if (childNode is XmlElement) {
                    var typeAttribute = childNode.Attributes["type"];
                    if (typeAttribute != null) {
                        var type = Type.GetType (typeAttribute.Value);
                        if (type != null && type.Assembly == Assembly.GetExecutingAssembly ()) { // it is from this assembly
                            var nameAttribute = childNode.Attributes["name"];
                            if (nameAttribute != null) {
                                var ctxListener = CreateCtxTaceListener(logger, childNode, nameAttribute.Value, type);
                                if (ctxListener != null) {
                                    action(ctxListener);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds the listener: the one-string constructor with initializeData when that attribute
        /// is present, otherwise the parameterless constructor, and then Name is set.
        /// </summary>
        private static CtxTraceListener CreateCtxTaceListener(IInstallerLogger logger, XmlNode listenerNode, string name, Type type)
        {
            logger.LogMessage ();
            logger.LogMessage ("{0}:", name);

            TraceListener traceListener;
            var initializeDataAttribute = listenerNode.Attributes ["initializeData"];
            if (initializeDataAttribute != null && initializeDataAttribute.Value != null) {
                logger.LogMessage ("initializeData={0}", initializeDataAttribute.Value);
                traceListener = (TraceListener)Activator.CreateInstance(type, initializeDataAttribute.Value);
            } else {
                traceListener = (TraceListener)Activator.CreateInstance(type);
            }
            traceListener.Name = name;

            var ctxListener = traceListener as CtxTraceListener;
            if (ctxListener != null) {
                var supportedAttributes = ctxListener.InternalGetSupportedAttributes ();
                if (supportedAttributes != null) {
                    // Attributes is reset to hold only the supported names found on the node, e.g.
                    // enabled="false" gives Attributes["enabled"] = "false".
                    ctxListener.Attributes.Clear();
                    foreach (var attribute in supportedAttributes) {
                        var supportedAttribute = listenerNode.Attributes [attribute];
                        if (supportedAttribute != null) {
                            ctxListener.Attributes.Add (attribute, supportedAttribute.Value);
                            logger.LogMessage ("Attributes[\"{0}\"] = {1}", attribute, supportedAttribute.Value);
                        }
                    }
                }

                // Must come after the copy, because initialization reads Attributes through its
                // context and marks the listener initialized, so later changes are ignored; with
                // the example above, Enabled becomes false.
                ctxListener.InitializeListenerIfNeeded();
                logger.LogMessage ("ModuleGuid={0}", ctxListener.ModuleGuid);

                return ctxListener;
            }

            // Other listener types are disposed, with failures ignored, and reported as null so
            // that callers skip them.
            try {
                traceListener.Dispose();
            } catch { }

            return null;
        }

        /// <summary>
        /// Callback the scans run on each created listener; it decides whether and when that
        /// listener is disposed.
        /// </summary>
        delegate void ActionToExecute (CtxTraceListener ctxListener);
    }
}
