/*
 * Represents a USB device rule list setting as a collection of rule text with a State. The
 * collection comes from the constructor and is read back through Values, which has no setter; when
 * the key is absent, Values falls back to a built-in rule list. LocalizedValue converts a
 * semicolon-separated rule string into JSON for REST calls, or into a backslash-zero separated
 * string otherwise. ReadMetadata carries the same built-in rules as its default.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Management.Automation;
using System.Runtime.Serialization;
using Obrotro.GroupPolicy.GpfxObjects.Supports;
namespace Obrotro.GroupPolicy.GpfxObjects.VirtualChannel;

[DataContract]
[Description("ObrotroGpfxSetting")]
public sealed class USBDeviceRulesV2
{
   private readonly System.Collections.Generic.Dictionary<string, object> _properties;
   /// <summary>
   /// Ignores its argument and always returns a fixed localized short summary, so the full rule
   /// list is never shown through this method.
   /// </summary>
   public static string FormatValue(string value) => Obrotro.GroupPolicy.GpfxObjects.Resources.VirtualChannel.USBDeviceRulesV2_DefaultShortened;
		public USBDeviceRulesV2(System.Collections.ObjectModel.Collection<string> initialValues)
		{
			_properties = new Dictionary<string, object>();
			// The key is always stored, even for a null collection, and the collection is kept by
			// reference, so later changes the caller makes to it show through Values.
			_properties["Values"] = initialValues;
		}
		[DataMember]
		public StateDefault State
		{
			// Reading State before assignment throws KeyNotFoundException.
			get { return (StateDefault)_properties["State"]; }
			set { _properties["State"] = value; }
		}
		[Description("SettingParameter")]
		[DataMember]
		public Collection<string> Values
		{
			get
			{
				// The fallback is one string whose rules are separated by semicolons: lines
				// starting with # are comments or inactive rules, and active lines are DENY rules
				// with key=value filters such as vid, pid, class, subclass and prot. This regular
				// literal ends with a NUL character, which the metadata default lacks.
				return _properties.ContainsKey("Values") ? (Collection<string>)_properties["Values"] : new Collection<string> {"# Block some devices we never want to see;DENY: vid=17e9 # All DisplayLink USB displays;DENY: vid=045e pid=079A # Microsoft Surface Pro 1 Touch Cover;DENY: vid=045e pid=079c # Microsoft Surface Pro 1 Type Cover;DENY: vid=045e pid=07dc # Microsoft Surface Pro 3 Type Cover;DENY: vid=045e pid=07dd # Microsoft Surface Pro JP 3 Type Cover;DENY: vid=045e pid=07de # Microsoft Surface Pro 3_2 Type Cover;DENY: vid=045e pid=07e2 # Microsoft Surface Pro 3 Type Cover;DENY: vid=045e pid=07e4 # Microsoft Surface Pro 4 Type Cover with fingerprint reader;DENY: vid=045e pid=07e8 # Microsoft Surface Pro 4_2 Type Cover;DENY: vid=03eb pid=8209 # Surface Pro Atmel maXTouch Digitizer;#;# Special devices - Bloomberg 5 keyboard;#CONNECT: vid=1188 pid=A101 # Bloomberg 5 Biometric module;#DENY: vid=1188 pid=A001 split=01 intf=00 # Bloomberg 5 Primary keyboard;#CONNECT: vid=1188 pid=A001 split=01 intf=01 # Bloomberg 5 Keyboard HID;#DENY: vid=1188 pid=A301 split=01 intf=02 # Bloomberg 5 Keyboard Audio Channel;#CONNECT: vid=1188 pid=A301 split=01 intf=00,01 # Bloomberg 5 Keyboard Audio HID;#;# Block device classes that are not useful/dangerous;DENY: class=03 subclass=01 prot=01 # HID Boot keyboards;DENY: class=03 subclass=01 prot=02 # HID Boot mice;DENY: class=09 # Hub devices;DENY: class=11 # Billboard device;DENY: class=12 # Type C bridge device;DENY: class=3c # Diagnostic device;DENY: class=e0 # Wireless controller;DENY: class=ef subclass=04 # Miscellaneous network devices;#;# Some additional classes we usually don't want to redirect but an admin might want to change;DENY: class=02 # Other Communications and CDC-Control devices;DENY: class=0a # CDC-Data;DENY: class=0b # Smartcard\0"};
			}
		}
		public static string LocalizedValue(string s)
		{
         // REST calls get a JSON array of the pieces, e.g. "A;B" becomes ["A","B"]. Other callers
         // get each semicolon replaced by the two characters backslash and zero, giving A\0B as
         // literal text. A null s throws NullReferenceException on either path.
         return GpfxLoader.IsCalledByRestApi.Value ?  JsonConvert.SerializeObject(s.Split(';')) : s.Replace(";", "\\0");
	   }

		public void Validate()
		{
		}
  /// <summary>
  /// RelatedSettings names two settings separated by a semicolon; the default is the fallback list
  /// written as a verbatim string without the trailing NUL.
  /// </summary>
  public static Dictionary<string, string> ReadMetadata() => (new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) {
		{"ObrotroCategory", @"ICA\USBDevices"},
		{"default", @"# Block some devices we never want to see;DENY: vid=17e9 # All DisplayLink USB displays;DENY: vid=045e pid=079A # Microsoft Surface Pro 1 Touch Cover;DENY: vid=045e pid=079c # Microsoft Surface Pro 1 Type Cover;DENY: vid=045e pid=07dc # Microsoft Surface Pro 3 Type Cover;DENY: vid=045e pid=07dd # Microsoft Surface Pro JP 3 Type Cover;DENY: vid=045e pid=07de # Microsoft Surface Pro 3_2 Type Cover;DENY: vid=045e pid=07e2 # Microsoft Surface Pro 3 Type Cover;DENY: vid=045e pid=07e4 # Microsoft Surface Pro 4 Type Cover with fingerprint reader;DENY: vid=045e pid=07e8 # Microsoft Surface Pro 4_2 Type Cover;DENY: vid=03eb pid=8209 # Surface Pro Atmel maXTouch Digitizer;#;# Special devices - Bloomberg 5 keyboard;#CONNECT: vid=1188 pid=A101 # Bloomberg 5 Biometric module;#DENY: vid=1188 pid=A001 split=01 intf=00 # Bloomberg 5 Primary keyboard;#CONNECT: vid=1188 pid=A001 split=01 intf=01 # Bloomberg 5 Keyboard HID;#DENY: vid=1188 pid=A301 split=01 intf=02 # Bloomberg 5 Keyboard Audio Channel;#CONNECT: vid=1188 pid=A301 split=01 intf=00,01 # Bloomberg 5 Keyboard Audio HID;#;# Block device classes that are not useful/dangerous;DENY: class=03 subclass=01 prot=01 # HID Boot keyboards;DENY: class=03 subclass=01 prot=02 # HID Boot mice;DENY: class=09 # Hub devices;DENY: class=11 # Billboard device;DENY: class=12 # Type C bridge device;DENY: class=3c # Diagnostic device;DENY: class=e0 # Wireless controller;DENY: class=ef subclass=04 # Miscellaneous network devices;#;# Some additional classes we usually don't want to redirect but an admin might want to change;DENY: class=02 # Other Communications and CDC-Control devices;DENY: class=0a # CDC-Data;DENY: class=0b # Smartcard"},
		{"EditUI", @"SimpleMultilineString"},
		{"sv", @"P=XD,7.36,*,B;"},
		{"RelatedSettings", @"AllowUSBSupport;USBDeviceRules"},
		{"NamePrefix", @"VCPolicies"},
		{"Template.Parameter.phase", @"$gpfx:Phase.User"},
		{"Template.Parameter.path", @"VCPolicies"},
		{"Template.Parameter.name", @"USBDeviceRulesV2"},
		{"Template.EditUI", @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleMultiString"},
		{"Template.InternalName", @"USBDeviceRulesV2"}
	});
}
