/*
 * Describes a time-span setting with a State and a string Value, both held in one private
 * dictionary; Value reads as "00:05:00" until set. The text must fit a days.hours:minutes:seconds
 * pattern, enforced on assignment, by the instance Validate when State is Enabled, and by the
 * static Validate for strings from elsewhere, all with the same resource message. ReadMetadata
 * lists the default and the pattern again as expression text, so edits must reach every copy.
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
    public sealed class ForceLogoffGracePeriod
    {
        #region statepart
        [DataMember]
        public StateDefault State
        {
            // Throws KeyNotFoundException if read before any assignment, since nothing seeds the
            // "State" key.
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
                    // The default is reported, not stored.
                    return "00:05:00";
                }
                return (string)this._properties["Value"];
            }
            set
            {
                // The day part and its dot may be left out, hours stop at 23, and seconds cannot
                // be omitted: "1.00:00:00" and " 00:05:00 " pass, while "00:05" and "1.24:00:00"
                // fail. The value is stored as written, whitespace included.
                if (!Regex.IsMatch(value, @"^\s*?(([0-9]?[0-9]?[0-9])\.)?([0-1]?[0-9]|2[0-3]):[0-5]?[0-9](:[0-5]?[0-9])\s*$"))
                    throw new InvalidOperationException(Resources.SccmConnector.ForceLogoffGracePeriodInvalid_ValidationMessage);
                this._properties["Value"] = value;
            }
        }

        #endregion
        private readonly Dictionary<string, object> _properties;

        public ForceLogoffGracePeriod()
        {
            this._properties = new Dictionary<string, object>();
        }

        public void Validate()
        {
            // Skips the pattern unless the setting is enabled.
            if (this.State == StateDefault.Enabled)
            {
                if (!Regex.IsMatch(this.Value, @"^\s*?(([0-9]?[0-9]?[0-9])\.)?([0-1]?[0-9]|2[0-3]):[0-5]?[0-9](:[0-5]?[0-9])\s*$"))
                    throw new InvalidOperationException(Resources.SccmConnector.ForceLogoffGracePeriodInvalid_ValidationMessage);
            }
        }

        public static void Validate(string inputValue)
        {
            if (!Regex.IsMatch(inputValue, @"^\s*?(([0-9]?[0-9]?[0-9])\.)?([0-1]?[0-9]|2[0-3]):[0-5]?[0-9](:[0-5]?[0-9])\s*$"))
                throw new InvalidOperationException(Resources.SccmConnector.ResourceManager.GetString("ForceLogoffGracePeriodInvalid_ValidationMessage"));
        }

        public static Dictionary<string, string> ReadMetadata()
        {
            // Builds a new case-insensitive dictionary on each call; the ValidationMessage entry
            // names the same resource the checks above throw with.
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
            {
                {@"ObrotroCategory","ConfigMgr"},
                {@"default","00:05:00"},
                {@"ValueToValidate","Value"},
                {@"ValidationExpression","!System.Text.RegularExpressions.Regex.IsMatch(#ValueToValidate#, @\"^\\s*?(([0-9]?[0-9]?[0-9])\\.)?([0-1]?[0-9]|2[0-3]):[0-5]?[0-9](:[0-5]?[0-9])\\s*$\")"},
                {@"ValidationMessage","Resources.SccmConnector.ForceLogoffGracePeriodInvalid_ValidationMessage"},
                {@"sv","P=XA,6.5,6.5;P=XD,7.1,*,M;"},
                {@"NamePrefix","XenAppPolicy"},
                {@"Template.Parameter.phase","$gpfx:Phase.Machine"},
                {@"Template.Parameter.path","ConfigMgr\\XenApp Agent"},
                {@"Template.Parameter.name","ForceLogoffGracePeriod"},
                {@"Template.EditUI","Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleString"},
                {@"Template.InternalName","ForceLogoffGracePeriod"},
            };
        }
    }
}
