/*
 * Represents an allow-list setting made of text entries plus a State, where the literal
 * "=disabled=" marks the disabled form. RegistryToJson turns a NUL-separated string into a JSON
 * array, and JsonToTyped turns that JSON back into a collection; the disabled marker passes
 * through both unchanged. FormatValue and LocalizedValue swap the marker for localized text, and
 * both Validate methods delegate the entry check to Validators.IsVcWhiteListValid.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Management.Automation;
using System.Runtime.Serialization;
using VirtualChannelResources = Obrotro.GroupPolicy.GpfxObjects.Resources.VirtualChannel;
using Obrotro.GroupPolicy.GpfxObjects.Resources;
namespace Obrotro.GroupPolicy.GpfxObjects.VirtualChannel;

[DataContract]
[Description("ObrotroGpfxSetting")]
public sealed class VirtualChannelWhiteList
{
   private readonly System.Collections.Generic.Dictionary<string, object> _properties;
   /// <summary>
   /// Each call builds a fresh metadata dictionary to read the marker; any value other than
   /// "=disabled=" is shown unchanged.
   /// </summary>
   public static string FormatValue(string value) { return (value == ReadMetadata()["DisabledValue"]) ? Resources.Utilities.DisabledValue : value; }
		public static string LocalizedValue(string s)
		{			
			return s == ReadMetadata()["DisabledValue"] ? Resources.Utilities.ResourceManager.GetString("DisabledValue") : s;
		}
		public static Collection<string> JsonToTyped(string json)
		{
			// Null, empty or whitespace-only JSON yields an empty collection instead of a
			// deserialization error.
			if (string.IsNullOrWhiteSpace(json))
			{
				return new Collection<string>();
			}
			var metadata = ReadMetadata();
			// The marker becomes a one-item collection holding the marker itself; anything else
			// must be a JSON string array, e.g. ["A","B"].
			return json == metadata["DisabledValue"] ? new Collection<string> { json } : new Collection<string>(Newtonsoft.Json.JsonConvert.DeserializeObject<string[]>(json));
		}
		public static string RegistryToJson(string encoded)
		{
			var metadata = ReadMetadata();
			// Splits on NUL and drops empty pieces, so "A\0B\0\0" becomes ["A","B"]; a null
			// argument throws NullReferenceException.
			return encoded == metadata["DisabledValue"] ? encoded : Newtonsoft.Json.JsonConvert.SerializeObject(encoded.Split(new[] { "\0" }, StringSplitOptions.RemoveEmptyEntries));
		}
		public VirtualChannelWhiteList(System.Collections.ObjectModel.Collection<string> initialValues)
		{
			_properties = new Dictionary<string, object>();
			// Stored as given, null included, so Values returns this same collection.
			_properties["Values"] = initialValues;
		}
		[DataMember]
		public StateDefault State
		{
			get { return (StateDefault)_properties["State"]; }
			set { _properties["State"] = value; }
		}
		[Description("SettingParameter")]
		[DataMember]
		public Collection<string> Values
		{
			get { return _properties.ContainsKey("Values") ? (Collection<string>)_properties["Values"] : new Collection<string>(); }
		}

		public void Validate()
		{
			// Entries are checked only while Enabled; the static overload below applies the check
			// with no State condition.
			if (State == StateDefault.Enabled)
			{
				if (!Validators.IsVcWhiteListValid(Values))
				{
					throw new InvalidOperationException(VirtualChannelResources.WhiteList_Invalid);
				}
			}
		}
		public static void Validate(Collection<string> inputValue)
		{
			if (!Validators.IsVcWhiteListValid(inputValue))
			{
				throw new InvalidOperationException(VirtualChannelResources.ResourceManager.GetString("WhiteList_Invalid"));
			}
		}
  /// <summary>
  /// The default and InitialValue are both empty text, while DisabledValue supplies the marker that
  /// the conversion and display methods above compare against.
  /// </summary>
  public static Dictionary<string, string> ReadMetadata() => (new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) {
		{"ObrotroCategory", @"ICA"},
		{"default", @""},
		{"EditUI", @"ToggledMultilineString"},
		{"InitialValue", @""},
		{"DisabledValue", @"=disabled="},
		{"ValueToValidate", @"Values"},
		{"ValidationExpression", @"!Validators.IsVcWhiteListValid(#ValueToValidate#)"},
		{"ValidationMessage", @"Resources.VirtualChannel.WhiteList_Invalid"},
		{"sv", @"P=XD,7.26,*,B;"},
		{"RelatedSettings", @"VirtualChannelWhiteListLogging;VirtualChannelWhiteListLogThrottling"},
		{"NamePrefix", @"VCPolicies"},
		{"Template.Parameter.phase", @"$gpfx:Phase.Machine"},
		{"Template.Parameter.path", @"VCPolicies"},
		{"Template.Parameter.name", @"VirtualChannelWhiteList"},
		{"Template.EditUI", @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleMultiString"},
		{"Template.InternalName", @"VirtualChannelWhiteList"}
	});
}
