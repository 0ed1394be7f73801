/*
 * Represents a time-span setting whose State and string Value share one private dictionary, with
 * Value defaulting to "00:05:00" when unset. A days.hours:minutes:seconds pattern guards three
 * paths: the setter, the instance Validate for an enabled setting, and the static Validate for raw
 * text. Each throws InvalidOperationException with the same resource message. ReadMetadata carries
 * the default and the pattern as expression text.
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
    public sealed class AgentTaskInterval
    {
        #region statepart
        [DataMember]
        public StateDefault State
        {
            // No default exists for State: read it only after assigning, or the dictionary indexer
            // throws KeyNotFoundException.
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
                    return "00:05:00";
                }
                return (string)this._properties["Value"];
            }
            set
            {
                // Whitespace around the value is allowed, and the day count with its dot is
                // optional and capped at three digits. Hours run 0-23, and minutes and seconds
                // 0-59, with seconds required: "00:05:00" passes, while "0:5" and "00:60:00" fail.
                if (!Regex.IsMatch(value, @"^\s*?(([0-9]?[0-9]?[0-9])\.)?([0-1]?[0-9]|2[0-3]):[0-5]?[0-9](:[0-5]?[0-9])\s*$"))
                    throw new InvalidOperationException(Resources.SccmConnector.AgentTaskIntervalInvalid_ValidationMessage);
                this._properties["Value"] = value;
            }
        }

        #endregion
        private readonly Dictionary<string, object> _properties;

        public AgentTaskInterval()
        {
            this._properties = new Dictionary<string, object>();
        }

        public void Validate()
        {
            // Other states return without checking; an unset Value would read as "00:05:00" and
            // pass anyway.
            if (this.State == StateDefault.Enabled)
            {
                if (!Regex.IsMatch(this.Value, @"^\s*?(([0-9]?[0-9]?[0-9])\.)?([0-1]?[0-9]|2[0-3]):[0-5]?[0-9](:[0-5]?[0-9])\s*$"))
                    throw new InvalidOperationException(Resources.SccmConnector.AgentTaskIntervalInvalid_ValidationMessage);
            }
        }

        public static void Validate(string inputValue)
        {
            if (!Regex.IsMatch(inputValue, @"^\s*?(([0-9]?[0-9]?[0-9])\.)?([0-1]?[0-9]|2[0-3]):[0-5]?[0-9](:[0-5]?[0-9])\s*$"))
                throw new InvalidOperationException(Resources.SccmConnector.ResourceManager.GetString("AgentTaskIntervalInvalid_ValidationMessage"));
        }

        public static Dictionary<string, string> ReadMetadata()
        {
            // Each call builds a fresh case-insensitive map; the ValidationExpression text mirrors
            // the coded check above, with #ValueToValidate# where the value goes.
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
            {
                {@"ObrotroCategory","ConfigMgr"},
                {@"default","00:05:00"},
                {@"ValueToValidate","Value"},
                {@"ValidationExpression","!System.Text.RegularExpressions.Regex.IsMatch(#ValueToValidate#, @\"^\\s*?(([0-9]?[0-9]?[0-9])\\.)?([0-1]?[0-9]|2[0-3]):[0-5]?[0-9](:[0-5]?[0-9])\\s*$\")"},
                {@"ValidationMessage","Resources.SccmConnector.AgentTaskIntervalInvalid_ValidationMessage"},
                {@"sv","P=XA,6.5,6.5;P=XD,7.1,*,B;"},
                {@"NamePrefix","XenAppPolicy"},
                {@"Template.Parameter.phase","$gpfx:Phase.Machine"},
                {@"Template.Parameter.path","ConfigMgr\\XenApp Agent"},
                {@"Template.Parameter.name","AgentTaskInterval"},
                {@"Template.EditUI","Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleString"},
                {@"Template.InternalName","AgentTaskInterval"},
            };
        }
    }
}
