/*
 * Describes a machine-level allow/deny setting with a single State property stored in a name-keyed
 * dictionary, plus fixed metadata.
 */
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Obrotro.GroupPolicy.GpfxObjects.Monitoring;

[DataContract]
[Description("ObrotroGpfxSetting")]
public sealed class CPUUsageMonitoring_Enable
{
    private readonly Dictionary<string, object> _properties;

    public CPUUsageMonitoring_Enable()
    {
        _properties = new Dictionary<string, object>();
    }

    [DataMember]
    [Description("SettingParameter")]
    public StateAllowed State
    {
        // Reading State before it is assigned throws KeyNotFoundException.
        get => (StateAllowed)_properties[nameof(State)];
        set => _properties[nameof(State)] = value;
    }

    /// <summary>
    /// Has no checks, so it never throws.
    /// </summary>
    public void Validate()
    {
    }

    public static Dictionary<string, string> ReadMetadata()
    {
        // The sv value decodes through SvDecoder to XD releases 5.0 through 5.2. Because these do
        // not start with 7, each one yields a single VdaVersion with no edition.
        return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "ObrotroCategory", "VirtualDesktopAgent\\CPUUsageMonitoring" }, 
            { "default", "true" },
            { "sv", "P=XD,5.0,5.2" },
            { "NamePrefix", "VirtualDesktopAgent" },
            { "Template.Parameter.phase", "$gpfx:Phase.Machine" },
            { "Template.Parameter.path", "VirtualDesktopAgent\\Conditions" },
            { "Template.Parameter.name", "CPU_Enable" },
            { "Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny" },
            { "Template.InternalName", "CPUUsageMonitoring_Enable" }
        };
    }
}
