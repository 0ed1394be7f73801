namespace Obrotro.GroupPolicy.GpfxObjects.VirtualChannel
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    //Policy Info:
    //Description: This policy setting allows you to specify the maximum client clipboard bandwidth usable by the session, while maintaining the overall bandwidth limits specified by the total ICA connection bandwidth. For more information, see the Help.

    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class ClipboardBandwidthPercent
    {
        /// <summary>
        /// Values are kept by key. If State was never set, reading it throws KeyNotFoundException.
        /// </summary>
        private readonly Dictionary<string, object> _properties;

        public ClipboardBandwidthPercent()
        {
            _properties = new Dictionary<string, object>();
        }

        [DataMember]
        public StateDefault State
        {
            get { return (StateDefault)_properties["State"]; }
            set { _properties["State"] = value; }
        }

        //Valid Values: 0 to 100 
        //Default: 0
        //Validation Min: 0
        //Validation Max: 100
        [Description("SettingParameter")]
        [DataMember]
        public int Value
        {
            // An unset Value reads as 0, which matches the "default" metadata entry.
            get { return _properties.ContainsKey("Value") ? (int)_properties["Value"] : 0; }
            set
            {
                // Both ends are inclusive: 0 and 100 pass, while -1 and 101 throw. A rejected
                // value leaves the old one in place.
                if (value < 0 || value > 100)
                {
                    throw new InvalidOperationException(Obrotro.GroupPolicy.GpfxObjects.Resources.VirtualChannel.Percentage_ValidationMessage);
                }
                _properties["Value"] = value;
            }
        }

        /// <summary>
        /// Validation has nothing more to check here, because the setter already enforces the 0 to
        /// 100 range.
        /// </summary>
        public void Validate()
        {
        }

        public static void Validate(int inputValue)
        {
        }

        public static Dictionary<string, string> ReadMetadata()
        {
            // ValidationMin and ValidationMax here must match the setter's 0 to 100 range.
            // DependsOn ties this percentage to OverallBandwidthLimit.
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
            {
                //CLASSREF: ObrotroCategory:  ICA\Bandwidth
                { "ObrotroCategory", @"ICA\Bandwidth" },
                { "default", @"0" },
                //CLASSREF: ValidationMin:  0
                { "ValidationMin", @"0" },
                //CLASSREF: ValidationMax:  100
                { "ValidationMax", @"100" },
                //CLASSREF: ValidationMessage:  Resources.VirtualChannel.Percentage_ValidationMessage
                { "ValidationMessage", @"Resources.VirtualChannel.Percentage_ValidationMessage" },
                //CLASSREF: ExternalName:  ClipboardBandwidthPercent
                { "ExternalName", @"ClipboardBandwidthPercent" },
                //CLASSREF: SettingVersions:  P=XA;P=XD,*,*
                { "sv", @"P=XA;P=XD,*,*,B;" },
                //CLASSREF: RelatedSettings:  LimitClipbdBW, LimitOverallBw
                { "RelatedSettings", @"LimitClipbdBW;LimitOverallBw" },
                //CLASSREF: DependsOn:  OverallBandwidthLimit
                { "DependsOn", @"OverallBandwidthLimit" },
                //CLASSREF: Template.NamePrefix:  VCPolicies
                { "NamePrefix", @"VCPolicies" },
                //CLASSREF: PowerShellParameterAttributes:
                //{$gpfx:Phase.User}
                { "Template.Parameter.phase", @"$gpfx:Phase.User" },
                //CLASSREF: GPPathElements:  VCPolicies
                { "Template.Parameter.path", @"VCPolicies" },
                { "Template.Parameter.name", @"LimitClipbdBWPercent" },
                { "Template.EditUI", @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric" },
                { "Template.InternalName", @"LimitClipbdBWPercent" }
            };
        }
    }
}
