/*
 * Stores a time-span setting, State plus a string Value defaulting to "16:00:00", in a private
 * dictionary keyed by property name. Text is matched against a days.hours:minutes:seconds pattern
 * in three places: in the setter, in the instance Validate while State is Enabled, and in the
 * static Validate for unbound input. ReadMetadata repeats the default and the pattern as
 * expression text, so each copy must stay in step.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;

namespace Obrotro.GroupPolicy.GpfxObjects.SccmConnector
{
    [Description(@"ObrotroGpfxSetting")]
    [DataContract]
    public sealed class AdvanceWarningPeriod
    {
        #region statepart
        [DataMember]
        public StateDefault State
        {
            // Casts whatever is stored under "State"; until something is assigned the key is
            // missing and the indexer throws KeyNotFoundException.
            get { return (StateDefault)this._properties["State"]; }
            set
            {
                this._properties["State"] = value;
            }
        }

        #endregion
        #region valuepart
        
        [Description(@"SettingParameter")]
        [DataMember]
        public string Value
        {
            get
            {
                if (!this._properties.ContainsKey("Value"))
                {
                    // An unset Value reports the same default that ReadMetadata lists, without
                    // storing it.
                    return "16:00:00";
                }
                return (string)this._properties["Value"];
            }
            set
            {
                // Allows leading and trailing whitespace, an optional one-to-three-digit day
                // prefix ending in a dot, hours 0-23, minutes 0-59 and mandatory seconds:
                // "16:00:00" and "999.23:59:59" pass, while "16:00" and "1000.00:00:00" fail.
                if (!Regex.IsMatch(value, @"^\s*?(([0-9]?[0-9]?[0-9])\.)?([0-1]?[0-9]|2[0-3]):[0-5]?[0-9](:[0-5]?[0-9])\s*$"))
                    throw new InvalidOperationException(Resources.SccmConnector.AdvanceWarningPeriodInvalid_ValidationMessage);
                this._properties["Value"] = value;
            }
        }

        #endregion
        private readonly Dictionary<string, object> _properties;

        public AdvanceWarningPeriod()
        {
            this._properties = new Dictionary<string, object>();
        }

        public void Validate()
        {
            // Any state other than Enabled skips the check.
            if (this.State == StateDefault.Enabled)
            {
                if (!Regex.IsMatch(this.Value, @"^\s*?(([0-9]?[0-9]?[0-9])\.)?([0-1]?[0-9]|2[0-3]):[0-5]?[0-9](:[0-5]?[0-9])\s*$"))
                    throw new InvalidOperationException(Resources.SccmConnector.AdvanceWarningPeriodInvalid_ValidationMessage);
            }
        }

        public static void Validate(string inputValue)
        {
            // Runs the same test without an instance; the message comes from the ResourceManager
            // by key instead of from the typed property.
            if (!Regex.IsMatch(inputValue, @"^\s*?(([0-9]?[0-9]?[0-9])\.)?([0-1]?[0-9]|2[0-3]):[0-5]?[0-9](:[0-5]?[0-9])\s*$"))
                throw new InvalidOperationException(Resources.SccmConnector.ResourceManager.GetString("AdvanceWarningPeriodInvalid_ValidationMessage"));
        }

        public static Dictionary<string, string> ReadMetadata()
        {
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
            {
                {@"ObrotroCategory","ConfigMgr"},
                {@"default","16:00:00"},
                {@"ValueToValidate","Value"},
                {@"ValidationExpression","!System.Text.RegularExpressions.Regex.IsMatch(#ValueToValidate#, @\"^\\s*?(([0-9]?[0-9]?[0-9])\\.)?([0-1]?[0-9]|2[0-3]):[0-5]?[0-9](:[0-5]?[0-9])\\s*$\")"},
                {@"ValidationMessage","Resources.SccmConnector.AdvanceWarningPeriodInvalid_ValidationMessage"},
                {@"sv","P=XA,6.5,6.5;P=XD,7.1,*,M;"},
                {@"NamePrefix","XenAppPolicy"},
                {@"Template.Parameter.phase","$gpfx:Phase.Machine"},
                {@"Template.Parameter.path","ConfigMgr\\XenApp Agent"},
                {@"Template.Parameter.name","AdvanceWarningPeriod"},
                {@"Template.EditUI","Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleString"},
                {@"Template.InternalName","AdvanceWarningPeriod"},
            };
        }
    }
}
