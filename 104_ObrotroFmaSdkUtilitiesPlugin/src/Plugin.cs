using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using StaticLogHelper = Obrotro.Fma.Sdk.Utilities.Logging.StaticLogHelper<Obrotro.Fma.Sdk.Utilities.StaticFmaLogBuilder>;

namespace Obrotro.Fma.Sdk.Utilities.Plugin
{
    /// <summary>
    /// Finds plugins in assemblies on disk: public classes that implement the plugin interface and
    /// carry the plugin attribute, named by the attribute's ToString() (for
    /// <see cref="PluginAttribute"/>, its Name).
    /// </summary>
    public abstract class Plugin
    {
        protected Plugin(string name, Type type)
        {
            this.Name = name;
            this.Type = type;
        }

        public string Name { get; }

        public Type Type { get; }

        public override string ToString() => this.Name;

        /// <summary>
        /// Loads every plugin found in the files matching filePattern, in the folder named by the
        /// app setting key or, when that is not set, the folder of this library.
        /// </summary>
        /// <param name="configuredProviderNames">When not null, only plugins with these names are
        /// instantiated and returned.</param>
        /// <param name="exportedValues">Every plugin found, by name, instantiated or not.</param>
        public static List<GenericPlugin<T>> Load<T, TAttr>(string key, string filePattern, IEnumerable<string> configuredProviderNames, out IDictionary<string, Type> exportedValues)
            where TAttr : Attribute
        {
            string defaultDirectory = Path.GetDirectoryName(typeof(Plugin).Assembly.Location) ?? string.Empty;
            var found = Find<T, TAttr>(PluginDirectory(key, defaultDirectory), filePattern, null);
            exportedValues = found;
            var names = configuredProviderNames == null ? null : new HashSet<string>(configuredProviderNames, StringComparer.OrdinalIgnoreCase);
            return Instantiate<T>(found.Where(plugin => names == null || names.Contains(plugin.Key)));
        }

        /// <summary>
        /// Loads every plugin found in the files matching filePattern, less those matching a
        /// wildcard pattern of ignoreList, in the folder named by the app setting key or, when that
        /// is not set, assemblyDirectory.
        /// </summary>
        /// <param name="pluginTypeInfo">Every plugin found, by name.</param>
        public static List<GenericPlugin<T>> Load<T, TAttr>(string key, string filePattern, string[] ignoreList, string assemblyDirectory, out IDictionary<string, Type> pluginTypeInfo)
            where TAttr : Attribute
        {
            var found = Find<T, TAttr>(PluginDirectory(key, assemblyDirectory), filePattern, ignoreList);
            pluginTypeInfo = found;
            return Instantiate<T>(found);
        }

        /// <summary>
        /// The plugin named providerName (letter case ignored); with no name given, the only
        /// plugin available. Null when there is no such plugin.
        /// </summary>
        public static TPlugin LocateDefault<TPlugin>(string providerName, IEnumerable<TPlugin> available)
            where TPlugin : Plugin
        {
            if (available == null)
            {
                return null;
            }

            if (string.IsNullOrEmpty(providerName))
            {
                var plugins = available.Take(2).ToList();
                return plugins.Count == 1 ? plugins[0] : null;
            }

            var plugin = Get(providerName, available);
            if (plugin == null)
            {
                StaticLogHelper.TraceMsg("Plugin.LocateDefault: no plugin named '{0}' among {1}", providerName, string.Join(", ", available));
            }

            return plugin;
        }

        /// <summary>
        /// The plugin named providerName (letter case ignored), or null.
        /// </summary>
        public static TPlugin Get<TPlugin>(string providerName, IEnumerable<TPlugin> available)
            where TPlugin : Plugin
        {
            if (providerName == null || available == null)
            {
                return null;
            }

            return available.FirstOrDefault(plugin => string.Equals(plugin.Name, providerName, StringComparison.OrdinalIgnoreCase));
        }

        private static string PluginDirectory(string key, string defaultDirectory)
        {
            string configured = key == null ? null : ConfigurationManager.AppSettings[key];
            return string.IsNullOrEmpty(configured) ? defaultDirectory : configured;
        }

        private static Dictionary<string, Type> Find<T, TAttr>(string directory, string filePattern, string[] ignoreList)
            where TAttr : Attribute
        {
            var found = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase);
            if (!Directory.Exists(directory))
            {
                StaticLogHelper.TraceMsg("Plugin.Load: plugin folder '{0}' not found", directory);
                return found;
            }

            foreach (string file in Directory.GetFiles(directory, filePattern))
            {
                if (IsIgnored(file, ignoreList))
                {
                    continue;
                }

                try
                {
                    foreach (Type type in LoadableTypes(Assembly.LoadFrom(file)))
                    {
                        if (!type.IsClass || type.IsAbstract || !typeof(T).IsAssignableFrom(type))
                        {
                            continue;
                        }

                        var attribute = type.GetCustomAttributes(typeof(TAttr), false).FirstOrDefault();
                        if (attribute != null)
                        {
                            StaticLogHelper.TraceMsg("Plugin.Load: found plugin '{0}', type '{1}' in '{2}'", attribute, type, file);
                            found[attribute.ToString()] = type;
                        }
                    }
                }
                catch (Exception e)
                {
                    // A file that is no assembly or cannot load is skipped.
                    StaticLogHelper.TraceMsg("Plugin.Load: failed to process '{0}': {1}", file, e);
                }
            }

            return found;
        }

        private static IEnumerable<Type> LoadableTypes(Assembly assembly)
        {
            try
            {
                return assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                return e.Types.Where(type => type != null);
            }
        }

        private static bool IsIgnored(string file, string[] ignoreList)
        {
            if (ignoreList == null)
            {
                return false;
            }

            string fileName = Path.GetFileName(file);
            return ignoreList.Any(ignore =>
                Regex.IsMatch(fileName, "^" + Regex.Escape(ignore).Replace("\\*", ".*").Replace("\\?", ".") + "$", RegexOptions.IgnoreCase));
        }

        /// <summary>Makes one instance of each plugin type; a plugin whose constructor fails is left out.</summary>
        public static List<GenericPlugin<T>> Instantiate<T>(IEnumerable<KeyValuePair<string, Type>> plugins)
        {
            var loaded = new List<GenericPlugin<T>>();
            foreach (var plugin in plugins)
            {
                try
                {
                    loaded.Add(new GenericPlugin<T>(plugin.Key, plugin.Value, (T)Activator.CreateInstance(plugin.Value)));
                }
                catch (Exception e)
                {
                    // A plugin whose constructor fails is left out; the others still load.
                    StaticLogHelper.TraceErr("Plugin.Load: failed to create plugin '{0}' of type '{1}': {2}", plugin.Key, plugin.Value, e);
                }
            }

            return loaded;
        }
    }
}
