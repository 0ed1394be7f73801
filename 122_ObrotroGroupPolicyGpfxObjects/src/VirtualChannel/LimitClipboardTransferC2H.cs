/*
 * Represents a numeric limit setting with a State, where zero stands for disabled and any positive
 * number is an active limit. The Value setter, the instance Validate (only when Enabled) and the
 * static Validate share one rule. FormatValue turns the text form of a value into display text.
 * ReadMetadata pairs this setting with LimitClipboardTransferH2C and records 0 as both default and
 * disabled value.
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
public sealed class LimitClipboardTransferC2H
{
   private readonly System.Collections.Generic.Dictionary<string, object> _properties;
   /// <summary>
   /// Only the exact text "0" is replaced by the localized disabled label; "1000" or " 0" are
   /// returned unchanged.
   /// </summary>
   public static string FormatValue(string value) { return (value == "0") ? VirtualChannelResources.Disabled : value; }
		public LimitClipboardTransferC2H()
		{
			_properties = new Dictionary<string, object>();
		}
		[DataMember]
		public StateDefault State
		{
			// Reading State before it is assigned throws KeyNotFoundException.
			get { return (StateDefault)_properties["State"]; }
			set { _properties["State"] = value; }
		}
		[Description("SettingParameter")]
		[DataMember]
		public int Value
		{
			// An unassigned Value reads as 0, the disabled value, rather than throwing as State
			// does.
			get { return _properties.ContainsKey("Value") ? (int)_properties["Value"] : 0; }
			set
			{
				// Because 0 is excluded first, the test rejects only negatives: -5 throws, while 0
				// and 1000 are stored.
				if (value != 0 && value < 1)
				{
					throw new InvalidOperationException(VirtualChannelResources.LimitClipboardTransferC2H_ValidationMessage);
				}
				_properties["Value"] = value;
			}
		}

		public void Validate()
		{
			// A Disabled setting is never checked, whatever Value holds.
			if (State == StateDefault.Enabled)
			{
				if (Value != 0 && Value < 1)
				{
					throw new InvalidOperationException(VirtualChannelResources.LimitClipboardTransferC2H_ValidationMessage);
				}
			}
		}
		public static void Validate(int inputValue)
		{
			if (inputValue != 0 && inputValue < 1)
			{
				throw new InvalidOperationException(VirtualChannelResources.ResourceManager.GetString("LimitClipboardTransferC2H_ValidationMessage"));
			}
		}
  /// <summary>
  /// All values are text; InitialValue 1000 differs from the default 0, and the validation
  /// expression repeats the setter's rule with a placeholder for Value.
  /// </summary>
  public static Dictionary<string, string> ReadMetadata() => (new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) {
		{"ObrotroCategory", @"ICA"},
		{"default", @"0"},
		{"InitialValue", @"1000"},
		{"sv", @"P=XD,7.27,*,B;"},
		{"DisabledValue", @"0"},
		{"ValueToValidate", @"Value"},
		{"ValidationExpression", @"#ValueToValidate# != 0 && (#ValueToValidate# < 1)"},
		{"ValidationMessage", @"Resources.VirtualChannel.LimitClipboardTransferC2H_ValidationMessage"},
		{"EditUI", @"ToggledInteger"},
		{"RelatedSettings", @"LimitClipboardTransferH2C"},
		{"NamePrefix", @"VCPolicies"},
		{"Template.Parameter.phase", @"$gpfx:Phase.User"},
		{"Template.Parameter.path", @"VCPolicies"},
		{"Template.Parameter.name", @"LimitClipboardTransferC2H"},
		{"Template.EditUI", @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric"},
		{"Template.InternalName", @"LimitClipboardTransferC2H"}
	});
}
