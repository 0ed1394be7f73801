using System;
using System.Linq;

namespace Obrotro.Fma.Sdk.Utilities
{
    /// <summary>
    /// Type resolve for code that the IoC container does not build: Instance is the one instance of
    /// the single concrete class, among the loaded assemblies, that implements T and has a public
    /// parameterless constructor. None or several such classes throw.
    /// </summary>
    public static class TypeResolver<T> where T : class
    {
        private static readonly Lazy<T> Resolved = new Lazy<T>(() =>
        {
            var candidates = AppDomain.CurrentDomain.GetAssemblies()
                .Where(assembly => !assembly.IsDynamic)
                .SelectMany(assembly => { try { return assembly.GetTypes(); } catch (System.Reflection.ReflectionTypeLoadException e) { return e.Types.Where(t => t != null).ToArray(); } })
                .Where(type => type.IsClass && !type.IsAbstract && typeof(T).IsAssignableFrom(type) && type.GetConstructor(Type.EmptyTypes) != null)
                .ToList();
            return candidates.Count == 1
                ? (T)Activator.CreateInstance(candidates[0])
                : throw new InvalidOperationException($"TypeResolver: {candidates.Count} resolvable implementations of {typeof(T).FullName} found, one needed");
        });

        public static T Instance => Resolved.Value;
    }
}
