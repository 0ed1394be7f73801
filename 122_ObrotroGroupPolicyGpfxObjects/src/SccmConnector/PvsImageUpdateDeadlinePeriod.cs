/*
 * Models one configuration setting as a State plus a duration-style text Value, both kept in a
 * shared property dictionary. The Value setter rejects any string that fails the duration pattern.
 * The instance Validate repeats that check only while State is Enabled, and the static Validate
 * applies it to a raw string before assignment. ReadMetadata describes the setting, repeating the
 * default and the pattern as text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Management.Automation;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;
namespace Obrotro.GroupPolicy.GpfxObjects.SccmConnector;

[DataContract]
[Description("ObrotroGpfxSetting")]
public sealed class PvsImageUpdateDeadlinePeriod
{
   /// <summary>
   /// Keyed by property name; a missing key means the property was never assigned, which the
   /// getters below handle differently.
   /// </summary>
   private readonly System.Collections.Generic.Dictionary<string, object> _properties;
   public PvsImageUpdateDeadlinePeriod()
   {
      _properties = new Dictionary<string, object>();
   }
   [DataMember]
   public StateDefault State
   {
      get
      {
         // State has no fallback: reading it before assignment throws KeyNotFoundException from
         // the dictionary indexer.
         return (StateDefault) _properties["State"];
      }
      set
      {
         _properties["State"] = value;
      }
   }
   [Description("SettingParameter")]
   [DataMember]
   public string Value
   {
      get
      {
         if (!_properties.ContainsKey("Value"))
         {
            // An unassigned Value falls back to the same text as the metadata default: seven days
            // with zero hours, minutes and seconds.
            return "7.00:00:00";
         }
         return (string) _properties["Value"];
      }
      set
      {
         // The pattern allows an optional 1–3 digit day count with a dot, hours 0–23, minutes 0–59
         // and a required seconds part, each one or two digits, with surrounding whitespace.
         // "7.00:00:00" and "2:5:09" pass; "12:30" fails because seconds are missing, and
         // "24:00:00" fails on the hour. A null value throws ArgumentNullException from
         // Regex.IsMatch.
         if (!System.Text.RegularExpressions.Regex.IsMatch(value, "^\\s*?(([0-9]?[0-9]?[0-9])\\.)?([0-1]?[0-9]|2[0-3]):[0-5]?[0-9](:[0-5]?[0-9])\\s*$"))
         {
            throw new System.InvalidOperationException(Obrotro.GroupPolicy.GpfxObjects.Resources.SccmConnector.PvsImageUpdateDeadlinePeriodInvalid_ValidationMessage);
         }
         _properties["Value"] = value;
      }
   }

   public void Validate()
   {
      // State is read first, so this throws if State was never assigned; a Disabled setting skips
      // the Value check.
      if (State == StateDefault.Enabled && !System.Text.RegularExpressions.Regex.IsMatch(Value, "^\\s*?(([0-9]?[0-9]?[0-9])\\.)?([0-1]?[0-9]|2[0-3]):[0-5]?[0-9](:[0-5]?[0-9])\\s*$"))
      {
         throw new System.InvalidOperationException(Obrotro.GroupPolicy.GpfxObjects.Resources.SccmConnector.PvsImageUpdateDeadlinePeriodInvalid_ValidationMessage);
      }
   }
   public static void Validate(string inputValue)
   {
      if (!System.Text.RegularExpressions.Regex.IsMatch(inputValue, "^\\s*?(([0-9]?[0-9]?[0-9])\\.)?([0-1]?[0-9]|2[0-3]):[0-5]?[0-9](:[0-5]?[0-9])\\s*$"))
      {
         throw new System.InvalidOperationException(Obrotro.GroupPolicy.GpfxObjects.Resources.SccmConnector.ResourceManager.GetString("PvsImageUpdateDeadlinePeriodInvalid_ValidationMessage"));
      }
   }
   /// <summary>
   /// Each call builds a new dictionary with case-insensitive keys; ValidationExpression holds the
   /// same check as source text, with a placeholder for the property named by ValueToValidate.
   /// </summary>
   public static Dictionary<string, string> ReadMetadata() => (new Dictionary<string, string>(System.StringComparer.OrdinalIgnoreCase) {
		{"ObrotroCategory", "ConfigMgr"},
		{"default", @"7.00:00:00"},
		{"ValueToValidate", @"Value"},
		{"ValidationExpression", @"!System.Text.RegularExpressions.Regex.IsMatch(#ValueToValidate#, @""^\s*?(([0-9]?[0-9]?[0-9])\.)?([0-1]?[0-9]|2[0-3]):[0-5]?[0-9](:[0-5]?[0-9])\s*$"")"},
		{"ValidationMessage", @"Resources.SccmConnector.PvsImageUpdateDeadlinePeriodInvalid_ValidationMessage"},
		{"sv", @"P=XA,6.5,6.5"},
		{"NamePrefix", @"XenAppPolicy"},
		{"Template.Parameter.phase", @"$gpfx:Phase.Machine"},
		{"Template.Parameter.path", @"ConfigMgr\XenApp Agent"},
		{"Template.Parameter.name", @"PvsImageUpdateDeadlinePeriod"},
		{"Template.EditUI", @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleString"},
		{"Template.InternalName", @"PvsImageUpdateDeadlinePeriod"}
	});
}
