using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using Obrotro.Fma.Sdk.Utilities.Plugin;
using StaticLogHelper = Obrotro.Fma.Sdk.Utilities.Logging.StaticLogHelper<Obrotro.Fma.Sdk.Utilities.StaticFmaLogBuilder>;

namespace Obrotro.Fma.Sdk.Identity
{
    /// <summary>
    /// Loads the identity plugins of one folder: the files matching Pattern, less those matching
    /// IgnoreList, whose assemblies carry the same public key as this library (none when it is
    /// unsigned).
    /// </summary>
    internal sealed class IdentityPluginLoader : IdentityPluginLoaderBase
    {
        private readonly string _directory;

        private IdentityPluginLoader(string directory, string pattern, string[] ignoreList)
        {
            _directory = directory;
            Pattern = pattern;
            IgnoreList = ignoreList;
            AllowedPublicKeys = new List<byte[]> { typeof(IdentityPluginLoader).Assembly.GetName().GetPublicKey() };
        }

        public override IDictionary<string, Type> GetPlugins<TInterfaceType, TAttributeType>()
        {
            var providers = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase);
            if (Directory.Exists(_directory))
            {
                foreach (var file in Directory.GetFiles(_directory, Pattern).Where(file => !MatchPatterns(file, IgnoreList)))
                {
                    GetPlugins<TInterfaceType, TAttributeType>(file, ref providers);
                }
            }

            return providers;
        }

        /// <summary>
        /// The plugins of the folder named by the app setting key or, when that is not set,
        /// assemblyDirectory, each made once; pluginTypeInfo holds every plugin found, by name.
        /// </summary>
        public static List<GenericPlugin<T>> Load<T, TAttr>(string key, string filePattern, string[] ignoreList, string assemblyDirectory, out IDictionary<string, Type> pluginTypeInfo)
        {
            string configured = ConfigurationManager.AppSettings[key];
            pluginTypeInfo = new IdentityPluginLoader(string.IsNullOrEmpty(configured) ? assemblyDirectory : configured, filePattern, ignoreList).GetPlugins<T, TAttr>();
            return Plugin.Instantiate<T>(pluginTypeInfo);
        }
    }
}
