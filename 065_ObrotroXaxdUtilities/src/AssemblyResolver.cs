namespace Obrotro.Xaxd.Utilities;

/// <summary>
/// Assembly resolver that helps v2/Contracts to load HostSideAdapters dynamically.
/// </summary>
public static class AssemblyResolver
{
    /// <summary>
    /// Runs once on first use of the class; the event handler is attached only after the own folder
    /// is registered.
    /// </summary>
    static AssemblyResolver()
    {
        var currentDirectory = System.IO.Path.GetDirectoryName(typeof(AssemblyResolver).Assembly.Location);
        if (System.IO.Directory.Exists(currentDirectory))
        {
            AssemblyResolverCache.AddSearchPath(currentDirectory);
        }
        // Attaching here means any use of the class, even only AddSearchPath, starts resolving for
        // the whole domain.
        AppDomain.CurrentDomain.AssemblyResolve += AssemblyResolve;
    }

    /// <summary>
    /// Add a custom search path where HostSideAdapter assemblies can be located.
    /// </summary>
    public static void AddSearchPath(string searchPath)
    {
        AssemblyResolverCache.AddSearchPath(searchPath);
    }

    /// <summary>
    /// Add the search paths for OBROTRO MAF pipeline. This method directly adds the AddInSideAdapters, HostSideAdapters,
    /// Contracts and AddInViews folders to the search used to resolve assemblies.
    /// </summary>
    public static void AddMafPipelineSearchPaths(string baseInstallPath)
    {
        // Null or empty input is ignored silently, as are all IO errors below.
        if (string.IsNullOrEmpty(baseInstallPath))
        {
            return;
        }

        try
        {
            var pipelinePath = System.IO.Path.Combine(baseInstallPath, "Pipeline");
            string[] pipelineSubFolders = { "AddInSideAdapters", "HostSideAdapters", "Contracts", "AddInViews" };

            // Without a Pipeline folder nothing is added; missing subfolders are skipped one by
            // one.
            if (!System.IO.Directory.Exists(pipelinePath))
            {
                return;
            }

            var added = false;
            foreach (var subFolder in pipelineSubFolders)
            {
                var fullPath = System.IO.Path.Combine(pipelinePath, subFolder);

                if (!System.IO.Directory.Exists(fullPath))
                {
                    continue;
                }

                // Accumulates so the cache is cleared once, and only if at least one folder was
                // new.
                added |= AssemblyResolverCache.TryAddSearchPath(fullPath, true);
            }

            if (added)
            {
                AssemblyResolverCache.Clear();
            }
        }
        catch
        {
        }
    }

    internal static System.Reflection.Assembly AssemblyResolve(object sender, ResolveEventArgs args)
    {
        // Builds a parsed name so lookups use the same FullName form as the cache keys.
        var assemblyName = new System.Reflection.AssemblyName(args.Name);

        if (AssemblyResolverCache.TryGetValue(assemblyName.FullName, out var loadedAssembly))
        {
            return loadedAssembly;
        }

        // Any failure in lookup or loading yields null, letting the runtime report the assembly as
        // not found.
        try
        {
            // It is possible that matching assembly is already loaded. Even after having tracked assembly.
            loadedAssembly = AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(x =>
                x.FullName.Equals(assemblyName.FullName, StringComparison.OrdinalIgnoreCase));

            // If not loaded, loop through the SearchPath directories for a DLL with the same name. Most often this
            // will work, unless the assemblies have the same name with different versions.
            if (loadedAssembly == null)
            {
                foreach (var searchPath in AssemblyResolverCache.SearchPaths)
                {
                    loadedAssembly = AssemblyResolverCache.SearchFolderPath(searchPath, assemblyName,
                        System.Reflection.Assembly.LoadFrom);
                    if (loadedAssembly != null)
                    {
                        // Search order is the order of SearchPaths; the first folder with an
                        // acceptable file wins.
                        break;
                    }
                }
            }
        }
        catch (Exception)
        {
        }

        // If assembly was successfully found save it in the cache.
        if (loadedAssembly != null)
        {
            AssemblyResolverCache.Add(assemblyName.FullName, loadedAssembly);
        }

        return loadedAssembly;
    }
}
