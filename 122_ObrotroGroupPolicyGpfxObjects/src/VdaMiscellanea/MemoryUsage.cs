namespace Obrotro.GroupPolicy.GpfxObjects.VdaMiscellanea;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using Obrotro.GroupPolicy.GpfxObjects.Resources;

/// <summary>
/// Settings class for MemoryUsage.
/// </summary>
[Description("ObrotroGpfxSetting")]
[DataContract]
public sealed class MemoryUsage
{
    /// <summary>
    /// The properties
    /// </summary>
    private readonly Dictionary<string, object> _properties;

    /// <summary>
    /// Initializes a new instance of the <see cref="MemoryUsage"/> class.
    /// </summary>
    public MemoryUsage()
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
                // An unset value reads as -1, which means disabled.
                return -1;
            }

            return (int)this._properties["Value"];
        }

        set
        {
            // -1 skips the percentage check so the threshold can be turned off.
            if (value != -1)
            {
                // Accepts 1 through 100 inclusive; for example, 0 and 101 throw.
                if (value < 1 || value > 100)
                {
                    throw new InvalidOperationException(global::Obrotro.GroupPolicy.GpfxObjects.Resources.VdaMiscellanea.Error_UsageOutOfRange);
                }
            }

            this._properties["Value"] = value;
        }
    }

    /// <summary>
    /// Validates this setting of type MemoryUsage.
    /// </summary>
    public void Validate()
    {
        // The check applies only when the state is Enabled; when it is not, any stored value
        // passes.
        if (this.State == StateDefault.Enabled && this.Value != -1)
        {
            if (this.Value < 1 || this.Value > 100)
            {
                throw new InvalidOperationException(global::Obrotro.GroupPolicy.GpfxObjects.Resources.VdaMiscellanea.Error_UsageOutOfRange);
            }
        }
    }

    /// <summary>
    /// Validates the value of this setting of type MemoryUsage.
    /// </summary>
    /// <param name="inputValue">The value of this setting.</param>
    public static void Validate(int inputValue)
    {
        if (inputValue != -1)
        {
            if (inputValue < 1 || inputValue > 100)
            {
                // The message is looked up by resource name at runtime, so that name must match
                // the resource key.
                throw new InvalidOperationException(global::Obrotro.GroupPolicy.GpfxObjects.Resources.VdaMiscellanea.ResourceManager.GetString("Error_UsageOutOfRange"));
            }
        }
    }

    /// <summary>
    /// A utility function to format the value of a setting of type MemoryUsage from its string form in GP data.
    /// </summary>
    /// <param name="value">The raw value of a setting.</param>
    /// <returns>The formatted value</returns>
    public static string FormatValue(string value)
    {
        // Only the exact string "-1" is shown as Disabled.
        if (value == "-1")
        {
            return global::Obrotro.GroupPolicy.GpfxObjects.Resources.VdaMiscellanea.Disabled;
        }

        return value;
    }

    /// <summary>
    /// Returns the metadata of MemoryUsage.
    /// </summary>
    public static Dictionary<string, string> ReadMetadata()
    {
        return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "ObrotroCategory", "LoadManagement" },
            { "default", "-1" },
            { "InitialValue", "90" },
            { "sv", "P=XD,7.0,*,M;" },
            { "DisabledValue", "-1" },
            { "ValueToValidate", "Value" },
            { "ValidationExpression", "#ValueToValidate# != -1 && (#ValueToValidate# < 1 || #ValueToValidate# > 100)" },
            { "ValidationMessage", "Resources.VdaMiscellanea.Error_UsageOutOfRange" },
            { "EditUI", "ToggledInteger" },
            { "RelatedSettings", "MaximumNumberOfSessions;ConcurrentLogonsTolerance;CPUUsage;DiskUsage;MemoryUsageBaseLoad" },
            { "NamePrefix", "LoadManagement" },
            { "Template.Parameter.phase", "$gpfx:Phase.Machine" },
            { "Template.Parameter.path", "LoadManagement" },
            { "Template.Parameter.name", "MemoryUsage" },
            { "Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric" },
            { "Template.InternalName", "MemoryUsage" },
            };
    }
}
