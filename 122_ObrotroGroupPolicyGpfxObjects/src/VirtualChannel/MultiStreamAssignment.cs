/*
 * Holds a list of virtual channel identifier and priority pairs as one semicolon-separated string,
 * such as "CTXCAM ,0;CTXCTL ,1". SaveChange builds that string from editor entries, padding known
 * identifiers to their stored form. The static Validate checks a raw string for duplicates and
 * then checks each entry through IsValid and CheckValue. GetVcNames supplies localized display
 * names for the enum, and ReadMetadata repeats the built-in default list.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Management.Automation;
using System.Runtime.Serialization;
using VirtualChannelResources = Obrotro.GroupPolicy.GpfxObjects.Resources.VirtualChannel;
using Obrotro.GroupPolicy.GpfxObjects.Resources;
namespace Obrotro.GroupPolicy.GpfxObjects.VirtualChannel;

[DataContract]
[Description("ObrotroGpfxSetting")]
public sealed class MultiStreamAssignment
{
   /// <summary>
   /// Maps each listed enum name to a seven-character form padded with trailing spaces, e.g. CTXTW
   /// becomes "CTXTW  " with two spaces; identifiers not listed are stored as typed.
   /// </summary>
   private static readonly Dictionary<string, string> _internalNames = new Dictionary<string, string>{
      { VirtualChannelIdentifiers.CTXCAM.ToString(), "CTXCAM " },
      { VirtualChannelIdentifiers.CTXCTL.ToString(), "CTXCTL " },
      { VirtualChannelIdentifiers.CTXIME.ToString(), "CTXIME " },
      { VirtualChannelIdentifiers.CTXTW.ToString(), "CTXTW  " },
      { VirtualChannelIdentifiers.CTXCDM.ToString(), "CTXCDM " },
      { VirtualChannelIdentifiers.CTXGDT.ToString(), "CTXGDT " },
      { VirtualChannelIdentifiers.CTXMM.ToString(), "CTXMM  " },
      { VirtualChannelIdentifiers.CTXTWN.ToString(), "CTXTWN " },
      { VirtualChannelIdentifiers.CTXZLC.ToString(), "CTXZLC " },
      { VirtualChannelIdentifiers.CTXCCM.ToString(), "CTXCCM " },
      { VirtualChannelIdentifiers.CTXCPM.ToString(), "CTXCPM " }
   };
		
   private readonly System.Collections.Generic.Dictionary<string, object> _properties;
   /// <summary>
   /// Ignores its argument and always returns the same localized summary.
   /// </summary>
   public static string FormatValue(string value) => VirtualChannelResources.VcId_DefaultSummary;
		public static System.Collections.Generic.Dictionary<string, string> GetVcNames()
		{
			// The key is each enum name and the value is the resource named "VcId_" plus that
			// name, e.g. "VcId_CTXCAM".
			return Enum.GetNames(typeof(VirtualChannelIdentifiers)).ToDictionary(p => p, p => VirtualChannelResources.ResourceManager.GetString("VcId_" + p));
		}
		
		public void SaveChange(IEnumerable<string> entries)
		{
			// Each entry must contain a comma or split[1] throws IndexOutOfRangeException; text
			// after a second comma is dropped, and the priority part is neither trimmed nor
			// checked. Example: "CTXTW,1" and "ABC,3" give "CTXTW  ,1;ABC,3;" with a trailing
			// semicolon.
			Value = string.Join(";", entries.Select(e =>
			{
				var split = e.Split(',');
				var vc = split[0].Trim();
				return (_internalNames.TryGetValue(vc, out var value) ? value : vc) + "," + split[1];
			})) + ";";
		}
		
		private static void IsValid(string entry)
		{
			var split = entry.Split(',');
			if (split.Length != 2)
			{
				throw new InvalidOperationException(VirtualChannelResources.InvalidStreamAssignment(entry));
			}
			// The priority must parse as an integer from 0 to 3; int.TryParse accepts surrounding
			// whitespace, so " 2" passes.
			if (!int.TryParse(split[1], out int priority) || (priority < 0 || priority > 3))
			{
				throw new InvalidOperationException(VirtualChannelResources.VcId_InvalidStreamNumber(split[1]));
			}
			CheckValue(split[0].Trim());
		}
		public static void Validate(string inputValue)
		{
			if (string.IsNullOrEmpty(inputValue?.Trim()))
			{
				throw new InvalidOperationException(Resources.Utilities.ErrorValueEmpty);
			}
			// Empty pieces are dropped, so the trailing semicolon that SaveChange writes is
			// accepted.
			var splitEntries = inputValue.Split(new[] {";"}, StringSplitOptions.RemoveEmptyEntries);
			// The duplicate check runs before the per-entry checks and compares trimmed
			// identifiers case-sensitively: "CTXTW  ,1;CTXTW,2" throws because both trim to
			// "CTXTW".
			if (splitEntries.Select(v => v.Split(',')[0].Trim()).Distinct().Count() < splitEntries.Length)
			{
				throw new InvalidOperationException(VirtualChannelResources.NoDuplicateIdInAssignment);
			}
			foreach (var e in splitEntries)
			{
				IsValid(e);
			}
		}
		public static void CheckValue(string id)
		{
			id = id.Trim();
			if (string.IsNullOrEmpty(id))
			{
				throw new InvalidOperationException(VirtualChannelResources.VcId_MustNotBeEmpty);
			}
			var idLength = id.Length;
			var id0 = id[0];
			// An identifier must be 3 to 7 characters, start with a letter and contain only digits
			// and upper-case letters: "CTXCOM1" passes, "ctxtw" and "CTX-1" fail, and "AB" is too
			// short.
			if (idLength < 3 || idLength > 7 || !char.IsLetter(id0) || id.Any(c => !char.IsLetterOrDigit(c) || (char.IsLetter(c) && !char.IsUpper(c))))
			{
				throw new InvalidOperationException(VirtualChannelResources.VcId_InvalidId(id));
			}
		}
		public MultiStreamAssignment()
		{
			_properties = new Dictionary<string, object>();
		}
		[DataMember]
		public StateDefault State
		{
			get { return (StateDefault)_properties["State"]; }
			set { _properties["State"] = value; }
		}
		[Description("SettingParameter")]
		[DataMember]
		public string Value
		{
			get
			{
				// An unassigned Value falls back to the same list as the metadata default.
				return _properties.ContainsKey("Value") ? (string)_properties["Value"] : "CTXCAM ,0;CTXEUEM,1;CTXCTL ,1;CTXIME ,1;CTXLIC,1;CTXMTOP,1;CTXMOB,1;CTXMTCH,1;CTXTWI,1;CTXSENS,1;CTXSCRD,1;CTXTW  ,1;CTXDND,1;CTXCSB,2;CTXCDM ,2;CTXCLIP,2;CTXFILE,2;CTXGDT ,2;CTXPFWD,2;CTXMM  ,2;CTXTUI,2;CTXTWN ,2;CTXGUSB,2;CTXZLFK,2;CTXZLC ,2;CTXCCM ,3;CTXCPM ,3;CTXCOM1,3;CTXCOM2,3;CTXLPT1,3;CTXLPT2,3";
			}
			set { _properties["Value"] = value; }
		}

		public void Validate()
		{
		}
		public static Dictionary<string, string> ReadMetadata() => (new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) {
		{"ObrotroCategory", @"ICA\MSI"},
		{"default", @"CTXCAM ,0;CTXEUEM,1;CTXCTL ,1;CTXIME ,1;CTXLIC,1;CTXMTOP,1;CTXMOB,1;CTXMTCH,1;CTXTWI,1;CTXSENS,1;CTXSCRD,1;CTXTW  ,1;CTXDND,1;CTXCSB,2;CTXCDM ,2;CTXCLIP,2;CTXFILE,2;CTXGDT ,2;CTXPFWD,2;CTXMM  ,2;CTXTUI,2;CTXTWN ,2;CTXGUSB,2;CTXZLFK,2;CTXZLC ,2;CTXCCM ,3;CTXCPM ,3;CTXCOM1,3;CTXCOM2,3;CTXLPT1,3;CTXLPT2,3"},
		{"EditUI", @"VcPriorityList"},
		{"sv", @"P=XD,7.24,*,B;"},
		{"NamePrefix", @"VCPolicies"},
		{"Template.Parameter.phase", @"$gpfx:Phase.Machine"},
		{"Template.Parameter.path", @"VCPolicies"},
		{"Template.Parameter.name", @"MultiStreamAssignment"},
		{"Template.EditUI", @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleString"},
		{"Template.InternalName", @"MultiStreamAssignment"}
	});
}
