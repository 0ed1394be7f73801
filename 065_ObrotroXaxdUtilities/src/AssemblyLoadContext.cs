namespace Obrotro.Xaxd.Utilities;

/// <summary>
/// Custom Load Context for loading assemblies at runtime.
/// </summary>
public sealed class AssemblyLoadContext : System.Runtime.Loader.AssemblyLoadContext
{
    /// <summary>
    /// Create AssemblyResolveLoadContext instance.
    /// </summary>
    public AssemblyLoadContext()
    {
        // The folder holding this library is always searched first, so adapters deployed beside it
        // resolve without setup.
        var currentDirectory = System.IO.Path.GetDirectoryName(typeof(AssemblyLoadContext).Assembly.Location);
        if (System.IO.Directory.Exists(currentDirectory))
        {
            AssemblyResolverCache.AddSearchPath(currentDirectory);
        }
    }

    /// <summary>
    /// Create AssemblyResolveLoadContext instance with additional search paths.
    /// </summary>
    public AssemblyLoadContext(string searchPath)
    {
        AssemblyResolverCache.AddSearchPath(searchPath);
    }

    /// <summary>
    /// Create AssemblyResolveLoadContext instance with additional list of search paths.
    /// </summary>
    public AssemblyLoadContext(ICollection<string> searchPaths)
    {
        foreach (var searchPath in searchPaths)
        {
            AssemblyResolverCache.AddSearchPath(searchPath);
        }
    }

    /// <summary>
    /// Overriding the Load method fo the Assembly Load Context.
    /// </summary>
    /// <param name="assemblyName">Assembly name.</param>
    /// <returns>Assembly instance on success. Null otherwise.</returns>
    protected override System.Reflection.Assembly Load(System.Reflection.AssemblyName assemblyName)
    {
        // Cache is keyed by the full requested name, so a request differing only in version or key
        // is looked up separately.
        if (AssemblyResolverCache.TryGetValue(assemblyName.FullName, out var assembly))
        {
            return assembly;
        }

        try
        {
            // Reuses an assembly the process already holds rather than loading a second copy into
            // this context.
            assembly = AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(x =>
                x.FullName != null && x.FullName.Equals(assemblyName.FullName, StringComparison.OrdinalIgnoreCase));
        }
        catch (Exception)
        {
        }

        // If not loaded, loop through the SearchPath directories for a DLL with the same name. Most often this
        // will work, unless the assemblies have the same name with different versions.
        if (assembly == null)
        {
            foreach (var searchPath in AssemblyResolverCache.SearchPaths)
            {
                assembly = AssemblyResolverCache.SearchFolderPath(searchPath, assemblyName,
                    LoadFromAssemblyPath);
                if (assembly != null)
                {
                    // Returns before the cache step below, so a match found on disk is not added
                    // to the cache by this method.
                    return assembly;
                }
            }
        }

        // If assembly was successfully found save it in the cache.
        if (assembly != null)
        {
            // Only reached for assemblies already loaded in the process; a null result is never
            // cached, so misses are retried next time.
            AssemblyResolverCache.Add(assemblyName.FullName, assembly);
        }

        return assembly;
    }
}
