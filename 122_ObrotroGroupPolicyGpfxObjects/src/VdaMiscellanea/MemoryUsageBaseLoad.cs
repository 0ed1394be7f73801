namespace Obrotro.GroupPolicy.GpfxObjects.VdaMiscellanea;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using Obrotro.GroupPolicy.GpfxObjects.Resources;

/// <summary>
/// Settings class for MemoryUsageBaseLoad.
/// </summary>
[Description("ObrotroGpfxSetting")]
[DataContract]
public sealed class MemoryUsageBaseLoad
{
    /// <summary>
    /// The properties
    /// </summary>
    private readonly Dictionary<string, object> _properties;

    /// <summary>
    /// Initializes a new instance of the <see cref="MemoryUsageBaseLoad"/> class.
    /// </summary>
    public MemoryUsageBaseLoad()
    {
        this._properties = new Dictionary<string, object>();
    }

    /// <summary>
    /// Gets or sets the State.
    /// </summary>
    [DataMember]
    public StateDefault State
    {
        get
        {
            return (StateDefault)this._properties["State"];
        }

        set
        {
            this._properties["State"] = value;
        }
    }

    /// <summary>
    /// Gets or sets the Value.
    /// </summary>
    [Description("SettingParameter")]
    [DataMember]
    public int Value
    {
        get
        {
            if (!this._properties.ContainsKey("Value"))
            {
                // An unset value reads as 768, not -1, so this setting defaults to enabled, unlike
                // the usage settings.
                return 768;
            }

            return (int)this._properties["Value"];
        }

        set
        {
            // -1 is still accepted as disabled; other values must be 1 or more, with no upper
            // bound.
            if (value != -1 && value < 1)
            {
                throw new InvalidOperationException(global::Obrotro.GroupPolicy.GpfxObjects.Resources.VdaMiscellanea.Error_MemoryBaseOutOfRange);
            }

            this._properties["Value"] = value;
        }
    }

    /// <summary>
    /// Validates this setting of type MemoryUsageBaseLoad.
    /// </summary>
    public void Validate()
    {
        // The check applies only when the state is Enabled, and -1 is exempt.
        if (this.State == StateDefault.Enabled && this.Value != -1)
        {
            if (this.Value < 1)
            {
                throw new InvalidOperationException(global::Obrotro.GroupPolicy.GpfxObjects.Resources.VdaMiscellanea.Error_MemoryBaseOutOfRange);
            }
        }
    }

    /// <summary>
    /// Validates the value of this setting of type MemoryUsageBaseLoad.
    /// </summary>
    /// <param name="inputValue">The value of this setting.</param>
    public static void Validate(int inputValue)
    {
        if (inputValue != -1)
        {
            if (inputValue < 1)
            {
                // The message is looked up by name; renaming "Error_MemoryBaseOutOfRange" breaks
                // this check only.
                throw new InvalidOperationException(global::Obrotro.GroupPolicy.GpfxObjects.Resources.VdaMiscellanea.ResourceManager.GetString("Error_MemoryBaseOutOfRange"));
            }
        }
    }

    /// <summary>
    /// A utility function to format the value of a setting of type MemoryUsageBaseLoad from its string form in GP data.
    /// </summary>
    /// <param name="value">The raw value of a setting.</param>
    /// <returns>The formatted value</returns>
    public static string FormatValue(string value)
    {
        // A stored "-1" is shown as Disabled even though the default is 768.
        if (value == "-1")
        {
            return global::Obrotro.GroupPolicy.GpfxObjects.Resources.VdaMiscellanea.Disabled;
        }

        return value;
    }

    /// <summary>
    /// Returns the metadata of MemoryUsageBaseLoad.
    /// </summary>
    public static Dictionary<string, string> ReadMetadata()
    {
        return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "ObrotroCategory", "LoadManagement" },
            { "default", "768" },
            { "InitialValue", "768" },
            { "sv", "P=XD,7.0,*,M;" },
            { "DisabledValue", "-1" },
            { "ValueToValidate", "Value" },
            { "ValidationExpression", "#ValueToValidate# != -1 && #ValueToValidate# < 1" },
            { "ValidationMessage", "Resources.VdaMiscellanea.Error_MemoryBaseOutOfRange" },
            { "EditUI", "ToggledInteger" },
            { "RelatedSettings", "MaximumNumberOfSessions;ConcurrentLogonsTolerance;CPUUsage;DiskUsage;MemoryUsage" },
            { "NamePrefix", "LoadManagement" },
            { "Template.Parameter.phase", "$gpfx:Phase.Machine" },
            { "Template.Parameter.path", "LoadManagement" },
            { "Template.Parameter.name", "MemoryUsageBaseLoad" },
            { "Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric" },
            { "Template.InternalName", "MemoryUsageBaseLoad" },
            };
    }
}
