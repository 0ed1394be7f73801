/*
 * Defines the settings classes for VDA data collection: eight numbered Properties classes that
 * each wrap a caller-supplied string collection, and two State-only switches. Every class keeps
 * its data in a private string-keyed dictionary that its properties read by name. Each also has a
 * static ReadMetadata that returns a fresh, case-insensitive dictionary of descriptive strings.
 * The Properties classes receive their collection once, through the constructor, and hand back
 * that same instance, so callers edit the list in place rather than replacing it. The numbered
 * classes differ only in the number that ends their class name, path and internal name.
 */
namespace Obrotro.GroupPolicy.GpfxObjects.VdaDataCollector
{
    /// <summary>
    /// One of eight multi-string slots. Its number appears in the class name, the
    /// Template.Parameter.path suffix and Template.InternalName, and nowhere else.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    [System.ComponentModel.DescriptionAttribute("ObrotroGpfxSetting")]
    public sealed class Properties0042
    {
        /// <summary>
        /// Holds Values from construction on, and State once assigned; no other keys are ever
        /// written.
        /// </summary>
        private readonly System.Collections.Generic.Dictionary<string, object> _properties;

        /// <summary>
        /// Stores the given collection by reference, not as a copy, so later changes made through
        /// the caller's reference show up in Values. A null argument is stored as null.
        /// </summary>
        public Properties0042(System.Collections.ObjectModel.Collection<string> initialValues)
        {
            _properties = new System.Collections.Generic.Dictionary<string, object>();
            _properties["Values"] = initialValues;
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public Obrotro.GroupPolicy.GpfxObjects.StateDefault State
        {
            get
            {
                // Reading State before assigning it throws KeyNotFoundException, even though the
                // constructor has already filled Values.
                return ((Obrotro.GroupPolicy.GpfxObjects.StateDefault)(_properties["State"]));
            }
            set
            {
                _properties["State"] = value;
            }
        }

        /// <summary>
        /// Get-only, so the collection cannot be swapped after construction. The SettingParameter
        /// mark makes Values, not State, the setting's parameter.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.ComponentModel.DescriptionAttribute("SettingParameter")]
        public System.Collections.ObjectModel.Collection<string> Values
        {
            get
            {
                if ((_properties.ContainsKey("Values") == false))
                {
                    return new System.Collections.ObjectModel.Collection<string>();
                }
                else
                {
                    // Returns the same instance on every read, so Add or Remove on the result
                    // changes this setting's data. A null constructor argument comes back as null.
                    return ((System.Collections.ObjectModel.Collection<string>)(_properties["Values"]));
                }
            }
        }

        public void Validate()
        {
        }

        /// <summary>
        /// Returns a new OrdinalIgnoreCase dictionary on each call. Unlike the State-only classes
        /// below, it has no NamePrefix entry and adds LoopCount and RelatedSettings.
        /// </summary>
        public static System.Collections.Generic.Dictionary<string, string> ReadMetadata()
        {
            System.Collections.Generic.Dictionary<string, string> metaDataList = new System.Collections.Generic.Dictionary<string, string>(System.StringComparer.OrdinalIgnoreCase);

            // LoopCount is stored as the text "50"; nothing here converts it to a number.
            metaDataList.Add("LoopCount", "50");
            metaDataList.Add("ObrotroCategory", "VdaDataCollection");
            // The empty literal "" is the same value as the string.Empty used for "default"
            // elsewhere.
            metaDataList.Add("default", "");
            metaDataList.Add("sv", "P=XD,7.24,*,B;G=VDC;S=ConfigSlot");
            // RelatedSettings is one semicolon-separated string naming four settings,
            // OperationType, NameSpace, ClassName and ClassId, left for the caller to split.
            metaDataList.Add("RelatedSettings", "OperationType;NameSpace;ClassName;ClassId");
            // The phase uses a $cpt: prefix, where the VdaController settings use $gpfx:.
            metaDataList.Add("Template.Parameter.phase", "$cpt:Phase.Machine");
            // The doubled backslashes are C# escapes, so the stored path is
            // VdaDataCollection\Config\0042 with single separators, ending in this class's number.
            metaDataList.Add("Template.Parameter.path", "VdaDataCollection\\Config\\0042");
            // Template.Parameter.name is Properties for all eight numbered classes, so only the
            // path and InternalName tell them apart.
            metaDataList.Add("Template.Parameter.name", "Properties");
            metaDataList.Add("Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleMultiString");
            metaDataList.Add("Template.InternalName", "Properties0042");

            return metaDataList;
        }
    }

    /// <summary>
    /// Same as Properties0042 except that 0043 ends its class name, path and internal name.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    [System.ComponentModel.DescriptionAttribute("ObrotroGpfxSetting")]
    public sealed class Properties0043
    {
        private readonly System.Collections.Generic.Dictionary<string, object> _properties;

        /// <summary>
        /// Passing one collection to two of these constructors makes both settings share a single
        /// list, so an edit through either one is seen by both.
        /// </summary>
        public Properties0043(System.Collections.ObjectModel.Collection<string> initialValues)
        {
            _properties = new System.Collections.Generic.Dictionary<string, object>();
            _properties["Values"] = initialValues;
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
        public System.Collections.ObjectModel.Collection<string> Values
        {
            get
            {
                if ((_properties.ContainsKey("Values") == false))
                {
                    return new System.Collections.ObjectModel.Collection<string>();
                }
                else
                {
                    // Repeated reads return the identical instance, so comparing two reads by
                    // reference gives true.
                    return ((System.Collections.ObjectModel.Collection<string>)(_properties["Values"]));
                }
            }
        }

        public void Validate()
        {
        }

        public static System.Collections.Generic.Dictionary<string, string> ReadMetadata()
        {
            System.Collections.Generic.Dictionary<string, string> metaDataList = new System.Collections.Generic.Dictionary<string, string>(System.StringComparer.OrdinalIgnoreCase);

            metaDataList.Add("LoopCount", "50");
            metaDataList.Add("ObrotroCategory", "VdaDataCollection");
            metaDataList.Add("default", "");
            metaDataList.Add("sv", "P=XD,7.24,*,B;G=VDC;S=ConfigSlot");
            metaDataList.Add("RelatedSettings", "OperationType;NameSpace;ClassName;ClassId");
            metaDataList.Add("Template.Parameter.phase", "$cpt:Phase.Machine");
            // The path ends in 0043, matching the class number and Template.InternalName.
            metaDataList.Add("Template.Parameter.path", "VdaDataCollection\\Config\\0043");
            metaDataList.Add("Template.Parameter.name", "Properties");
            metaDataList.Add("Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleMultiString");
            metaDataList.Add("Template.InternalName", "Properties0043");

            return metaDataList;
        }
    }

    /// <summary>
    /// Identical to Properties0042 apart from the number 0044.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    [System.ComponentModel.DescriptionAttribute("ObrotroGpfxSetting")]
    public sealed class Properties0044
    {
        private readonly System.Collections.Generic.Dictionary<string, object> _properties;

        public Properties0044(System.Collections.ObjectModel.Collection<string> initialValues)
        {
            _properties = new System.Collections.Generic.Dictionary<string, object>();
            _properties["Values"] = initialValues;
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
                // Assigning State twice keeps only the last value, since the setter overwrites the
                // same key.
                _properties["State"] = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.ComponentModel.DescriptionAttribute("SettingParameter")]
        public System.Collections.ObjectModel.Collection<string> Values
        {
            get
            {
                if ((_properties.ContainsKey("Values") == false))
                {
                    return new System.Collections.ObjectModel.Collection<string>();
                }
                else
                {
                    // Hands back the collection given to the constructor, with no copy or
                    // filtering on the way out.
                    return ((System.Collections.ObjectModel.Collection<string>)(_properties["Values"]));
                }
            }
        }

        public void Validate()
        {
        }

        public static System.Collections.Generic.Dictionary<string, string> ReadMetadata()
        {
            System.Collections.Generic.Dictionary<string, string> metaDataList = new System.Collections.Generic.Dictionary<string, string>(System.StringComparer.OrdinalIgnoreCase);

            metaDataList.Add("LoopCount", "50");
            metaDataList.Add("ObrotroCategory", "VdaDataCollection");
            metaDataList.Add("default", "");
            metaDataList.Add("sv", "P=XD,7.24,*,B;G=VDC;S=ConfigSlot");
            metaDataList.Add("RelatedSettings", "OperationType;NameSpace;ClassName;ClassId");
            metaDataList.Add("Template.Parameter.phase", "$cpt:Phase.Machine");
            // The path suffix 0044 matches the number in Template.InternalName.
            metaDataList.Add("Template.Parameter.path", "VdaDataCollection\\Config\\0044");
            metaDataList.Add("Template.Parameter.name", "Properties");
            metaDataList.Add("Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleMultiString");
            metaDataList.Add("Template.InternalName", "Properties0044");

            return metaDataList;
        }
    }

    /// <summary>
    /// Identical to Properties0042 apart from the number 0045.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    [System.ComponentModel.DescriptionAttribute("ObrotroGpfxSetting")]
    public sealed class Properties0045
    {
        private readonly System.Collections.Generic.Dictionary<string, object> _properties;

        public Properties0045(System.Collections.ObjectModel.Collection<string> initialValues)
        {
            _properties = new System.Collections.Generic.Dictionary<string, object>();
            // Values is written here before State has any entry, so a new instance can answer
            // Values but not yet State.
            _properties["Values"] = initialValues;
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
        public System.Collections.ObjectModel.Collection<string> Values
        {
            get
            {
                if ((_properties.ContainsKey("Values") == false))
                {
                    return new System.Collections.ObjectModel.Collection<string>();
                }
                else
                {
                    // Returns the stored collection, or null if the constructor was given null.
                    return ((System.Collections.ObjectModel.Collection<string>)(_properties["Values"]));
                }
            }
        }

        public void Validate()
        {
        }

        public static System.Collections.Generic.Dictionary<string, string> ReadMetadata()
        {
            System.Collections.Generic.Dictionary<string, string> metaDataList = new System.Collections.Generic.Dictionary<string, string>(System.StringComparer.OrdinalIgnoreCase);

            metaDataList.Add("LoopCount", "50");
            metaDataList.Add("ObrotroCategory", "VdaDataCollection");
            metaDataList.Add("default", "");
            metaDataList.Add("sv", "P=XD,7.24,*,B;G=VDC;S=ConfigSlot");
            metaDataList.Add("RelatedSettings", "OperationType;NameSpace;ClassName;ClassId");
            metaDataList.Add("Template.Parameter.phase", "$cpt:Phase.Machine");
            // The path ends in 0045; the escaped backslashes store single separators.
            metaDataList.Add("Template.Parameter.path", "VdaDataCollection\\Config\\0045");
            metaDataList.Add("Template.Parameter.name", "Properties");
            metaDataList.Add("Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleMultiString");
            metaDataList.Add("Template.InternalName", "Properties0045");

            return metaDataList;
        }
    }

    /// <summary>
    /// Identical to Properties0042 apart from the number 0046.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    [System.ComponentModel.DescriptionAttribute("ObrotroGpfxSetting")]
    public sealed class Properties0046
    {
        private readonly System.Collections.Generic.Dictionary<string, object> _properties;

        public Properties0046(System.Collections.ObjectModel.Collection<string> initialValues)
        {
            _properties = new System.Collections.Generic.Dictionary<string, object>();
            // The collection is the only constructor input, so State must be assigned separately
            // before it can be read.
            _properties["Values"] = initialValues;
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
        public System.Collections.ObjectModel.Collection<string> Values
        {
            get
            {
                if ((_properties.ContainsKey("Values") == false))
                {
                    return new System.Collections.ObjectModel.Collection<string>();
                }
                else
                {
                    return ((System.Collections.ObjectModel.Collection<string>)(_properties["Values"]));
                }
            }
        }

        public void Validate()
        {
        }

        public static System.Collections.Generic.Dictionary<string, string> ReadMetadata()
        {
            System.Collections.Generic.Dictionary<string, string> metaDataList = new System.Collections.Generic.Dictionary<string, string>(System.StringComparer.OrdinalIgnoreCase);

            metaDataList.Add("LoopCount", "50");
            metaDataList.Add("ObrotroCategory", "VdaDataCollection");
            metaDataList.Add("default", "");
            metaDataList.Add("sv", "P=XD,7.24,*,B;G=VDC;S=ConfigSlot");
            metaDataList.Add("RelatedSettings", "OperationType;NameSpace;ClassName;ClassId");
            metaDataList.Add("Template.Parameter.phase", "$cpt:Phase.Machine");
            // The path ends in 0046, in step with the class name and Template.InternalName.
            metaDataList.Add("Template.Parameter.path", "VdaDataCollection\\Config\\0046");
            metaDataList.Add("Template.Parameter.name", "Properties");
            metaDataList.Add("Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleMultiString");
            metaDataList.Add("Template.InternalName", "Properties0046");

            return metaDataList;
        }
    }

    /// <summary>
    /// Identical to Properties0042 apart from the number 0047.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    [System.ComponentModel.DescriptionAttribute("ObrotroGpfxSetting")]
    public sealed class Properties0047
    {
        private readonly System.Collections.Generic.Dictionary<string, object> _properties;

        public Properties0047(System.Collections.ObjectModel.Collection<string> initialValues)
        {
            _properties = new System.Collections.Generic.Dictionary<string, object>();
            _properties["Values"] = initialValues;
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
        public System.Collections.ObjectModel.Collection<string> Values
        {
            get
            {
                if ((_properties.ContainsKey("Values") == false))
                {
                    return new System.Collections.ObjectModel.Collection<string>();
                }
                else
                {
                    // Changes made to this collection after construction, by this class's users or
                    // by the caller that supplied it, are visible through every later read.
                    return ((System.Collections.ObjectModel.Collection<string>)(_properties["Values"]));
                }
            }
        }

        public void Validate()
        {
        }

        public static System.Collections.Generic.Dictionary<string, string> ReadMetadata()
        {
            System.Collections.Generic.Dictionary<string, string> metaDataList = new System.Collections.Generic.Dictionary<string, string>(System.StringComparer.OrdinalIgnoreCase);

            metaDataList.Add("LoopCount", "50");
            metaDataList.Add("ObrotroCategory", "VdaDataCollection");
            metaDataList.Add("default", "");
            metaDataList.Add("sv", "P=XD,7.24,*,B;G=VDC;S=ConfigSlot");
            metaDataList.Add("RelatedSettings", "OperationType;NameSpace;ClassName;ClassId");
            metaDataList.Add("Template.Parameter.phase", "$cpt:Phase.Machine");
            // The path ends in 0047; the rest of this metadata matches the other numbered classes
            // entry for entry.
            metaDataList.Add("Template.Parameter.path", "VdaDataCollection\\Config\\0047");
            metaDataList.Add("Template.Parameter.name", "Properties");
            metaDataList.Add("Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleMultiString");
            metaDataList.Add("Template.InternalName", "Properties0047");

            return metaDataList;
        }
    }

    /// <summary>
    /// Identical to Properties0042 apart from the number 0048.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    [System.ComponentModel.DescriptionAttribute("ObrotroGpfxSetting")]
    public sealed class Properties0048
    {
        private readonly System.Collections.Generic.Dictionary<string, object> _properties;

        public Properties0048(System.Collections.ObjectModel.Collection<string> initialValues)
        {
            _properties = new System.Collections.Generic.Dictionary<string, object>();
            _properties["Values"] = initialValues;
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
        public System.Collections.ObjectModel.Collection<string> Values
        {
            get
            {
                if ((_properties.ContainsKey("Values") == false))
                {
                    return new System.Collections.ObjectModel.Collection<string>();
                }
                else
                {
                    // Returns the constructor's collection unchanged, so the list's order and any
                    // duplicate strings are kept exactly as supplied.
                    return ((System.Collections.ObjectModel.Collection<string>)(_properties["Values"]));
                }
            }
        }

        public void Validate()
        {
        }

        public static System.Collections.Generic.Dictionary<string, string> ReadMetadata()
        {
            System.Collections.Generic.Dictionary<string, string> metaDataList = new System.Collections.Generic.Dictionary<string, string>(System.StringComparer.OrdinalIgnoreCase);

            metaDataList.Add("LoopCount", "50");
            metaDataList.Add("ObrotroCategory", "VdaDataCollection");
            metaDataList.Add("default", "");
            metaDataList.Add("sv", "P=XD,7.24,*,B;G=VDC;S=ConfigSlot");
            metaDataList.Add("RelatedSettings", "OperationType;NameSpace;ClassName;ClassId");
            metaDataList.Add("Template.Parameter.phase", "$cpt:Phase.Machine");
            // The path ends in 0048, matching the class number.
            metaDataList.Add("Template.Parameter.path", "VdaDataCollection\\Config\\0048");
            metaDataList.Add("Template.Parameter.name", "Properties");
            metaDataList.Add("Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleMultiString");
            metaDataList.Add("Template.InternalName", "Properties0048");

            return metaDataList;
        }
    }

    /// <summary>
    /// The last of the numbered slots, identical to Properties0042 apart from the number 0049.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    [System.ComponentModel.DescriptionAttribute("ObrotroGpfxSetting")]
    public sealed class Properties0049
    {
        private readonly System.Collections.Generic.Dictionary<string, object> _properties;

        public Properties0049(System.Collections.ObjectModel.Collection<string> initialValues)
        {
            _properties = new System.Collections.Generic.Dictionary<string, object>();
            _properties["Values"] = initialValues;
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
        public System.Collections.ObjectModel.Collection<string> Values
        {
            get
            {
                if ((_properties.ContainsKey("Values") == false))
                {
                    return new System.Collections.ObjectModel.Collection<string>();
                }
                else
                {
                    // As in the other numbered classes, the result is the very collection passed
                    // in at construction.
                    return ((System.Collections.ObjectModel.Collection<string>)(_properties["Values"]));
                }
            }
        }

        public void Validate()
        {
        }

        public static System.Collections.Generic.Dictionary<string, string> ReadMetadata()
        {
            System.Collections.Generic.Dictionary<string, string> metaDataList = new System.Collections.Generic.Dictionary<string, string>(System.StringComparer.OrdinalIgnoreCase);

            metaDataList.Add("LoopCount", "50");
            metaDataList.Add("ObrotroCategory", "VdaDataCollection");
            metaDataList.Add("default", "");
            metaDataList.Add("sv", "P=XD,7.24,*,B;G=VDC;S=ConfigSlot");
            metaDataList.Add("RelatedSettings", "OperationType;NameSpace;ClassName;ClassId");
            metaDataList.Add("Template.Parameter.phase", "$cpt:Phase.Machine");
            // The path ends in 0049, matching the class name and Template.InternalName.
            metaDataList.Add("Template.Parameter.path", "VdaDataCollection\\Config\\0049");
            metaDataList.Add("Template.Parameter.name", "Properties");
            metaDataList.Add("Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleMultiString");
            metaDataList.Add("Template.InternalName", "Properties0049");

            return metaDataList;
        }
    }

    /// <summary>
    /// A switch whose only parameter is State, typed VdaDataCollector.State and marked
    /// SettingParameter. Unlike the numbered classes, its constructor takes nothing, so the store
    /// starts empty.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    [System.ComponentModel.DescriptionAttribute("ObrotroGpfxSetting")]
    public sealed class EnableClipboardMetadataCollection
    {
        private readonly System.Collections.Generic.Dictionary<string, object> _properties;

        public EnableClipboardMetadataCollection()
        {
            _properties = new System.Collections.Generic.Dictionary<string, object>();
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.ComponentModel.DescriptionAttribute("SettingParameter")]
        public Obrotro.GroupPolicy.GpfxObjects.VdaDataCollector.State State
        {
            get
            {
                // Throws KeyNotFoundException until State is assigned; the "true" default in
                // ReadMetadata is not applied here.
                return ((Obrotro.GroupPolicy.GpfxObjects.VdaDataCollector.State)(_properties["State"]));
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

            // The category and the path both use the Security subfolder, written with an escaped
            // backslash and stored as VdaDataCollection\Security.
            metaDataList.Add("ObrotroCategory", "VdaDataCollection\\Security");
            metaDataList.Add("default", "true");
            // UI_EnabledDisabled is present with an empty value, the same marker that
            // OnlyUseIPv6ControllerRegistration carries.
            metaDataList.Add("UI_EnabledDisabled", System.String.Empty);
            metaDataList.Add("sv", "P=XD,7.38,*,B;");
            // NamePrefix is VdcPolicies here rather than VirtualDesktopAgent, and the numbered
            // Properties classes have no NamePrefix at all.
            metaDataList.Add("NamePrefix", "VdcPolicies");
            metaDataList.Add("Template.Parameter.phase", "$cpt:Phase.Machine");
            metaDataList.Add("Template.Parameter.path", "VdaDataCollection\\Security");
            metaDataList.Add("Template.Parameter.name", "EnableClipboardMetadataCollection");
            metaDataList.Add("Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny");
            metaDataList.Add("Template.InternalName", "EnableClipboardMetadataCollection");

            return metaDataList;
        }
    }

    /// <summary>
    /// Same shape as EnableClipboardMetadataCollection, but filed under Performance instead of
    /// Security and with a different sv string.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    [System.ComponentModel.DescriptionAttribute("ObrotroGpfxSetting")]
    public sealed class EnableVdaDiagnosticsCollection
    {
        private readonly System.Collections.Generic.Dictionary<string, object> _properties;

        public EnableVdaDiagnosticsCollection()
        {
            _properties = new System.Collections.Generic.Dictionary<string, object>();
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.ComponentModel.DescriptionAttribute("SettingParameter")]
        public Obrotro.GroupPolicy.GpfxObjects.VdaDataCollector.State State
        {
            get
            {
                // Reading before assignment throws, as with every State getter in this document.
                return ((Obrotro.GroupPolicy.GpfxObjects.VdaDataCollector.State)(_properties["State"]));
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

            // The category and path share the Performance subfolder. Because lookups ignore case,
            // "obrotrocategory" finds this entry too.
            metaDataList.Add("ObrotroCategory", "VdaDataCollection\\Performance");
            metaDataList.Add("default", "true");
            metaDataList.Add("UI_EnabledDisabled", System.String.Empty);
            metaDataList.Add("sv", "P=XD,7.40,*,B;");
            metaDataList.Add("NamePrefix", "VdcPolicies");
            metaDataList.Add("Template.Parameter.phase", "$cpt:Phase.Machine");
            metaDataList.Add("Template.Parameter.path", "VdaDataCollection\\Performance");
            metaDataList.Add("Template.Parameter.name", "EnableVdaDiagnosticsCollection");
            metaDataList.Add("Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny");
            // InternalName equals the class name, as it does in every class here.
            metaDataList.Add("Template.InternalName", "EnableVdaDiagnosticsCollection");

            return metaDataList;
        }
    }
}
