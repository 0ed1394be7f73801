using System.Collections.Generic;
using System.Reflection;
using Obrotro.Xaxd.Utilities;

namespace Obrotro.Xaxd.Posh.Alc
{
    public static class AssemblyLoadContextInitializer
    {
        private static AssemblyLoadContext? assemblyLoadContext;
        private static ICollection<string>? assembliesToLoad;
        [System.ThreadStatic]
        private static bool resolving;

        public static void Initialize(string directory, ICollection<string> assembliesToLoad)
        {
            assemblyLoadContext = new AssemblyLoadContext(directory);
            AssemblyLoadContextInitializer.assembliesToLoad = assembliesToLoad;

            System.Runtime.Loader.AssemblyLoadContext.Default.Resolving += ResolveAssembly;
        }

        public static void DeInitialize()
        {
            // Unhook before dropping the context so no resolve request reaches it; the context is
            // not collectible, so it is released rather than unloaded.
            System.Runtime.Loader.AssemblyLoadContext.Default.Resolving -= ResolveAssembly;
            assemblyLoadContext = null;
            assembliesToLoad = null;
        }

        private static Assembly? ResolveAssembly(System.Runtime.Loader.AssemblyLoadContext defaultAlc, AssemblyName assemblyToResolve)
        {
            // Resolving fires only after the default context fails to find the assembly, so this
            // never overrides a copy the runtime already has; returning null passes the request on
            // to other handlers.
            if (assemblyLoadContext is not null)
            {
                var match = false;

                if(assembliesToLoad is not null)
                {
                    foreach(var asm in assembliesToLoad)
                    {
                        // Each entry is a file-name style wildcard pattern matched
                        // case-insensitively; the first match wins.
                        match = System.IO.Enumeration.FileSystemName.MatchesSimpleExpression(asm, assemblyToResolve.Name, true);
                        if(match)
                        {
                            break;
                        }
                    }
                }
                
                // The context hands names it cannot find back to the default context, which raises
                // this event again: the flag ends that loop instead of recursing without end.
                if (match && !resolving)
                {
                    resolving = true;
                    try
                    {
                        // Any load failure is swallowed so the runtime reports its usual not-found
                        // error instead.
                        return assemblyLoadContext.LoadFromAssemblyName(assemblyToResolve);
                    }
                    catch { }
                    finally
                    {
                        resolving = false;
                    }
                }
            }
            return null;
        }
    }
}
