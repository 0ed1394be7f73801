/*
 * Holds the overall limit setting: an on/off State and a non-negative integer, both kept in one
 * private dictionary, so each entry exists only after its setter has run. The Value setter is the
 * only place the range is checked; the Validate methods are empty. ReadMetadata describes the
 * setting, and its RelatedSettings entry ties it to the per-channel percentage settings.
 */
namespace Obrotro.GroupPolicy.GpfxObjects.VirtualChannel
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    //Policy Info:
    //Description: This policy setting allows you to specify the total ICA connection outbound bandwidth in kilobits per second. For more information, see the Help.

    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class OverallBandwidthLimit
    {
        /// <summary>
        /// Backing store for State and Value keyed by property name; values are boxed and cast back
        /// when read.
        /// </summary>
        private readonly Dictionary<string, object> _properties;

        public OverallBandwidthLimit()
        {
            _properties = new Dictionary<string, object>();
        }

        /// <summary>
        /// With no stored entry, reading State throws KeyNotFoundException, so State must be
        /// assigned first.
        /// </summary>
        [DataMember]
        public StateDefault State
        {
            get { return (StateDefault)_properties["State"]; }
            set { _properties["State"] = value; }
        }

        //Default: 0
        //Validation Min: 0
        [Description("SettingParameter")]
        [DataMember]
        public int Value
        {
            // Falls back to 0 when Value was never set, which matches the "default" entry in
            // ReadMetadata.
            get { return _properties.ContainsKey("Value") ? (int)_properties["Value"] : 0; }
            set
            {
                // Values under zero throw before the write, so the previous value stays; -1 is
                // refused, while 0 and 1000 are stored.
                if (value < 0)
                {
                    throw new InvalidOperationException(Obrotro.GroupPolicy.GpfxObjects.Resources.VirtualChannel.NegativeValues_ValidationMessage);
                }
                _properties["Value"] = value;
            }
        }

        public void Validate()
        {
        }

        public static void Validate(int inputValue)
        {
        }

        /// <summary>
        /// Builds a new table on each call, keys compared by OrdinalIgnoreCase. RelatedSettings
        /// lists nine percentage settings separated by ';', and the percentage classes shown here
        /// name this class in their DependsOn entry.
        /// </summary>
        public static Dictionary<string, string> ReadMetadata()
        {
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
            {
                //CLASSREF: ObrotroCategory:  ICA\Bandwidth
                { "ObrotroCategory", @"ICA\Bandwidth" },
                { "default", @"0" },
                //CLASSREF: ValidationMin:  0
                { "ValidationMin", @"0" },
                //CLASSREF: ValidationMessage:  Resources.VirtualChannel.NegativeValues_ValidationMessage
                { "ValidationMessage", @"Resources.VirtualChannel.NegativeValues_ValidationMessage" },
                //CLASSREF: ExternalName:  OverallBandwidthLimit
                { "ExternalName", @"OverallBandwidthLimit" },
                //CLASSREF: SettingVersions:  P=XA;P=XD,*,*
                { "sv", @"P=XA;P=XD,*,*,B;" },
                //CLASSREF: RelatedSettings:  LimitPrinterBwPercent, LimitAudioBwPercent, LimitTwainBwPercent, LimitCdmBwPercent, LimitClipbdBWPercent, LimitLptBwPercent, LimitComBWPercent, LimitUSBBwPercent, LimitRAVEBwPercent
                { "RelatedSettings", @"LimitPrinterBwPercent;LimitAudioBwPercent;LimitTwainBwPercent;LimitCdmBwPercent;LimitClipbdBWPercent;LimitLptBwPercent;LimitComBWPercent;LimitUSBBwPercent;LimitRAVEBwPercent" },
                //CLASSREF: Template.NamePrefix:  VCPolicies
                { "NamePrefix", @"VCPolicies" },
                //CLASSREF: PowerShellParameterAttributes:
                //{$gpfx:Phase.User}
                { "Template.Parameter.phase", @"$gpfx:Phase.User" },
                //CLASSREF: GPPathElements:  VCPolicies
                { "Template.Parameter.path", @"VCPolicies" },
                { "Template.Parameter.name", @"LimitOverallBw" },
                { "Template.EditUI", @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric" },
                { "Template.InternalName", @"LimitOverallBw" }
            };
        }
    }
}
