namespace Obrotro.GroupPolicy.GpfxObjects.VdaMiscellanea;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;

/// <summary>
/// Settings class for ProGraphics.
/// </summary>
[Description("ObrotroGpfxSetting")]
[DataContract]
public sealed class ProGraphics
{
    /// <summary>
    /// The properties
    /// </summary>
    private readonly Dictionary<string, object> _properties;

    /// <summary>
    /// Initializes a new instance of the <see cref="ProGraphics"/> class.
    /// </summary>
    public ProGraphics()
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
                // The value packs two 16-bit numbers: the low half is the minimum and the high
                // half the maximum. 6553600 is 100 << 16, so the minimum is 0 and the maximum is
                // 100.
                return 6553600;
            }

            return (int)this._properties["Value"];
        }

        set
        {
            // Validators.IsMinMaxValid decides which packed pairs are accepted; unlike the other
            // settings, there is no -1 exemption here.
            if (!Validators.IsMinMaxValid(value))
            {
                throw new InvalidOperationException(global::Obrotro.GroupPolicy.GpfxObjects.Resources.VdaMiscellanea.MinMax_InvalidValues);
            }

            this._properties["Value"] = value;
        }
    }

    /// <summary>
    /// Validates this setting of type ProGraphics.
    /// </summary>
    public void Validate()
    {
        // The pair is checked only when the state is Enabled.
        if (this.State == StateDefault.Enabled && !Validators.IsMinMaxValid(this.Value))
        {
            {
                throw new InvalidOperationException(global::Obrotro.GroupPolicy.GpfxObjects.Resources.VdaMiscellanea.MinMax_InvalidValues);
            }
        }
    }

    /// <summary>
    /// Validates the value of this setting of type ProGraphics.
    /// </summary>
    /// <param name="inputValue">The value of this setting.</param>
    public static void Validate(int inputValue)
    {
        if (!Validators.IsMinMaxValid(inputValue))
        {
            throw new InvalidOperationException(global::Obrotro.GroupPolicy.GpfxObjects.Resources.VdaMiscellanea.ResourceManager.GetString("MinMax_InvalidValues"));
        }
    }

    /// <summary>
    /// A utility function to format the value of a setting of type ProGraphics from its string form in GP data.
    /// </summary>
    /// <param name="value">The raw value of a setting.</param>
    /// <returns>The formatted value</returns>
    public static string FormatValue(string value)
    {
        try
        {
            // int.Parse also throws OverflowException for out-of-range text and
            // ArgumentNullException for null, and only FormatException is caught.
            int fullValue = int.Parse(value);
            // The low 16 bits hold the minimum, from 0 to 65535.
            int minBlockValue = fullValue & 0x0000FFFF;
            // The mask is applied on a long, then cast to int and shifted arithmetically, so a
            // negative input yields a negative maximum. For example, 6553600 gives a maximum of
            // 100.
            int maxBlockValue = (int)(fullValue & 0xFFFF0000L) >> 16;
            // The raw number is shown first, with the decoded min/max quality text after it in
            // parentheses. Because the whole result is passed to string.Format as a format string,
            // a value containing braces would throw FormatException, which is caught and returns
            // the raw value.
            return string.Format(value + " (" + global::Obrotro.GroupPolicy.GpfxObjects.Resources.VdaMiscellanea.MinMax_Quality(minBlockValue, maxBlockValue) + ")");
        }
        catch (FormatException)
        {
            // Non-numeric text is shown unchanged rather than failing.
            return value;
        }
    }

    /// <summary>
    /// Returns the metadata of ProGraphics.
    /// </summary>
    public static Dictionary<string, string> ReadMetadata()
    {
        return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "ObrotroCategory", "VirtualDesktopAgent\\HDX3DPro" },
            { "default", "6553600" },
            { "ValueToValidate", "Value" },
            { "ValidationExpression", "!Validators.IsMinMaxValid(#ValueToValidate#)" },
            { "ValidationMessage", "Resources.VdaMiscellanea.MinMax_InvalidValues" },
            { "EditUI", "MinMaxIntegers" },
            { "sv", "P=XD,5.2,5.6" },
            { "NamePrefix", "ProGraphics" },
            { "Template.Parameter.phase", "$gpfx:Phase.User" },
            { "Template.Parameter.path", "HDX3DProPolicies" },
            { "Template.Parameter.name", "MinMaxQualityValues" },
            { "Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric" },
            { "Template.InternalName", "ProGraphics" },
            };
    }
}
