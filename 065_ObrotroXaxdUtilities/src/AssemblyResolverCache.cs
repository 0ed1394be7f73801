/*
 * Holds the process-wide state shared by both resolvers: a set of search directories and a cache
 * of resolved assemblies keyed by requested full name. Adding a new directory empties the cache so
 * that later lookups search again. SearchFolderPath probes one directory for the requested simple
 * name plus ".dll" and checks name, version, culture and public key token before reusing or
 * loading it.
 */
using System.Collections.Concurrent;

namespace Obrotro.Xaxd.Utilities;

/// <summary>
/// This helper stores the cache of assemblies loaded. This helps to store assemblies loaded.
/// </summary>
internal static class AssemblyResolverCache
{
    /// <summary>
    /// Used as a set; only the keys are ever read.
    /// </summary>
    private static readonly ConcurrentDictionary<string, bool> AssemblySearchPaths = new ConcurrentDictionary<string, bool>();
    private static readonly ConcurrentDictionary<string, System.Reflection.Assembly> AssemblyCache = new ConcurrentDictionary<string, System.Reflection.Assembly>();

    internal static ICollection<string> SearchPaths => AssemblySearchPaths.Keys;

    internal static bool TryAddSearchPath(string searchPath, bool value)
    {
        return AssemblySearchPaths.TryAdd(searchPath, value);
    }

    internal static void Add(string name, System.Reflection.Assembly assembly)
    {
        AssemblyCache[name] = assembly;
    }

    internal static bool TryGetValue(string name, out System.Reflection.Assembly assembly)
    {
        return AssemblyCache.TryGetValue(name, out assembly);
    }

    internal static void Clear()
    {
        AssemblyCache.Clear();
    }

    internal static void AddSearchPath(string searchPath)
    {
        try
        {
            if (string.IsNullOrEmpty(searchPath))
            {
                return;
            }

            if (!System.IO.Directory.Exists(searchPath))
            {
                return;
            }

            // Clears only when the path is new, so re-adding a known directory keeps the cache.
            if (TryAddSearchPath(searchPath, true))
            {
                Clear();
            }
        }
        catch
        {
        }
    }

    internal static System.Reflection.Assembly SearchFolderPath(string searchPath,
        System.Reflection.AssemblyName assemblyName, LoadAssemblyFnc loadAssembly)
    {
        System.Reflection.Assembly loadedAssembly = null;
        var possibleMatchPath = System.IO.Path.Combine(searchPath, assemblyName.Name + ".dll");

        if (System.IO.File.Exists(possibleMatchPath))
        {
            var possibleAssemblyName = System.Reflection.AssemblyName.GetAssemblyName(possibleMatchPath);

            var matched = assemblyName.Name == possibleAssemblyName.Name &&
                (assemblyName.Version == null || assemblyName.Version <= possibleAssemblyName.Version) &&
                (assemblyName.CultureName == null || assemblyName.CultureName == possibleAssemblyName.CultureName);

            var requestedPublicTokenKey = assemblyName.GetPublicKeyToken();
            var possiblePublicTokenKey = possibleAssemblyName.GetPublicKeyToken();
            // A request without a token accepts any file; a request with one needs a file whose
            // token bytes are identical.
            if (matched &&
                (requestedPublicTokenKey == null ||
                    possiblePublicTokenKey != null &&
                    assemblyName.GetPublicKeyToken().SequenceEqual(possibleAssemblyName.GetPublicKeyToken())))
            {
                // The lookup key is the file's full name, which can differ from the requested name
                // when the version is higher.
                AssemblyCache.TryGetValue(possibleAssemblyName.FullName, out loadedAssembly);

                if (loadedAssembly == null)
                {
                    loadedAssembly = AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(x =>
                        x.FullName.Equals(possibleAssemblyName.FullName, StringComparison.OrdinalIgnoreCase));
                }

                if (loadedAssembly == null)
                {
                    // Callers pass Assembly.LoadFrom or a load context's LoadFromAssemblyPath.
                    loadedAssembly = loadAssembly(possibleMatchPath);
                }
            }
        }

        // Null if the file is absent or fails any check.
        return loadedAssembly;
    }

    internal delegate System.Reflection.Assembly LoadAssemblyFnc(string path);
}
