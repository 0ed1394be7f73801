/*
 * Defines sixteen sealed setting classes, OperationType0011 through OperationType0026, which
 * differ only in the numeric suffix of their metadata path and internal name. Each instance keeps
 * its two data-contract properties, State and Value, as boxed entries in a private string-keyed
 * dictionary that the constructor creates empty, so a property has no stored value until its
 * setter runs. Value falls back to EnumOperationType.Timer when unset, matching the "default"
 * entry returned by the class's static ReadMetadata. State has no fallback and must be written
 * before it is read. ReadMetadata builds a fresh case-insensitive dictionary of string pairs on
 * every call.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Obrotro.GroupPolicy.GpfxObjects.VdaDataCollector
{
    /// <summary>
    /// DataContract makes DataContractSerializer handle only the members tagged DataMember, which
    /// are the State and Value properties. The _properties field carries no DataMember, so its
    /// contents are reached only through those two properties. The Description attribute attaches a
    /// fixed string to the type, which reflection or TypeDescriptor can read.
    /// </summary>
    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class OperationType0011
    {
        /// <summary>
        /// Starts with an empty dictionary and adds no keys. Until a setter runs, reading State
        /// throws and reading Value returns Timer.
        /// </summary>
        public OperationType0011()
        {
            this._properties = new System.Collections.Generic.Dictionary<string, object>();
        }

        /// <summary>
        /// State is stored under the key "State". The getter uses the dictionary indexer, so
        /// reading it before any assignment throws KeyNotFoundException. Serialization reads every
        /// DataMember property, so an instance whose State was never set cannot be written out
        /// either.
        /// </summary>
        [DataMember]
        public StateDefault State
        {
            get { return (StateDefault)(this._properties["State"]); }
            // Assigning through the indexer adds the key on first use and overwrites it
            // afterwards, so repeated sets never raise a duplicate-key error. The enum is boxed
            // into the object-typed dictionary. Only this setter writes the "State" key, so the
            // unboxing cast in the getter always finds a StateDefault.
            set { this._properties["State"] = value; }
        }

        [Description("SettingParameter")]
        [DataMember]
        public EnumOperationType Value
        {
            get
            {
                // ContainsKey is checked first so that an unset Value yields
                // EnumOperationType.Timer instead of throwing. For example, a new instance returns
                // Timer, and after Value is set to another member, that member is returned. This
                // fallback matches the "default" entry in ReadMetadata, so changing one without
                // the other would make them disagree.
                return (this._properties.ContainsKey("Value")) ? (EnumOperationType)(this._properties["Value"]) : EnumOperationType.Timer;
            }
            set { this._properties["Value"] = value; }
        }

        public void Validate()
        {
        }

        /// <summary>
        /// Static, so it describes the setting type rather than any instance. A new dictionary is
        /// built on each call, so a caller that edits the result does not change what later calls
        /// return. Keys use StringComparer.OrdinalIgnoreCase: "Default" or "DEFAULT" finds the
        /// "default" entry, and matching compares raw characters without culture rules.
        /// </summary>
        public static Dictionary<string, string> ReadMetadata()
        {
            // The collection initializer calls Add for each pair, so two keys that are equal under
            // the ignore-case comparer would throw ArgumentException on every call. All values are
            // strings; "LoopCount" holds the text "50", which a reader must parse itself. The
            // doubled backslashes are C# escapes, so the stored path is
            // VdaDataCollection\Config\0011. Its last segment and Template.InternalName both carry
            // this class's suffix.
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
            {
                { "LoopCount", "50" },
                { "ObrotroCategory", "VdaDataCollection" },
                { "default", "Timer" },
                { "enumerationType", "EnumOperationType" },
                { "EditUI", "SimpleEnumeration" },
                { "sv", "P=XD,7.24,*,B;G=VDC;S=ConfigSlot" },
                { "RelatedSettings", "NameSpace;ClassName;ClassId;PropertyList" },
                { "Template.Parameter.phase", "$cpt:Phase.Machine" },
                { "Template.Parameter.path", "VdaDataCollection\\Config\\0011" },
                { "Template.Parameter.name", "OperationType" },
                { "Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric" },
                { "Template.InternalName", "OperationType0011" },
            };
        }

        /// <summary>
        /// readonly only fixes which dictionary the field refers to once the constructor finishes.
        /// Its entries remain changeable through the property setters. "State" and "Value" are the
        /// only keys this class ever writes.
        /// </summary>
        readonly Dictionary<string, object> _properties;
    }

    /// <summary>
    /// Same shape as OperationType0011; only the path segment and the internal name carry 0012. A
    /// change to the shared pattern has to be repeated in all sixteen classes to keep them alike.
    /// </summary>
    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class OperationType0012
    {
        public OperationType0012()
        {
            this._properties = new System.Collections.Generic.Dictionary<string, object>();
        }

        [DataMember]
        public StateDefault State
        {
            get { return (StateDefault)(this._properties["State"]); }
            set { this._properties["State"] = value; }
        }

        [Description("SettingParameter")]
        [DataMember]
        public EnumOperationType Value
        {
            // An explicitly stored Timer and a missing key read the same here, so callers cannot
            // tell "unset" from "set to Timer" through this getter.
            get { return (this._properties.ContainsKey("Value")) ? (EnumOperationType)(this._properties["Value"]) : EnumOperationType.Timer; }
            set { this._properties["Value"] = value; }
        }

        public void Validate()
        {
        }

        public static Dictionary<string, string> ReadMetadata()
        {
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
            {
                { "LoopCount", "50" },
                { "ObrotroCategory", "VdaDataCollection" },
                { "default", "Timer" },
                { "enumerationType", "EnumOperationType" },
                { "EditUI", "SimpleEnumeration" },
                { "sv", "P=XD,7.24,*,B;G=VDC;S=ConfigSlot" },
                { "RelatedSettings", "NameSpace;ClassName;ClassId;PropertyList" },
                { "Template.Parameter.phase", "$cpt:Phase.Machine" },
                { "Template.Parameter.path", "VdaDataCollection\\Config\\0012" },
                { "Template.Parameter.name", "OperationType" },
                { "Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric" },
                { "Template.InternalName", "OperationType0012" },
            };
        }

        readonly Dictionary<string, object> _properties;
    }

    /// <summary>
    /// The metadata path ends in 0013 and the internal name is OperationType0013. Every other pair
    /// in the returned dictionary equals those of the other fifteen classes.
    /// </summary>
    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class OperationType0013
    {
        public OperationType0013()
        {
            this._properties = new System.Collections.Generic.Dictionary<string, object>();
        }

        /// <summary>
        /// DataMember without a Name uses the property name, State, as the serialized member name.
        /// The same rule names Value below.
        /// </summary>
        [DataMember]
        public StateDefault State
        {
            get { return (StateDefault)(this._properties["State"]); }
            set { this._properties["State"] = value; }
        }

        [Description("SettingParameter")]
        [DataMember]
        public EnumOperationType Value
        {
            get { return (this._properties.ContainsKey("Value")) ? (EnumOperationType)(this._properties["Value"]) : EnumOperationType.Timer; }
            set { this._properties["Value"] = value; }
        }

        public void Validate()
        {
        }

        public static Dictionary<string, string> ReadMetadata()
        {
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
            {
                { "LoopCount", "50" },
                { "ObrotroCategory", "VdaDataCollection" },
                { "default", "Timer" },
                { "enumerationType", "EnumOperationType" },
                { "EditUI", "SimpleEnumeration" },
                { "sv", "P=XD,7.24,*,B;G=VDC;S=ConfigSlot" },
                { "RelatedSettings", "NameSpace;ClassName;ClassId;PropertyList" },
                { "Template.Parameter.phase", "$cpt:Phase.Machine" },
                { "Template.Parameter.path", "VdaDataCollection\\Config\\0013" },
                { "Template.Parameter.name", "OperationType" },
                { "Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric" },
                { "Template.InternalName", "OperationType0013" },
            };
        }

        readonly Dictionary<string, object> _properties;
    }

    /// <summary>
    /// Path suffix and internal name are 0014. Otherwise the properties and fallback behave exactly
    /// as in the earlier classes.
    /// </summary>
    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class OperationType0014
    {
        public OperationType0014()
        {
            this._properties = new System.Collections.Generic.Dictionary<string, object>();
        }

        [DataMember]
        public StateDefault State
        {
            get { return (StateDefault)(this._properties["State"]); }
            set { this._properties["State"] = value; }
        }

        /// <summary>
        /// The Description tag sits on Value and not on State, which singles out Value among the
        /// two DataMember properties for any code reading these attributes.
        /// </summary>
        [Description("SettingParameter")]
        [DataMember]
        public EnumOperationType Value
        {
            get { return (this._properties.ContainsKey("Value")) ? (EnumOperationType)(this._properties["Value"]) : EnumOperationType.Timer; }
            set { this._properties["Value"] = value; }
        }

        public void Validate()
        {
        }

        public static Dictionary<string, string> ReadMetadata()
        {
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
            {
                { "LoopCount", "50" },
                { "ObrotroCategory", "VdaDataCollection" },
                { "default", "Timer" },
                { "enumerationType", "EnumOperationType" },
                { "EditUI", "SimpleEnumeration" },
                { "sv", "P=XD,7.24,*,B;G=VDC;S=ConfigSlot" },
                { "RelatedSettings", "NameSpace;ClassName;ClassId;PropertyList" },
                { "Template.Parameter.phase", "$cpt:Phase.Machine" },
                { "Template.Parameter.path", "VdaDataCollection\\Config\\0014" },
                { "Template.Parameter.name", "OperationType" },
                { "Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric" },
                { "Template.InternalName", "OperationType0014" },
            };
        }

        readonly Dictionary<string, object> _properties;
    }

    /// <summary>
    /// Suffix 0015 in the path and internal name. Instances share nothing with each other, because
    /// each constructor call creates its own dictionary.
    /// </summary>
    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class OperationType0015
    {
        public OperationType0015()
        {
            this._properties = new System.Collections.Generic.Dictionary<string, object>();
        }

        [DataMember]
        public StateDefault State
        {
            get { return (StateDefault)(this._properties["State"]); }
            set { this._properties["State"] = value; }
        }

        [Description("SettingParameter")]
        [DataMember]
        public EnumOperationType Value
        {
            get { return (this._properties.ContainsKey("Value")) ? (EnumOperationType)(this._properties["Value"]) : EnumOperationType.Timer; }
            set { this._properties["Value"] = value; }
        }

        public void Validate()
        {
        }

        /// <summary>
        /// The "RelatedSettings" value is one string of semicolon-separated names; splitting it on
        /// ';' gives four items: NameSpace, ClassName, ClassId and PropertyList. Nothing in this
        /// method splits it.
        /// </summary>
        public static Dictionary<string, string> ReadMetadata()
        {
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
            {
                { "LoopCount", "50" },
                { "ObrotroCategory", "VdaDataCollection" },
                { "default", "Timer" },
                { "enumerationType", "EnumOperationType" },
                { "EditUI", "SimpleEnumeration" },
                { "sv", "P=XD,7.24,*,B;G=VDC;S=ConfigSlot" },
                { "RelatedSettings", "NameSpace;ClassName;ClassId;PropertyList" },
                { "Template.Parameter.phase", "$cpt:Phase.Machine" },
                { "Template.Parameter.path", "VdaDataCollection\\Config\\0015" },
                { "Template.Parameter.name", "OperationType" },
                { "Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric" },
                { "Template.InternalName", "OperationType0015" },
            };
        }

        readonly Dictionary<string, object> _properties;
    }

    /// <summary>
    /// Suffix 0016. The static ReadMetadata needs no instance, so the constructor does not have to
    /// run before the metadata is read.
    /// </summary>
    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class OperationType0016
    {
        public OperationType0016()
        {
            // Created with default capacity; the dictionary grows on demand, and this class writes
            // at most two keys into it.
            this._properties = new System.Collections.Generic.Dictionary<string, object>();
        }

        [DataMember]
        public StateDefault State
        {
            get { return (StateDefault)(this._properties["State"]); }
            set { this._properties["State"] = value; }
        }

        [Description("SettingParameter")]
        [DataMember]
        public EnumOperationType Value
        {
            get { return (this._properties.ContainsKey("Value")) ? (EnumOperationType)(this._properties["Value"]) : EnumOperationType.Timer; }
            set { this._properties["Value"] = value; }
        }

        public void Validate()
        {
        }

        public static Dictionary<string, string> ReadMetadata()
        {
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
            {
                { "LoopCount", "50" },
                { "ObrotroCategory", "VdaDataCollection" },
                { "default", "Timer" },
                { "enumerationType", "EnumOperationType" },
                { "EditUI", "SimpleEnumeration" },
                { "sv", "P=XD,7.24,*,B;G=VDC;S=ConfigSlot" },
                { "RelatedSettings", "NameSpace;ClassName;ClassId;PropertyList" },
                { "Template.Parameter.phase", "$cpt:Phase.Machine" },
                { "Template.Parameter.path", "VdaDataCollection\\Config\\0016" },
                { "Template.Parameter.name", "OperationType" },
                { "Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric" },
                { "Template.InternalName", "OperationType0016" },
            };
        }

        readonly Dictionary<string, object> _properties;
    }

    /// <summary>
    /// Suffix 0017; in every other respect this class matches the other fifteen.
    /// </summary>
    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class OperationType0017
    {
        public OperationType0017()
        {
            this._properties = new System.Collections.Generic.Dictionary<string, object>();
        }

        [DataMember]
        public StateDefault State
        {
            get { return (StateDefault)(this._properties["State"]); }
            // Writing State never touches the "Value" key. The two properties are independent:
            // setting one leaves the other unset or unchanged.
            set { this._properties["State"] = value; }
        }

        [Description("SettingParameter")]
        [DataMember]
        public EnumOperationType Value
        {
            get { return (this._properties.ContainsKey("Value")) ? (EnumOperationType)(this._properties["Value"]) : EnumOperationType.Timer; }
            set { this._properties["Value"] = value; }
        }

        public void Validate()
        {
        }

        public static Dictionary<string, string> ReadMetadata()
        {
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
            {
                { "LoopCount", "50" },
                { "ObrotroCategory", "VdaDataCollection" },
                { "default", "Timer" },
                { "enumerationType", "EnumOperationType" },
                { "EditUI", "SimpleEnumeration" },
                { "sv", "P=XD,7.24,*,B;G=VDC;S=ConfigSlot" },
                { "RelatedSettings", "NameSpace;ClassName;ClassId;PropertyList" },
                { "Template.Parameter.phase", "$cpt:Phase.Machine" },
                { "Template.Parameter.path", "VdaDataCollection\\Config\\0017" },
                { "Template.Parameter.name", "OperationType" },
                { "Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric" },
                { "Template.InternalName", "OperationType0017" },
            };
        }

        readonly Dictionary<string, object> _properties;
    }

    /// <summary>
    /// Suffix 0018 in the path and the internal name.
    /// </summary>
    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class OperationType0018
    {
        public OperationType0018()
        {
            this._properties = new System.Collections.Generic.Dictionary<string, object>();
        }

        [DataMember]
        public StateDefault State
        {
            get { return (StateDefault)(this._properties["State"]); }
            set { this._properties["State"] = value; }
        }

        [Description("SettingParameter")]
        [DataMember]
        public EnumOperationType Value
        {
            get { return (this._properties.ContainsKey("Value")) ? (EnumOperationType)(this._properties["Value"]) : EnumOperationType.Timer; }
            set { this._properties["Value"] = value; }
        }

        public void Validate()
        {
        }

        public static Dictionary<string, string> ReadMetadata()
        {
            // Twelve pairs are built per call. "Template.Parameter.phase" is stored verbatim,
            // including its leading "$"; nothing here expands or resolves it.
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
            {
                { "LoopCount", "50" },
                { "ObrotroCategory", "VdaDataCollection" },
                { "default", "Timer" },
                { "enumerationType", "EnumOperationType" },
                { "EditUI", "SimpleEnumeration" },
                { "sv", "P=XD,7.24,*,B;G=VDC;S=ConfigSlot" },
                { "RelatedSettings", "NameSpace;ClassName;ClassId;PropertyList" },
                { "Template.Parameter.phase", "$cpt:Phase.Machine" },
                { "Template.Parameter.path", "VdaDataCollection\\Config\\0018" },
                { "Template.Parameter.name", "OperationType" },
                { "Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric" },
                { "Template.InternalName", "OperationType0018" },
            };
        }

        readonly Dictionary<string, object> _properties;
    }

    /// <summary>
    /// Suffix 0019. State has no default, unlike Value, so a fresh instance throws on State until
    /// its setter has been called.
    /// </summary>
    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class OperationType0019
    {
        public OperationType0019()
        {
            this._properties = new System.Collections.Generic.Dictionary<string, object>();
        }

        [DataMember]
        public StateDefault State
        {
            // If the key is missing, the indexer throws before the cast runs. Once the key is
            // present, the unboxing always matches, because only the typed setter writes "State".
            get { return (StateDefault)(this._properties["State"]); }
            set { this._properties["State"] = value; }
        }

        [Description("SettingParameter")]
        [DataMember]
        public EnumOperationType Value
        {
            get { return (this._properties.ContainsKey("Value")) ? (EnumOperationType)(this._properties["Value"]) : EnumOperationType.Timer; }
            set { this._properties["Value"] = value; }
        }

        public void Validate()
        {
        }

        public static Dictionary<string, string> ReadMetadata()
        {
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
            {
                { "LoopCount", "50" },
                { "ObrotroCategory", "VdaDataCollection" },
                { "default", "Timer" },
                { "enumerationType", "EnumOperationType" },
                { "EditUI", "SimpleEnumeration" },
                { "sv", "P=XD,7.24,*,B;G=VDC;S=ConfigSlot" },
                { "RelatedSettings", "NameSpace;ClassName;ClassId;PropertyList" },
                { "Template.Parameter.phase", "$cpt:Phase.Machine" },
                { "Template.Parameter.path", "VdaDataCollection\\Config\\0019" },
                { "Template.Parameter.name", "OperationType" },
                { "Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric" },
                { "Template.InternalName", "OperationType0019" },
            };
        }

        readonly Dictionary<string, object> _properties;
    }

    /// <summary>
    /// Suffix 0020 in the path and internal name.
    /// </summary>
    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class OperationType0020
    {
        public OperationType0020()
        {
            this._properties = new System.Collections.Generic.Dictionary<string, object>();
        }

        [DataMember]
        public StateDefault State
        {
            get { return (StateDefault)(this._properties["State"]); }
            set { this._properties["State"] = value; }
        }

        [Description("SettingParameter")]
        [DataMember]
        public EnumOperationType Value
        {
            // Trace: new OperationType0020() has no "Value" key, so Timer is returned. After Value
            // is set to some member X, ContainsKey is true and the boxed X is unboxed and
            // returned.
            get { return (this._properties.ContainsKey("Value")) ? (EnumOperationType)(this._properties["Value"]) : EnumOperationType.Timer; }
            set { this._properties["Value"] = value; }
        }

        public void Validate()
        {
        }

        public static Dictionary<string, string> ReadMetadata()
        {
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
            {
                { "LoopCount", "50" },
                { "ObrotroCategory", "VdaDataCollection" },
                { "default", "Timer" },
                { "enumerationType", "EnumOperationType" },
                { "EditUI", "SimpleEnumeration" },
                { "sv", "P=XD,7.24,*,B;G=VDC;S=ConfigSlot" },
                { "RelatedSettings", "NameSpace;ClassName;ClassId;PropertyList" },
                { "Template.Parameter.phase", "$cpt:Phase.Machine" },
                { "Template.Parameter.path", "VdaDataCollection\\Config\\0020" },
                { "Template.Parameter.name", "OperationType" },
                { "Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric" },
                { "Template.InternalName", "OperationType0020" },
            };
        }

        readonly Dictionary<string, object> _properties;
    }

    /// <summary>
    /// Suffix 0021; the metadata otherwise equals that of the other classes.
    /// </summary>
    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class OperationType0021
    {
        public OperationType0021()
        {
            this._properties = new System.Collections.Generic.Dictionary<string, object>();
        }

        [DataMember]
        public StateDefault State
        {
            get { return (StateDefault)(this._properties["State"]); }
            set { this._properties["State"] = value; }
        }

        [Description("SettingParameter")]
        [DataMember]
        public EnumOperationType Value
        {
            get { return (this._properties.ContainsKey("Value")) ? (EnumOperationType)(this._properties["Value"]) : EnumOperationType.Timer; }
            set { this._properties["Value"] = value; }
        }

        public void Validate()
        {
        }

        /// <summary>
        /// The comparer affects only key matching in the returned dictionary. The enumeration order
        /// of a Dictionary is unspecified, so readers should look entries up by key rather than by
        /// position.
        /// </summary>
        public static Dictionary<string, string> ReadMetadata()
        {
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
            {
                { "LoopCount", "50" },
                { "ObrotroCategory", "VdaDataCollection" },
                { "default", "Timer" },
                { "enumerationType", "EnumOperationType" },
                { "EditUI", "SimpleEnumeration" },
                { "sv", "P=XD,7.24,*,B;G=VDC;S=ConfigSlot" },
                { "RelatedSettings", "NameSpace;ClassName;ClassId;PropertyList" },
                { "Template.Parameter.phase", "$cpt:Phase.Machine" },
                { "Template.Parameter.path", "VdaDataCollection\\Config\\0021" },
                { "Template.Parameter.name", "OperationType" },
                { "Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric" },
                { "Template.InternalName", "OperationType0021" },
            };
        }

        readonly Dictionary<string, object> _properties;
    }

    /// <summary>
    /// Suffix 0022 in the path and the internal name.
    /// </summary>
    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class OperationType0022
    {
        public OperationType0022()
        {
            this._properties = new System.Collections.Generic.Dictionary<string, object>();
        }

        [DataMember]
        public StateDefault State
        {
            get { return (StateDefault)(this._properties["State"]); }
            set { this._properties["State"] = value; }
        }

        [Description("SettingParameter")]
        [DataMember]
        public EnumOperationType Value
        {
            get { return (this._properties.ContainsKey("Value")) ? (EnumOperationType)(this._properties["Value"]) : EnumOperationType.Timer; }
            set { this._properties["Value"] = value; }
        }

        public void Validate()
        {
        }

        public static Dictionary<string, string> ReadMetadata()
        {
            // The "sv" value is one string passed through unchanged; nothing here splits or checks
            // it.
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
            {
                { "LoopCount", "50" },
                { "ObrotroCategory", "VdaDataCollection" },
                { "default", "Timer" },
                { "enumerationType", "EnumOperationType" },
                { "EditUI", "SimpleEnumeration" },
                { "sv", "P=XD,7.24,*,B;G=VDC;S=ConfigSlot" },
                { "RelatedSettings", "NameSpace;ClassName;ClassId;PropertyList" },
                { "Template.Parameter.phase", "$cpt:Phase.Machine" },
                { "Template.Parameter.path", "VdaDataCollection\\Config\\0022" },
                { "Template.Parameter.name", "OperationType" },
                { "Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric" },
                { "Template.InternalName", "OperationType0022" },
            };
        }

        /// <summary>
        /// Per-instance store behind both properties. It is created once, in the constructor, and
        /// never replaced.
        /// </summary>
        readonly Dictionary<string, object> _properties;
    }

    /// <summary>
    /// Suffix 0023.
    /// </summary>
    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class OperationType0023
    {
        public OperationType0023()
        {
            this._properties = new System.Collections.Generic.Dictionary<string, object>();
        }

        [DataMember]
        public StateDefault State
        {
            get { return (StateDefault)(this._properties["State"]); }
            set { this._properties["State"] = value; }
        }

        [Description("SettingParameter")]
        [DataMember]
        public EnumOperationType Value
        {
            get { return (this._properties.ContainsKey("Value")) ? (EnumOperationType)(this._properties["Value"]) : EnumOperationType.Timer; }
            set { this._properties["Value"] = value; }
        }

        public void Validate()
        {
        }

        public static Dictionary<string, string> ReadMetadata()
        {
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
            {
                { "LoopCount", "50" },
                { "ObrotroCategory", "VdaDataCollection" },
                { "default", "Timer" },
                { "enumerationType", "EnumOperationType" },
                { "EditUI", "SimpleEnumeration" },
                { "sv", "P=XD,7.24,*,B;G=VDC;S=ConfigSlot" },
                { "RelatedSettings", "NameSpace;ClassName;ClassId;PropertyList" },
                { "Template.Parameter.phase", "$cpt:Phase.Machine" },
                { "Template.Parameter.path", "VdaDataCollection\\Config\\0023" },
                { "Template.Parameter.name", "OperationType" },
                { "Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric" },
                { "Template.InternalName", "OperationType0023" },
            };
        }

        /// <summary>
        /// Both properties read and write only this dictionary, so its contents are the whole
        /// instance state.
        /// </summary>
        readonly Dictionary<string, object> _properties;
    }

    /// <summary>
    /// Suffix 0024 in the path and the internal name.
    /// </summary>
    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class OperationType0024
    {
        /// <summary>
        /// Each call makes a separate dictionary, so two OperationType0024 instances never see each
        /// other's values.
        /// </summary>
        public OperationType0024()
        {
            this._properties = new System.Collections.Generic.Dictionary<string, object>();
        }

        [DataMember]
        public StateDefault State
        {
            get { return (StateDefault)(this._properties["State"]); }
            set { this._properties["State"] = value; }
        }

        [Description("SettingParameter")]
        [DataMember]
        public EnumOperationType Value
        {
            get { return (this._properties.ContainsKey("Value")) ? (EnumOperationType)(this._properties["Value"]) : EnumOperationType.Timer; }
            set { this._properties["Value"] = value; }
        }

        public void Validate()
        {
        }

        public static Dictionary<string, string> ReadMetadata()
        {
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
            {
                { "LoopCount", "50" },
                { "ObrotroCategory", "VdaDataCollection" },
                { "default", "Timer" },
                { "enumerationType", "EnumOperationType" },
                { "EditUI", "SimpleEnumeration" },
                { "sv", "P=XD,7.24,*,B;G=VDC;S=ConfigSlot" },
                { "RelatedSettings", "NameSpace;ClassName;ClassId;PropertyList" },
                { "Template.Parameter.phase", "$cpt:Phase.Machine" },
                { "Template.Parameter.path", "VdaDataCollection\\Config\\0024" },
                { "Template.Parameter.name", "OperationType" },
                { "Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric" },
                { "Template.InternalName", "OperationType0024" },
            };
        }

        readonly Dictionary<string, object> _properties;
    }

    /// <summary>
    /// Suffix 0025.
    /// </summary>
    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class OperationType0025
    {
        public OperationType0025()
        {
            this._properties = new System.Collections.Generic.Dictionary<string, object>();
        }

        [DataMember]
        public StateDefault State
        {
            get { return (StateDefault)(this._properties["State"]); }
            set { this._properties["State"] = value; }
        }

        /// <summary>
        /// Enum-typed, with the Timer fallback in the getter standing in for the "default" metadata
        /// entry when nothing was assigned.
        /// </summary>
        [Description("SettingParameter")]
        [DataMember]
        public EnumOperationType Value
        {
            get { return (this._properties.ContainsKey("Value")) ? (EnumOperationType)(this._properties["Value"]) : EnumOperationType.Timer; }
            set { this._properties["Value"] = value; }
        }

        public void Validate()
        {
        }

        public static Dictionary<string, string> ReadMetadata()
        {
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
            {
                { "LoopCount", "50" },
                { "ObrotroCategory", "VdaDataCollection" },
                { "default", "Timer" },
                { "enumerationType", "EnumOperationType" },
                { "EditUI", "SimpleEnumeration" },
                { "sv", "P=XD,7.24,*,B;G=VDC;S=ConfigSlot" },
                { "RelatedSettings", "NameSpace;ClassName;ClassId;PropertyList" },
                { "Template.Parameter.phase", "$cpt:Phase.Machine" },
                { "Template.Parameter.path", "VdaDataCollection\\Config\\0025" },
                { "Template.Parameter.name", "OperationType" },
                { "Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric" },
                { "Template.InternalName", "OperationType0025" },
            };
        }

        readonly Dictionary<string, object> _properties;
    }

    /// <summary>
    /// Suffix 0026, the last of the sixteen.
    /// </summary>
    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class OperationType0026
    {
        public OperationType0026()
        {
            this._properties = new System.Collections.Generic.Dictionary<string, object>();
        }

        [DataMember]
        public StateDefault State
        {
            get { return (StateDefault)(this._properties["State"]); }
            set { this._properties["State"] = value; }
        }

        [Description("SettingParameter")]
        [DataMember]
        public EnumOperationType Value
        {
            get { return (this._properties.ContainsKey("Value")) ? (EnumOperationType)(this._properties["Value"]) : EnumOperationType.Timer; }
            set { this._properties["Value"] = value; }
        }

        public void Validate()
        {
        }

        public static Dictionary<string, string> ReadMetadata()
        {
            // With the escapes resolved, the stored path is VdaDataCollection\Config\0026, and the
            // internal name is OperationType0026. Both must be changed together if the class is
            // renamed.
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
            {
                { "LoopCount", "50" },
                { "ObrotroCategory", "VdaDataCollection" },
                { "default", "Timer" },
                { "enumerationType", "EnumOperationType" },
                { "EditUI", "SimpleEnumeration" },
                { "sv", "P=XD,7.24,*,B;G=VDC;S=ConfigSlot" },
                { "RelatedSettings", "NameSpace;ClassName;ClassId;PropertyList" },
                { "Template.Parameter.phase", "$cpt:Phase.Machine" },
                { "Template.Parameter.path", "VdaDataCollection\\Config\\0026" },
                { "Template.Parameter.name", "OperationType" },
                { "Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric" },
                { "Template.InternalName", "OperationType0026" },
            };
        }

        /// <summary>
        /// Holds this instance's State and Value entries; readonly prevents reassignment after
        /// construction, but not changes to its entries.
        /// </summary>
        readonly Dictionary<string, object> _properties;
    }
}
