/*
 * Holds one machine-level setting, a comma-separated exclusion list and its on/off state, in a
 * private name-keyed dictionary behind the State and Value properties. Value is checked by
 * Validators.IsAppFailureExclusionListValid when it is set, and the instance Validate repeats that
 * check only while State is Enabled. Static helpers convert between the comma-joined registry form
 * and a JSON string array, and ReadMetadata returns fixed descriptive pairs.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using static System.StringSplitOptions;

namespace Obrotro.GroupPolicy.GpfxObjects.Monitoring;

[DataContract]
[Description("ObrotroGpfxSetting")]
public sealed class AppFailureExclusionList
{
    /// <summary>
    /// Backing store for both properties, keyed by property name; a key exists only after its
    /// property has been assigned.
    /// </summary>
    private readonly Dictionary<string, object> _properties;

    /// <summary>
    /// Splits on every comma and keeps empty pieces, so "a.exe,,b.exe" becomes
    /// ["a.exe","","b.exe"]; JsonToRegistry joins such an array back with commas.
    /// </summary>
    public static string RegistryToJson(string value) => JsonConvert.SerializeObject(value.Split(',', None));
    public static string JsonToRegistry(string json) => string.Join(",", JsonConvert.DeserializeObject<string[]>(json));

    public AppFailureExclusionList()
    {
        _properties = new Dictionary<string, object>();
    }

    [DataMember]
    public StateDefault State
    {
        // Throws KeyNotFoundException if State is read before it has been assigned, and calling
        // Validate reads it.
        get => (StateDefault)_properties[nameof(State)];
        set => _properties[nameof(State)] = value;
    }

    [DataMember]
    [Description("SettingParameter")]
    public string Value
    {
        // An unassigned Value reads as an empty string rather than throwing.
        get => _properties.ContainsKey(nameof(Value)) ? (string)_properties[nameof(Value)] : "";
        set
        {
            // Rejects the value before storing it, so the dictionary never holds a value that
            // failed this check.
            if (!Validators.IsAppFailureExclusionListValid(value))
                throw new InvalidOperationException(Resources.Monitoring.AppFailureExclusionList_ValidationMessage);
            _properties[nameof(Value)] = value;
        }
    }

    public void Validate()
    {
        if (State == StateDefault.Enabled && !Validators.IsAppFailureExclusionListValid(Value))
            throw new InvalidOperationException(Resources.Monitoring.AppFailureExclusionList_ValidationMessage);
    }

    public static void Validate(string inputValue)
    {
        if (!Validators.IsAppFailureExclusionListValid(inputValue))
            throw new InvalidOperationException(Resources.Monitoring.ResourceManager.GetString("AppFailureExclusionList_ValidationMessage"));
    }

    public static Dictionary<string, string> ReadMetadata()
    {
        // Keys are compared case-insensitively. The sv entry uses the P= format read by
        // SvDecoder.Decode: product XD from release 7.14 through the last listed release.
        return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "ObrotroCategory", "VirtualDesktopAgent\\Monitoring" },
            { "default", "" },
            { "EditUI", "SimpleString" },
            { "sv", "P=XD,7.14,*" },
            { "RelatedSettings", "EnableAppFailureMonitoring" },
            { "ValueToValidate", "Value" },
            { "ValidationExpression", "!Validators.IsAppFailureExclusionListValid(#ValueToValidate#)" },
            { "ValidationMessage", "Resources.Monitoring.AppFailureExclusionList_ValidationMessage" },
            { "ValueAsArray", string.Empty },
            { "HideValueHint", string.Empty },
            { "Template.Parameter.phase", "$gpfx:Phase.Machine" },
            { "Template.Parameter.path", "VirtualDesktopAgent\\Monitoring" },
            { "Template.Parameter.name", "AppFailureExclusionList" },
            { "Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleString" },
            { "Template.InternalName", "AppFailureExclusionList" }
        };
    }
}
