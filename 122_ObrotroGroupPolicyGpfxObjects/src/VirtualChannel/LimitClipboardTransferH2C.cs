/*
 * Represents a numeric limit setting with a State, where zero means disabled and positive numbers
 * are active limits. The Value setter, the instance Validate (only when Enabled) and the static
 * Validate apply one shared rule. FormatValue maps the text "0" to a localized disabled label.
 * ReadMetadata links this setting to LimitClipboardTransferC2H and gives 0 as both the default and
 * the disabled value.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Management.Automation;
using System.Runtime.Serialization;
using VirtualChannelResources = Obrotro.GroupPolicy.GpfxObjects.Resources.VirtualChannel;

namespace Obrotro.GroupPolicy.GpfxObjects.VirtualChannel;

[DataContract]
[Description("ObrotroGpfxSetting")]
public sealed class LimitClipboardTransferH2C
{
   private readonly System.Collections.Generic.Dictionary<string, object> _properties;
   /// <summary>
   /// Only the exact text "0" becomes the localized disabled label; any other text, including " 0",
   /// passes through unchanged.
   /// </summary>
   public static string FormatValue(string value) { return (value == "0") ? VirtualChannelResources.Disabled : value; }
		public LimitClipboardTransferH2C()
		{
			_properties = new Dictionary<string, object>();
		}
		[DataMember]
		public StateDefault State
		{
			// Throws KeyNotFoundException if read before State is assigned.
			get { return (StateDefault)_properties["State"]; }
			set { _properties["State"] = value; }
		}
		[Description("SettingParameter")]
		[DataMember]
		public int Value
		{
			// Without an assigned value the getter yields 0, the disabled value.
			get { return _properties.ContainsKey("Value") ? (int)_properties["Value"] : 0; }
			set
			{
				// With 0 excluded first, only negative numbers fail: -1 throws, while 0 and 1000
				// are accepted.
				if (value != 0 && value < 1)
				{
					throw new InvalidOperationException(VirtualChannelResources.LimitClipboardTransferH2C_ValidationMessage);
				}
				_properties["Value"] = value;
			}
		}

		public void Validate()
		{
			// The check runs only for an Enabled setting.
			if (State == StateDefault.Enabled)
			{
				if (Value != 0 && Value < 1)
				{
					throw new InvalidOperationException(VirtualChannelResources.LimitClipboardTransferH2C_ValidationMessage);
				}
			}
		}
		public static void Validate(int inputValue)
		{
			if (inputValue != 0 && inputValue < 1)
			{
				throw new InvalidOperationException(VirtualChannelResources.ResourceManager.GetString("LimitClipboardTransferH2C_ValidationMessage"));
			}
		}
  /// <summary>
  /// Values are kept as text; InitialValue is 1000 while the default is 0, and RelatedSettings
  /// names the opposite direction.
  /// </summary>
  public static Dictionary<string, string> ReadMetadata() => (new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) {
		{"ObrotroCategory", @"ICA"},
		{"default", @"0"},
		{"InitialValue", @"1000"},
		{"sv", @"P=XD,7.27,*,B;"},
		{"DisabledValue", @"0"},
		{"ValueToValidate", @"Value"},
		{"ValidationExpression", @"#ValueToValidate# != 0 && (#ValueToValidate# < 1)"},
		{"ValidationMessage", @"Resources.VirtualChannel.LimitClipboardTransferH2C_ValidationMessage"},
		{"EditUI", @"ToggledInteger"},
		{"RelatedSettings", @"LimitClipboardTransferC2H"},
		{"NamePrefix", @"VCPolicies"},
		{"Template.Parameter.phase", @"$gpfx:Phase.User"},
		{"Template.Parameter.path", @"VCPolicies"},
		{"Template.Parameter.name", @"LimitClipboardTransferH2C"},
		{"Template.EditUI", @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric"},
		{"Template.InternalName", @"LimitClipboardTransferH2C"}
	});
}
