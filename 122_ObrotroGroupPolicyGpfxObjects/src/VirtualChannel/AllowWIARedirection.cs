namespace Obrotro.GroupPolicy.GpfxObjects.VirtualChannel;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using Obrotro.GroupPolicy.GpfxObjects.Resources;

/// <summary>
/// Settings class for AllowWIARedirection.
/// </summary>
[Description("ObrotroGpfxSetting")]
[DataContract]
public sealed class AllowWIARedirection
{
    /// <summary>
    /// The properties
    /// </summary>
    private readonly Dictionary<string, object> _properties;

    /// <summary>
    /// Initializes a new instance of the <see cref="AllowWIARedirection"/> class.
    /// </summary>
    public AllowWIARedirection()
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
            return (StateAllowed)this._properties["State"];
        }

        set
        {
            this._properties["State"] = value;
        }
    }

    /// <summary>
    /// Validates this setting of type AllowWIARedirection.
    /// </summary>
    public void Validate()
    {
    }

    /// <summary>
    /// Returns the metadata of AllowWIARedirection.
    /// </summary>
    public static Dictionary<string, string> ReadMetadata()
    {
        // The default here is "false", unlike AllowFidoRedirection, which defaults to "true".
        return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "ObrotroCategory", "ICA" },
            { "default", "false" },
            { "sv", "P=XD,7.28,*,B;" },
            { "NamePrefix", "VCPolicies" },
            { "Template.Parameter.phase", "$gpfx:Phase.User" },
            { "Template.Parameter.path", "VcPolicies" },
            { "Template.Parameter.name", "AllowWIARedirection" },
            { "Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny" },
            { "Template.InternalName", "AllowWIARedirection" },
            };
    }
}
