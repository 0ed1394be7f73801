using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Obrotro.GroupPolicy.GpfxObjects.VdaMiscellanea
{
    /// <summary>
    /// Specifies a list of programs to which Virtual IP Loopback and Virtual IP Multi-Session OS Loopback apply.
    /// <para>Microsoft Outlook requires this policy because it compares local IP addresses with its outbound (SMTP) configuration.
    /// If the local IP is not on the list, Microsoft Outlook displays a "Cannot start Microsoft Outlook. The set of folders cannot be opened. Contact your administrator." message.
    /// </para>
    /// <para>
    /// To filter adapter addresses for only Microsoft Outlook, enable this policy and add <c>outlook.exe</c> to the list.
    /// To apply the filter to all processes, enable this policy without including programs in the list.
    /// If this policy is disabled, all processes, including native code and C library DLLs, will use the filtering. This will break many processes, including SQL Server.
    /// </para>
    /// </summary>
    [Description(@"ObrotroGpfxSetting")]
    [DataContract]
    public sealed class FilterAdapterAddressesPrograms
    {
        /// <summary>
        /// Every value of this setting lives in this dictionary, keyed by property name. A missing
        /// key means the value has never been assigned.
        /// </summary>
        readonly System.Collections.Generic.Dictionary<string, object> _properties;

        /// <summary>
        /// Specifies a list of programs to which Virtual IP Loopback and Virtual IP Multi-Session OS Loopback apply.
        /// <para>Microsoft Outlook requires this policy because it compares local IP addresses with its outbound (SMTP) configuration.
        /// If the local IP is not on the list, Microsoft Outlook displays a "Cannot start Microsoft Outlook. The set of folders cannot be opened. Contact your administrator." message.
        /// </para>
        /// <para>
        /// To filter adapter addresses for only Microsoft Outlook, enable this policy and add <c>outlook.exe</c> to the list.
        /// To apply the filter to all processes, enable this policy without including programs in the list.
        /// If this policy is disabled, all processes, including native code and C library DLLs, will use the filtering. This will break many processes, including SQL Server.
        /// </para>
        /// </summary>
        public FilterAdapterAddressesPrograms(Collection<string> initialValues) 
        {
            // The dictionary is created before anything is stored in it, so the "Values" key is
            // present from construction onward.
            _properties = new System.Collections.Generic.Dictionary<string, object>();
            // The caller's collection is stored as is, so later edits to it through Values show up
            // in this setting. A null argument is stored as null and is returned by Values.
            _properties["Values"] = initialValues;
        }

        /// <summary>
        /// Specifies a list of programs to which Virtual IP Loopback and Virtual IP Multi-Session OS Loopback apply.
        /// <para>Microsoft Outlook requires this policy because it compares local IP addresses with its outbound (SMTP) configuration.
        /// If the local IP is not on the list, Microsoft Outlook displays a "Cannot start Microsoft Outlook. The set of folders cannot be opened. Contact your administrator." message.
        /// </para>
        /// <para>
        /// To filter adapter addresses for only Microsoft Outlook, enable this policy and add <c>outlook.exe</c> to the list.
        /// To apply the filter to all processes, enable this policy without including programs in the list.
        /// If this policy is disabled, all processes, including native code and C library DLLs, will use the filtering. This will break many processes, including SQL Server.
        /// </para>
        /// </summary>
        [DataMember]
        public StateDefault State
        {
            // "State" is only written by the setter. Reading State before it has been assigned
            // throws KeyNotFoundException, and Validate methods that read State carry the same
            // precondition.
            get { return (StateDefault)_properties["State"]; }
            // Any StateDefault value is stored without checks. The state does not gate what Values
            // returns.
            set { _properties["State"] = value; }
        }
        /// <summary>
        /// Specifies a list of programs to which Virtual IP Loopback and Virtual IP Multi-Session OS Loopback apply.
        /// <para>Microsoft Outlook requires this policy because it compares local IP addresses with its outbound (SMTP) configuration.
        /// If the local IP is not on the list, Microsoft Outlook displays a "Cannot start Microsoft Outlook. The set of folders cannot be opened. Contact your administrator." message.
        /// </para>
        /// <para>
        /// To filter adapter addresses for only Microsoft Outlook, enable this policy and add <c>outlook.exe</c> to the list.
        /// To apply the filter to all processes, enable this policy without including programs in the list.
        /// If this policy is disabled, all processes, including native code and C library DLLs, will use the filtering. This will break many processes, including SQL Server.
        /// </para>
        /// </summary>
        [Description(@"SettingParameter")]
        [DataMember]
        public Collection<string> Values
        {
            // The fallback list is built fresh on each call, so changes made to it are not kept.
            // It is only reached if the "Values" key is absent, which the constructor never leaves
            // it.
            get { if(!_properties.ContainsKey("Values")) return new Collection<string>(){"outlook.exe\0"}; return (Collection<string>)_properties["Values"]; }
        }
        /// <summary>
        /// This method is used to validate whether individual property values stored
        /// in this setting are valid.
        /// </summary>
        public void Validate()
        {
        }

        /// <summary>
        /// This method is used to dynamically get the metadata dictionary for this setting.
        /// </summary>
        public static System.Collections.Generic.Dictionary<string, string> ReadMetadata()
        {
            // Keys are looked up case-insensitively, so "Default" and "default" find the same
            // entry. A new dictionary is built on every call, so callers may change it freely.
            return new System.Collections.Generic.Dictionary<string, string>(System.StringComparer.OrdinalIgnoreCase) { {@"ObrotroCategory", @"VirtualIP"}
            , {@"default", @"outlook.exe"}
            , {@"EditUI", @"SimpleMultilineString"}
            , {@"ExternalName", @"FilterAdapterAddressesPrograms"}
            , {@"sv", @"P=XA"}
            , {@"NamePrefix", @"VirtualIP"}
            , {@"Template.Parameter.phase", @"$gpfx:Phase.Machine"}
            , {@"Template.Parameter.path", @"VirtualIP"}
            , {@"Template.Parameter.name", @"FilterAdapterAddressesProgramsList"}
            , {@"Template.EditUI", @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleMultiString"}
            , {@"Template.InternalName", @"FilterAdapterAddressesProgramsList"} };
        }
    }
}
