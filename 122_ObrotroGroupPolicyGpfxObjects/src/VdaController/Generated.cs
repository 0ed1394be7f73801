/*
 * Defines one settings class for each virtual desktop agent controller option. Each class keeps
 * its values in a private string-keyed dictionary, and its public properties read and write that
 * dictionary by name. A caller creates an instance, assigns State (and Value where the class has
 * one), then reads them back; the data contract attributes let DataContractSerializer carry those
 * properties. Each class also has a static ReadMetadata that builds a fresh, case-insensitive
 * dictionary of descriptive strings, such as the default, the editor view type name and the
 * template parameters. State must be assigned before it is read, while Value falls back to a
 * default when unset.
 */
namespace Obrotro.GroupPolicy.GpfxObjects.VdaController
{
    /// <summary>
    /// Holds a single string parameter with a StateDefault state. Its metadata names the template
    /// parameter FarmGUID while Template.InternalName is SiteGUID, so a lookup by either key gets a
    /// different string.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    [System.ComponentModel.DescriptionAttribute("ObrotroGpfxSetting")]
    public sealed class SiteGUID
    {
        /// <summary>
        /// Backing store for every property, keyed by the property name. A key is absent until its
        /// setter runs, which is how the getters tell an unset value from a set one.
        /// </summary>
        private readonly System.Collections.Generic.Dictionary<string, object> _properties;

        /// <summary>
        /// Starts with an empty store, so neither State nor Value holds anything until assigned.
        /// </summary>
        public SiteGUID()
        {
            _properties = new System.Collections.Generic.Dictionary<string, object>();
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public Obrotro.GroupPolicy.GpfxObjects.StateDefault State
        {
            get
            {
                // Reads through the indexer with no presence check, so reading State on a fresh
                // instance throws KeyNotFoundException.
                return ((Obrotro.GroupPolicy.GpfxObjects.StateDefault)(_properties["State"]));
            }
            set
            {
                // Overwrites any earlier value. Indexer assignment adds the key on first use
                // instead of throwing, as Add would on a duplicate.
                _properties["State"] = value;
            }
        }

        /// <summary>
        /// Marked SettingParameter, so on this class Value, not State, carries the setting's
        /// parameter.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.ComponentModel.DescriptionAttribute("SettingParameter")]
        public string Value
        {
            get
            {
                // An unset Value reads as string.Empty, matching the empty default in
                // ReadMetadata. Once Value is assigned, even with null, the key exists and the
                // stored value is returned as is, so assigning null reads back null.
                if ((_properties.ContainsKey("Value") == false))
                {
                    return string.Empty;
                }
                else
                {
                    return ((string)(_properties["Value"]));
                }
            }
            set
            {
                _properties["Value"] = value;
            }
        }

        public void Validate()
        {
        }

        /// <summary>
        /// Builds a new dictionary on each call, so a caller may change the result without
        /// affecting later calls. OrdinalIgnoreCase lets a lookup of "Default" or "DEFAULT" find
        /// the "default" entry.
        /// </summary>
        public static System.Collections.Generic.Dictionary<string, string> ReadMetadata()
        {
            System.Collections.Generic.Dictionary<string, string> metaDataList = new System.Collections.Generic.Dictionary<string, string>(System.StringComparer.OrdinalIgnoreCase);

            // Add throws ArgumentException on a repeated key, so each key here must stay distinct,
            // including under case-insensitive comparison.
            metaDataList.Add("ObrotroCategory", "VirtualDesktopAgent");
            metaDataList.Add("default", string.Empty);
            // The sv string is stored verbatim; nothing in this class parses or checks it.
            metaDataList.Add("sv", "P=XD,*,*,B;S=AD;");
            metaDataList.Add("NamePrefix", "VirtualDesktopAgent");
            metaDataList.Add("Template.Parameter.phase", "$gpfx:Phase.Machine");
            metaDataList.Add("Template.Parameter.path", "VirtualDesktopAgent");
            // Template.Parameter.name is FarmGUID here although the class and
            // Template.InternalName are SiteGUID; the two keys are set independently and need not
            // agree.
            metaDataList.Add("Template.Parameter.name", "FarmGUID");
            metaDataList.Add("Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleString");
            metaDataList.Add("Template.InternalName", "SiteGUID");

            return metaDataList;
        }
    }

    /// <summary>
    /// Has no Value property. The SettingParameter mark sits on State, so the state itself is this
    /// setting's parameter, typed as VdaController.State rather than StateDefault.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    [System.ComponentModel.DescriptionAttribute("ObrotroGpfxSetting")]
    public sealed class OnlyUseIPv6ControllerRegistration
    {
        private readonly System.Collections.Generic.Dictionary<string, object> _properties;

        public OnlyUseIPv6ControllerRegistration()
        {
            _properties = new System.Collections.Generic.Dictionary<string, object>();
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.ComponentModel.DescriptionAttribute("SettingParameter")]
        public Obrotro.GroupPolicy.GpfxObjects.VdaController.State State
        {
            get
            {
                // Like the other State getters, this throws KeyNotFoundException if read before
                // being set; it does not fall back to the "false" default listed in ReadMetadata.
                return ((Obrotro.GroupPolicy.GpfxObjects.VdaController.State)(_properties["State"]));
            }
            set
            {
                _properties["State"] = value;
            }
        }

        public void Validate()
        {
        }

        public static System.Collections.Generic.Dictionary<string, string> ReadMetadata()
        {
            System.Collections.Generic.Dictionary<string, string> metaDataList = new System.Collections.Generic.Dictionary<string, string>(System.StringComparer.OrdinalIgnoreCase);

            metaDataList.Add("ObrotroCategory", "VirtualDesktopAgent");
            metaDataList.Add("default", "false");
            // UI_EnabledDisabled is added with an empty value, so only whether the key exists
            // carries information.
            metaDataList.Add("UI_EnabledDisabled", System.String.Empty);
            metaDataList.Add("sv", "P=XD,7.0,*,B;S=AD;");
            metaDataList.Add("NamePrefix", "VirtualDesktopAgent");
            metaDataList.Add("Template.Parameter.phase", "$gpfx:Phase.Machine");
            metaDataList.Add("Template.Parameter.path", "VirtualDesktopAgent");
            metaDataList.Add("Template.Parameter.name", "OnlyUseIPv6ControllerRegistration");
            metaDataList.Add("Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny");
            metaDataList.Add("Template.InternalName", "OnlyUseIPv6ControllerRegistration");

            return metaDataList;
        }
    }

    /// <summary>
    /// Same shape as SiteGUID: a StateDefault State plus a string Value, and the setter stores
    /// whatever string it receives.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    [System.ComponentModel.DescriptionAttribute("ObrotroGpfxSetting")]
    public sealed class ControllerRegistrationIPv6Netmask
    {
        private readonly System.Collections.Generic.Dictionary<string, object> _properties;

        public ControllerRegistrationIPv6Netmask()
        {
            _properties = new System.Collections.Generic.Dictionary<string, object>();
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public Obrotro.GroupPolicy.GpfxObjects.StateDefault State
        {
            get
            {
                return ((Obrotro.GroupPolicy.GpfxObjects.StateDefault)(_properties["State"]));
            }
            set
            {
                _properties["State"] = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.ComponentModel.DescriptionAttribute("SettingParameter")]
        public string Value
        {
            get
            {
                // Unset reads as string.Empty, which agrees with the empty "default" entry in
                // ReadMetadata.
                if ((_properties.ContainsKey("Value") == false))
                {
                    return string.Empty;
                }
                else
                {
                    return ((string)(_properties["Value"]));
                }
            }
            set
            {
                _properties["Value"] = value;
            }
        }

        public void Validate()
        {
        }

        public static System.Collections.Generic.Dictionary<string, string> ReadMetadata()
        {
            System.Collections.Generic.Dictionary<string, string> metaDataList = new System.Collections.Generic.Dictionary<string, string>(System.StringComparer.OrdinalIgnoreCase);

            metaDataList.Add("ObrotroCategory", "VirtualDesktopAgent");
            metaDataList.Add("default", string.Empty);
            metaDataList.Add("sv", "P=XD,7.0,*,B;S=AD;");
            metaDataList.Add("NamePrefix", "VirtualDesktopAgent");
            metaDataList.Add("Template.Parameter.phase", "$gpfx:Phase.Machine");
            metaDataList.Add("Template.Parameter.path", "VirtualDesktopAgent");
            // Here Template.Parameter.name and Template.InternalName both equal the class name.
            metaDataList.Add("Template.Parameter.name", "ControllerRegistrationIPv6Netmask");
            metaDataList.Add("Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleString");
            metaDataList.Add("Template.InternalName", "ControllerRegistrationIPv6Netmask");

            return metaDataList;
        }
    }

    /// <summary>
    /// Holds the controller list as one string in Value. Its metadata adds an empty ValueAsArray
    /// entry and names the template parameter ListOfDDCs.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    [System.ComponentModel.DescriptionAttribute("ObrotroGpfxSetting")]
    public sealed class Controllers
    {
        private readonly System.Collections.Generic.Dictionary<string, object> _properties;

        public Controllers()
        {
            _properties = new System.Collections.Generic.Dictionary<string, object>();
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public Obrotro.GroupPolicy.GpfxObjects.StateDefault State
        {
            get
            {
                return ((Obrotro.GroupPolicy.GpfxObjects.StateDefault)(_properties["State"]));
            }
            set
            {
                _properties["State"] = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.ComponentModel.DescriptionAttribute("SettingParameter")]
        public string Value
        {
            get
            {
                // Returns string.Empty until set. No splitting happens here, so a list is held
                // exactly as the caller wrote it.
                if ((_properties.ContainsKey("Value") == false))
                {
                    return string.Empty;
                }
                else
                {
                    return ((string)(_properties["Value"]));
                }
            }
            set
            {
                _properties["Value"] = value;
            }
        }

        public void Validate()
        {
        }

        public static System.Collections.Generic.Dictionary<string, string> ReadMetadata()
        {
            System.Collections.Generic.Dictionary<string, string> metaDataList = new System.Collections.Generic.Dictionary<string, string>(System.StringComparer.OrdinalIgnoreCase);

            metaDataList.Add("ObrotroCategory", "VirtualDesktopAgent");
            metaDataList.Add("default", string.Empty);
            metaDataList.Add("sv", "P=XD,*,*,B;S=AD;");
            metaDataList.Add("NamePrefix", "VirtualDesktopAgent");
            // ValueAsArray is added with an empty value, so as with UI_EnabledDisabled only its
            // presence is recorded.
            metaDataList.Add("ValueAsArray", string.Empty);
            metaDataList.Add("Template.Parameter.phase", "$gpfx:Phase.Machine");
            metaDataList.Add("Template.Parameter.path", "VirtualDesktopAgent");
            metaDataList.Add("Template.Parameter.name", "ListOfDDCs");
            metaDataList.Add("Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleString");
            metaDataList.Add("Template.InternalName", "Controllers");

            return metaDataList;
        }
    }

    /// <summary>
    /// Mirrors Controllers, differing only in the template parameter name ListOfSIDs and the
    /// internal name ControllerSIDs.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    [System.ComponentModel.DescriptionAttribute("ObrotroGpfxSetting")]
    public sealed class ControllerSIDs
    {
        private readonly System.Collections.Generic.Dictionary<string, object> _properties;

        public ControllerSIDs()
        {
            _properties = new System.Collections.Generic.Dictionary<string, object>();
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public Obrotro.GroupPolicy.GpfxObjects.StateDefault State
        {
            get
            {
                return ((Obrotro.GroupPolicy.GpfxObjects.StateDefault)(_properties["State"]));
            }
            set
            {
                _properties["State"] = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.ComponentModel.DescriptionAttribute("SettingParameter")]
        public string Value
        {
            get
            {
                // Same fallback as Controllers: string.Empty until a value, null included, is
                // stored.
                if ((_properties.ContainsKey("Value") == false))
                {
                    return string.Empty;
                }
                else
                {
                    return ((string)(_properties["Value"]));
                }
            }
            set
            {
                _properties["Value"] = value;
            }
        }

        public void Validate()
        {
        }

        public static System.Collections.Generic.Dictionary<string, string> ReadMetadata()
        {
            System.Collections.Generic.Dictionary<string, string> metaDataList = new System.Collections.Generic.Dictionary<string, string>(System.StringComparer.OrdinalIgnoreCase);

            metaDataList.Add("ObrotroCategory", "VirtualDesktopAgent");
            metaDataList.Add("default", string.Empty);
            metaDataList.Add("sv", "P=XD,*,*,B;S=AD;");
            metaDataList.Add("NamePrefix", "VirtualDesktopAgent");
            metaDataList.Add("ValueAsArray", string.Empty);
            metaDataList.Add("Template.Parameter.phase", "$gpfx:Phase.Machine");
            metaDataList.Add("Template.Parameter.path", "VirtualDesktopAgent");
            metaDataList.Add("Template.Parameter.name", "ListOfSIDs");
            metaDataList.Add("Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleString");
            metaDataList.Add("Template.InternalName", "ControllerSIDs");

            return metaDataList;
        }
    }

    /// <summary>
    /// The one class in this namespace with an int Value and a range check, so it is the only one
    /// whose setter can throw.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    [System.ComponentModel.DescriptionAttribute("ObrotroGpfxSetting")]
    public sealed class ControllerRegistrationPort
    {
        private readonly System.Collections.Generic.Dictionary<string, object> _properties;

        public ControllerRegistrationPort()
        {
            _properties = new System.Collections.Generic.Dictionary<string, object>();
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public Obrotro.GroupPolicy.GpfxObjects.StateDefault State
        {
            get
            {
                return ((Obrotro.GroupPolicy.GpfxObjects.StateDefault)(_properties["State"]));
            }
            set
            {
                _properties["State"] = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.ComponentModel.DescriptionAttribute("SettingParameter")]
        public int Value
        {
            get
            {
                if ((_properties.ContainsKey("Value") == false))
                {
                    // Unset reads as 80: Convert.ToInt32 parses the literal "80" with the
                    // invariant culture on every call. This matches the "default" entry in
                    // ReadMetadata, so the two must change together to stay in agreement.
                    return System.Convert.ToInt32("80", System.Globalization.CultureInfo.InvariantCulture);
                }
                else
                {
                    return ((int)(_properties["Value"]));
                }
            }
            set
            {
                // Accepts 0 through 65535 inclusive, the same range as ValidationMin and
                // ValidationMax below. For example, 65535 is stored, while 65536 or -1 throws.
                if (((value < 0)
                            || (value > 65535)))
                {
                    // Throws before the store is touched, so a rejected value leaves any earlier
                    // Value in place. The message text comes from the
                    // ControllerRegistrationPort_Validation resource.
                    throw new System.InvalidOperationException(Resources.VdaController.ControllerRegistrationPort_Validation);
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

        public static System.Collections.Generic.Dictionary<string, string> ReadMetadata()
        {
            System.Collections.Generic.Dictionary<string, string> metaDataList = new System.Collections.Generic.Dictionary<string, string>(System.StringComparer.OrdinalIgnoreCase);

            metaDataList.Add("ObrotroCategory", "VirtualDesktopAgent");
            metaDataList.Add("default", "80");
            metaDataList.Add("ValidationMin", "0");
            metaDataList.Add("ValidationMax", "65535");
            // ValidationMessage holds the resource's name as a literal string, not the message
            // text the setter throws with.
            metaDataList.Add("ValidationMessage", "Resources.VdaController.ControllerRegistrationPort_Validation");
            metaDataList.Add("sv", "P=XD,*,*,B;S=AD;");
            metaDataList.Add("NamePrefix", "VirtualDesktopAgent");
            metaDataList.Add("Template.Parameter.phase", "$gpfx:Phase.Machine");
            metaDataList.Add("Template.Parameter.path", "VirtualDesktopAgent");
            // The template parameter name is ControllerRegistrarPort, which differs from the class
            // name and InternalName ControllerRegistrationPort.
            metaDataList.Add("Template.Parameter.name", "ControllerRegistrarPort");
            metaDataList.Add("Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric");
            metaDataList.Add("Template.InternalName", "ControllerRegistrationPort");

            return metaDataList;
        }
    }

    /// <summary>
    /// A State-only setting typed StateAllowed, with SettingParameter on State as in
    /// OnlyUseIPv6ControllerRegistration.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    [System.ComponentModel.DescriptionAttribute("ObrotroGpfxSetting")]
    public sealed class EnableAutoUpdateOfControllers
    {
        private readonly System.Collections.Generic.Dictionary<string, object> _properties;

        public EnableAutoUpdateOfControllers()
        {
            _properties = new System.Collections.Generic.Dictionary<string, object>();
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.ComponentModel.DescriptionAttribute("SettingParameter")]
        public Obrotro.GroupPolicy.GpfxObjects.VdaController.StateAllowed State
        {
            get
            {
                // Throws KeyNotFoundException until State is assigned, even though ReadMetadata
                // reports a "true" default.
                return ((Obrotro.GroupPolicy.GpfxObjects.VdaController.StateAllowed)(_properties["State"]));
            }
            set
            {
                _properties["State"] = value;
            }
        }

        public void Validate()
        {
        }

        public static System.Collections.Generic.Dictionary<string, string> ReadMetadata()
        {
            System.Collections.Generic.Dictionary<string, string> metaDataList = new System.Collections.Generic.Dictionary<string, string>(System.StringComparer.OrdinalIgnoreCase);

            metaDataList.Add("ObrotroCategory", "VirtualDesktopAgent");
            metaDataList.Add("default", "true");
            // This sv string has no S=AD; part, and unlike OnlyUseIPv6ControllerRegistration the
            // metadata has no UI_EnabledDisabled key.
            metaDataList.Add("sv", "P=XD,7.0,*,B;");
            metaDataList.Add("NamePrefix", "VirtualDesktopAgent");
            metaDataList.Add("Template.Parameter.phase", "$gpfx:Phase.Machine");
            metaDataList.Add("Template.Parameter.path", "VirtualDesktopAgent");
            metaDataList.Add("Template.Parameter.name", "EnableAutoUpdateOfControllers");
            metaDataList.Add("Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny");
            metaDataList.Add("Template.InternalName", "EnableAutoUpdateOfControllers");

            return metaDataList;
        }
    }
}
