/*
 * Looks up localized strings by key across every .resources file embedded in the executing
 * assembly. When none of them returns a non-empty string, it falls back to the Utilities resource
 * manager. The manager list is built once, on the first read of AllResources, and then reused. The
 * prefix and Type overloads build keys of the form prefix_key and retry with a shorter prefix, and
 * the Type overloads finally return a default value.
 */
using System.Globalization;
using System.Resources;
using Obrotro.Diagnostics.Tracing;
using Utilities = Obrotro.GroupPolicy.GpfxObjects.Resources.Utilities;

namespace Obrotro.GroupPolicy.GpfxObjects.Supports;

/// <summary>
///     Encapsulates asking the resource files for translations
/// </summary>
public static class Translator
{
    /// <summary>
    /// Stays null until AllResources is first read; LoadResources then fills it.
    /// </summary>
    private static List<ResourceManager> _resources;

    /// <summary>
    ///     All the resource files for this library. Lazy-evaluated on first reference.
    /// </summary>
    public static List<ResourceManager> AllResources => _resources ??= LoadResources();

    /// <summary>
    /// Creates one manager per embedded name ending in .resources, so "Ns.Strings.resources" gives
    /// the base name "Ns.Strings". IgnoreCase makes key lookups case-insensitive.
    /// </summary>
    private static List<ResourceManager> LoadResources()
    {
        Log.Tracer.TraceEntry(30);

        var gpfxSchemas = System.Reflection.Assembly.GetExecutingAssembly();

        // strip off .resources from the name for the resource manager constructor
        _resources = new List<ResourceManager>(
            gpfxSchemas.GetManifestResourceNames()
                .Where(r => r.EndsWith(".resources", StringComparison.InvariantCultureIgnoreCase)).Select(r =>
                    new ResourceManager(r.Remove(r.Length - ".resources".Length), gpfxSchemas) { IgnoreCase = true }));
        return _resources;
    }

    /// <summary>
    ///     Retrieves using the current UI culture
    /// </summary>
    public static string GetTranslation(string key)
    {
        // Managers are asked in list order and the first non-empty answer wins. If none has one,
        // the Utilities manager is asked, so the result can still be null.
        var translated = AllResources.Select(m => m.GetString(key)).FirstOrDefault(s => !string.IsNullOrEmpty(s));
        var value = string.IsNullOrEmpty(translated) ? Resources.Utilities.ResourceManager.GetString(key) : translated;
        Log.Tracer.TraceExit(50, key + " " + value);
        return value;
    }

    /// <summary>
    ///     Retrieves using the culture specified. Will fall back to the invariant resources if needed
    /// </summary>
    public static string GetTranslation(string key, CultureInfo culture)
    {
        var translated = AllResources.Select(m => m.GetString(key, culture)).FirstOrDefault(s => !string.IsNullOrEmpty(s));
        var value = string.IsNullOrEmpty(translated) ? Resources.Utilities.ResourceManager.GetString(key, culture) : translated;
        // culture must not be null, because the trace reads culture.Name.
        Log.Tracer.TraceExit(64, $"{key} {value} {culture.Name}");
        return value;
    }

    public static string GetTranslation(string prefix, string key)
    {
        var value = GetTranslation(prefix + "_" + key);
        // Retries with the text after the last dot, so prefix "A.B" with key "K" tries "A.B_K" and
        // then "B_K". A prefix with no dot is tried twice unchanged.
        value = string.IsNullOrEmpty(value) ? GetTranslation(prefix.Substring(prefix.LastIndexOf('.') + 1) + "_" + key) : value;
        Log.Tracer.TraceExit(80, $"{prefix} {key} {value}");
        return value;
    }

    public static string GetTranslation(string prefix, string key, CultureInfo culture)
    {
        var value = GetTranslation(prefix + "_" + key, culture);
        value = string.IsNullOrEmpty(value)
            ? GetTranslation(prefix.Substring(prefix.LastIndexOf('.') + 1) + "_" + key, culture)
            : value;
        Log.Tracer.TraceExit(96, $"{prefix} {key} {value} {culture.Name}");
        return value;
    }

    public static string GetTranslation(Type prefix, string key, string defaultValue)
    {
        Log.Tracer.TraceEntry(109, $"{prefix.Name} {key} {defaultValue}");

        var value = GetTranslation(prefix.FullName + "_" + key);
        if (!string.IsNullOrEmpty(value))
        {
            Log.Tracer.TraceExit(113, "No translation");
            return value;
        }

        // Falls back from the full type name to the short name, and then to defaultValue when both
        // lookups come back empty.
        value = GetTranslation(prefix.Name + "_" + key);

        var result = string.IsNullOrEmpty(value) ? defaultValue : value;
        Log.Tracer.TraceExit(120, result);
        return result;
    }

    public static string GetTranslation(Type prefix, string key, string defaultValue, CultureInfo culture)
    {
        Log.Tracer.TraceEntry(134, $"{prefix.Name} {key} {defaultValue} {culture.Name}");

        var value = GetTranslation(prefix.FullName + "_" + key, culture);
        if (!string.IsNullOrEmpty(value))
        {
            Log.Tracer.TraceExit(138, "No translation");
            return value;
        }

        value = GetTranslation(prefix.Name + "_" + key, culture);

        var result = string.IsNullOrEmpty(value) ? defaultValue : value;
        Log.Tracer.TraceExit(145, result);
        return result;
    }

    public static string GetTranslation(Type prefix, string key)
    {
        // The default is the full lookup key itself. For type Ns.Foo and key Bar the method tries
        // "Ns.Foo_Bar", then "Foo_Bar", and otherwise returns "Ns.Foo_Bar".
        return GetTranslation(prefix, key, prefix.FullName + "_" + key);
    }

    public static string GetTranslation(Type prefix, string key, CultureInfo culture)
    {
        return GetTranslation(prefix, key, prefix.FullName + "_" + key, culture);
    }
}
