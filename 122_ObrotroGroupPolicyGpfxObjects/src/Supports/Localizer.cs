using System.Globalization;
using System.Reflection;

namespace Obrotro.GroupPolicy.GpfxObjects.Supports;

/// <summary>
///     Encapsulates the process of finding a translation for an internal or external name/member.
///     In each case, it tries  the internal name (for both name and member if provided) first, then the external name
///     If the input is culture specific, it may also fall back on non-culture specific resource if the first attempt fails
///     for a
///     culture-specific key.
/// </summary>
public class Localizer
{
    /// <summary>
    ///     Resource strings can contain internal or external symbols.
    ///     Resources have been created for both cases.
    ///     Each combination of path and element becomes a concatenation of an internal and external key together
    /// </summary>
    public Localizer(string name, string alternate = null)
    {
        // Only the name-only constructor sets Pathname, with forward slashes turned into
        // backslashes, so Pathname is null for the other two constructors.
        Pathname = name?.Replace('/', '\\');
        InternalName = name;
        ExternalName = alternate;
    }

    public Localizer(string name, Definitions.SettingDefinition setting)
    {
        InternalName = name;
        // The setting's data type may supply a public static LocalizedValue(string, CultureInfo);
        // if it has none, _translator stays null and only the resource lookups below are used.
        _translator = setting.DataType.GetMethod("LocalizedValue", BindingFlags.Public | BindingFlags.Static);
    }

    public Localizer(string ownerInternal, string ownerExternal, string memberInternal, string memberExternal)
    {
        InternalName = ownerInternal;
        ExternalName = ownerExternal;
        InternalMember = memberInternal;
        ExternalMember = memberExternal;
    }

    private string InternalName { get; }
    private string ExternalName { get; }
    private string InternalMember { get; }
    private string ExternalMember { get; }

    // normally null
    private readonly MethodInfo _translator;


    public string Translate(CultureInfo culture)
    {
        // Without a LocalizedValue method this returns the internal name untranslated; no resource
        // lookup is done here.
        return _translator == null ? InternalName : (string)_translator.Invoke(null, new object[] { InternalName, culture });
    }

    public string Localized(CultureInfo culture)
    {
        Log.Tracer.TraceEntry(81, culture?.Name ?? "");
        // A null culture is logged as an empty name but looked up with the current UI culture.
        culture ??= CultureInfo.CurrentUICulture;

        // A type-specific translator wins over resources, but a null result falls through to the
        // generic lookups.
        if (_translator != null)
        {
            var value = (string)_translator.Invoke(null, new object[] { InternalName, culture });
            if (value != null)
            {
                Log.Tracer.TraceExit(90, value);
                return value;
            }
        }

        if (!string.IsNullOrEmpty(InternalName))
        {
            var value = Translator.GetTranslation(InternalName, culture);

            if (!string.IsNullOrEmpty(value))
            {
                Log.Tracer.TraceExit(100, value);
                return value;
            }
        }

        if (!string.IsNullOrEmpty(ExternalName))
        {
            var value = Translator.GetTranslation(ExternalName, culture);

            if (!string.IsNullOrEmpty(value))
            {
                Log.Tracer.TraceExit(110, value);
                return value;
            }
        }

        // Owner and member combinations are tried only after both plain names fail, in the order
        // internal+internal, internal+external, external+internal, external+external.
        if (!string.IsNullOrEmpty(InternalName) && !string.IsNullOrEmpty(InternalMember))
        {
            var value = Translator.GetTranslation(InternalName + "_" + InternalMember, culture);

            if (!string.IsNullOrEmpty(value))
            {
                Log.Tracer.TraceExit(120, value);
                return value;
            }
        }

        if (!string.IsNullOrEmpty(InternalName) && !string.IsNullOrEmpty(ExternalMember))
        {
            var value = Translator.GetTranslation(InternalName + "_" + ExternalMember, culture);

            if (!string.IsNullOrEmpty(value))
            {
                Log.Tracer.TraceExit(130, value);
                return value;
            }
        }

        if (!string.IsNullOrEmpty(ExternalName) && !string.IsNullOrEmpty(InternalMember))
        {
            var value = Translator.GetTranslation(ExternalName + "_" + InternalMember, culture);

            if (!string.IsNullOrEmpty(value))
            {
                Log.Tracer.TraceExit(140, value);
                return value;
            }
        }

        if (!string.IsNullOrEmpty(ExternalName) && !string.IsNullOrEmpty(ExternalMember))
            return Translator.GetTranslation(ExternalName + "_" + ExternalMember, culture);

        Log.Tracer.TraceExit(150, "<Empty>");
        // Every lookup failed or had no key, so callers get an empty string rather than null.
        return string.Empty;
    }

    /// <summary>
    /// Throws CultureNotFoundException for an unknown culture name.
    /// </summary>
    public string Localized(string culture) => Localized(new CultureInfo(culture));
    public string Localized() => Localized(CultureInfo.CurrentUICulture);

    public string Category(CultureInfo culture)
    {
        // Each path segment is translated as "Category_<segment>", e.g.
        // "VirtualDesktopAgent/Monitoring" gives "Category_VirtualDesktopAgent" and
        // "Category_Monitoring", joined with a backslash. A segment with no resource becomes an
        // empty part, and a null InternalName throws.
        return string.Join("\\", InternalName.Split(new[] { '\\', '/' }, StringSplitOptions.RemoveEmptyEntries)
            .Select(s => Translator.GetTranslation("Category_" + s, culture)));
    }

    public string Category()
    {
        // Same as above but uses the current UI culture.
        return string.Join("\\", InternalName.Split(new[] { '\\', '/' }, StringSplitOptions.RemoveEmptyEntries)
            .Select(s => Translator.GetTranslation("Category_" + s)));
    }

    public string Pathname { get; }
}
