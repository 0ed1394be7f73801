namespace Obrotro.GroupPolicy.GpfxObjects.VirtualChannel;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using Obrotro.GroupPolicy.GpfxObjects.Resources;

/// <summary>
/// Settings class for AllowFidoRedirection.
/// </summary>
[Description("ObrotroGpfxSetting")]
[DataContract]
public sealed class AllowFidoRedirection
{
    /// <summary>
    /// The properties
    /// </summary>
    private readonly Dictionary<string, object> _properties;

    /// <summary>
    /// Initializes a new instance of the <see cref="AllowFidoRedirection"/> class.
    /// </summary>
    public AllowFidoRedirection()
    {
        // The dictionary starts empty, so State must be assigned before it is read or the getter
        // throws.
        this._properties = new Dictionary<string, object>();
    }

    /// <summary>
    /// Gets or sets the State.
    /// </summary>
    [Description("SettingParameter")]
    [DataMember]
    public StateAllowed State
    {
        get
        {
            // The cast unboxes whatever was stored under "State"; only the setter writes that key,
            // so it is always a StateAllowed.
            return (StateAllowed)this._properties["State"];
        }

        set
        {
            this._properties["State"] = value;
        }
    }

    /// <summary>
    /// Validates this setting of type AllowFidoRedirection.
    /// </summary>
    public void Validate()
    {
    }

    /// <summary>
    /// Returns the metadata of AllowFidoRedirection.
    /// </summary>
    public static Dictionary<string, string> ReadMetadata()
    {
        // The default here is "true", unlike AllowWIARedirection, which defaults to "false".
        return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "ObrotroCategory", "ICA" },
            { "default", "true" },
            { "sv", "P=XD,7.27,*,B;" },
            { "NamePrefix", "VCPolicies" },
            { "Template.Parameter.phase", "$gpfx:Phase.User" },
            { "Template.Parameter.path", "VcPolicies" },
            { "Template.Parameter.name", "AllowFidoRedirection" },
            { "Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny" },
            { "Template.InternalName", "AllowFidoRedirection" },
            };
    }
}
