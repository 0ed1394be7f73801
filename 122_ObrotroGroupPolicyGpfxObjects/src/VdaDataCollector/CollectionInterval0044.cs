/*
 * Defines seventeen near-identical setting types: six CollectionInterval variants numbered 0044 to
 * 0049 and eleven PushInterval variants numbered 0000 to 0010. Each instance holds a State and an
 * integer Value in its own private dictionary. Values go in through the property setters and come
 * back out through the getters. When Value was never assigned, it falls back to a fixed default:
 * 30 for CollectionInterval and 300 for PushInterval, matching the Default entry that the type's
 * static ReadMetadata returns. ReadMetadata returns fixed string pairs that differ between
 * variants only in the numeric suffix, and between the two families in Default, name and
 * RelatedSettings. The only call order required is that State be set before it is read.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Obrotro.GroupPolicy.GpfxObjects.VdaDataCollector
{
    /// <summary>
    /// Each instance keeps its own property bag. DataContract and DataMember mark the type for
    /// DataContract serialization, and the Description attribute is readable through reflection.
    /// </summary>
    [DataContract, Description("ObrotroGpfxSetting")]
    public sealed class CollectionInterval0044
    {
        /// <summary>
        /// Backing store for both properties, keyed by property name. Whether a key is present is
        /// how Value tells "never assigned" apart from an explicit value, and no code here removes
        /// an entry once it is added.
        /// </summary>
        private readonly Dictionary<string, object> _properties;
        public CollectionInterval0044()
        {
            // Starts empty, so until a setter runs, State has no entry and Value reports its
            // default.
            _properties = new Dictionary<string, object>();
        }

        [DataMember]
        public StateDefault State
        {
            // Indexer lookup with no presence check: reading State before it has been assigned
            // throws KeyNotFoundException, unlike Value, which has a fallback.
            get { return (StateDefault)_properties["State"]; }
            // Boxes the enum into the object-typed dictionary; assigning again overwrites the same
            // key rather than adding a second entry.
            set { _properties["State"] = value; }
        }

        [DataMember, Description("SettingParameter")]
        public Int32 Value
        {
            get
            { 
                // An absent key means Value was never set, so return 30, the same figure
                // ReadMetadata lists under Default. A fresh instance reads 30; after Value = 45 it
                // reads 45.
                if (_properties.ContainsKey("Value") == false)
                    return 30;
                // The unboxing cast to Int32 succeeds because the setter only stores Int32. Any
                // other boxed type under this key would throw InvalidCastException.
                return (Int32)_properties["Value"];
            }
            set { _properties["Value"] = value; }
        }

        public void Validate()
        {
        }

        /// <summary>
        /// Builds a new dictionary on each call, so a caller may edit the result without affecting
        /// later calls or other types.
        /// </summary>
        public static Dictionary<string, string> ReadMetadata()
        {
            // OrdinalIgnoreCase makes key lookups case-insensitive and culture-independent, so
            // "default" and "DEFAULT" both find the Default entry. The path and InternalName
            // entries carry this type's 0044 suffix, and RelatedSettings is one
            // semicolon-separated string of names.
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) {
{ "LoopCount", "50" },
{ "ObrotroCategory", "VdaDataCollection" },
{ "Default", "30" },
{ "sv", "P=XD,7.24,*,B;G=VDC;S=ConfigSlot" },
{ "RelatedSettings", "OperationType;PushInterval;NameSpace;ClassName;ClassId;PropertyList" },
{ "NamePrefix", "VdcPolicies" },
{ "Template.Parameter.phase", "$cpt:Phase.Machine" },
{ "Template.Parameter.path", "VdaDataCollection\\Config\\0044" },
{ "Template.Parameter.name", "CollectionInterval" },
{ "Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric" },
{ "Template.InternalName", "CollectionInterval0044" }
};
        }
    }
    
    /// <summary>
    /// Same shape as CollectionInterval0044; only the 0045 suffix in the path and internal-name
    /// metadata differs.
    /// </summary>
    [DataContract, Description("ObrotroGpfxSetting")]
    public sealed class CollectionInterval0045
    {
        private readonly Dictionary<string, object> _properties;
        public CollectionInterval0045()
        {
            _properties = new Dictionary<string, object>();
        }

        [DataMember]
        public StateDefault State
        {
            // Throws KeyNotFoundException when State has not been assigned on this instance,
            // because the indexer is used directly.
            get { return (StateDefault)_properties["State"]; }
            set { _properties["State"] = value; }
        }

        [DataMember, Description("SettingParameter")]
        public Int32 Value
        {
            get
            { 
                // Falls back to 30 only when no Value entry exists. An explicitly assigned value,
                // even 0, is returned as stored, because the test is for presence, not for the
                // value itself.
                if (_properties.ContainsKey("Value") == false)
                    return 30;
                return (Int32)_properties["Value"];
            }
            set { _properties["Value"] = value; }
        }

        public void Validate()
        {
        }

        public static Dictionary<string, string> ReadMetadata()
        {
            // The returned entries match CollectionInterval0044's except for the trailing 0045 in
            // Template.Parameter.path and Template.InternalName.
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) {
{ "LoopCount", "50" },
{ "ObrotroCategory", "VdaDataCollection" },
{ "Default", "30" },
{ "sv", "P=XD,7.24,*,B;G=VDC;S=ConfigSlot" },
{ "RelatedSettings", "OperationType;PushInterval;NameSpace;ClassName;ClassId;PropertyList" },
{ "NamePrefix", "VdcPolicies" },
{ "Template.Parameter.phase", "$cpt:Phase.Machine" },
{ "Template.Parameter.path", "VdaDataCollection\\Config\\0045" },
{ "Template.Parameter.name", "CollectionInterval" },
{ "Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric" },
{ "Template.InternalName", "CollectionInterval0045" }
};
        }
    }
    
    /// <summary>
    /// CollectionInterval variant with suffix 0046; storage, defaults and accessors behave exactly
    /// as in the preceding variants.
    /// </summary>
    [DataContract, Description("ObrotroGpfxSetting")]
    public sealed class CollectionInterval0046
    {
        /// <summary>
        /// Each object gets its own dictionary, so two CollectionInterval0046 instances never share
        /// State or Value.
        /// </summary>
        private readonly Dictionary<string, object> _properties;
        public CollectionInterval0046()
        {
            _properties = new Dictionary<string, object>();
        }

        [DataMember]
        public StateDefault State
        {
            get { return (StateDefault)_properties["State"]; }
            set { _properties["State"] = value; }
        }

        [DataMember, Description("SettingParameter")]
        public Int32 Value
        {
            get
            { 
                if (_properties.ContainsKey("Value") == false)
                    return 30;
                return (Int32)_properties["Value"];
            }
            // Any Int32 is stored as given, zero and negatives included; after Value = -5 the
            // getter returns -5, not the default.
            set { _properties["Value"] = value; }
        }

        public void Validate()
        {
        }

        public static Dictionary<string, string> ReadMetadata()
        {
            // The escaped backslashes in the path literal yield the runtime string
            // VdaDataCollection\Config\0046.
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) {
{ "LoopCount", "50" },
{ "ObrotroCategory", "VdaDataCollection" },
{ "Default", "30" },
{ "sv", "P=XD,7.24,*,B;G=VDC;S=ConfigSlot" },
{ "RelatedSettings", "OperationType;PushInterval;NameSpace;ClassName;ClassId;PropertyList" },
{ "NamePrefix", "VdcPolicies" },
{ "Template.Parameter.phase", "$cpt:Phase.Machine" },
{ "Template.Parameter.path", "VdaDataCollection\\Config\\0046" },
{ "Template.Parameter.name", "CollectionInterval" },
{ "Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric" },
{ "Template.InternalName", "CollectionInterval0046" }
};
        }
    }
    
    /// <summary>
    /// CollectionInterval variant with suffix 0047, otherwise identical to its neighbours.
    /// </summary>
    [DataContract, Description("ObrotroGpfxSetting")]
    public sealed class CollectionInterval0047
    {
        private readonly Dictionary<string, object> _properties;
        public CollectionInterval0047()
        {
            _properties = new Dictionary<string, object>();
        }

        [DataMember]
        public StateDefault State
        {
            get { return (StateDefault)_properties["State"]; }
            set { _properties["State"] = value; }
        }

        [DataMember, Description("SettingParameter")]
        public Int32 Value
        {
            get
            { 
                // The presence check comes before the cast, so an unset Value never reaches the
                // unboxing line and never throws.
                if (_properties.ContainsKey("Value") == false)
                    return 30;
                return (Int32)_properties["Value"];
            }
            set { _properties["Value"] = value; }
        }

        public void Validate()
        {
        }

        public static Dictionary<string, string> ReadMetadata()
        {
            // All eleven entries are fixed literals and nothing depends on instance state, so the
            // method is static and can be called without constructing the type.
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) {
{ "LoopCount", "50" },
{ "ObrotroCategory", "VdaDataCollection" },
{ "Default", "30" },
{ "sv", "P=XD,7.24,*,B;G=VDC;S=ConfigSlot" },
{ "RelatedSettings", "OperationType;PushInterval;NameSpace;ClassName;ClassId;PropertyList" },
{ "NamePrefix", "VdcPolicies" },
{ "Template.Parameter.phase", "$cpt:Phase.Machine" },
{ "Template.Parameter.path", "VdaDataCollection\\Config\\0047" },
{ "Template.Parameter.name", "CollectionInterval" },
{ "Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric" },
{ "Template.InternalName", "CollectionInterval0047" }
};
        }
    }
    
    /// <summary>
    /// CollectionInterval variant with suffix 0048; State and Value share the single dictionary
    /// created in the constructor.
    /// </summary>
    [DataContract, Description("ObrotroGpfxSetting")]
    public sealed class CollectionInterval0048
    {
        private readonly Dictionary<string, object> _properties;
        public CollectionInterval0048()
        {
            _properties = new Dictionary<string, object>();
        }

        [DataMember]
        public StateDefault State
        {
            get { return (StateDefault)_properties["State"]; }
            // Stores State under the literal key "State". The dictionary uses the default
            // comparer, so this key is case-sensitive, unlike the metadata keys.
            set { _properties["State"] = value; }
        }

        [DataMember, Description("SettingParameter")]
        public Int32 Value
        {
            get
            { 
                // Missing entry yields 30; for example, a new CollectionInterval0048 whose only
                // assignment is State still reports Value as 30.
                if (_properties.ContainsKey("Value") == false)
                    return 30;
                return (Int32)_properties["Value"];
            }
            set { _properties["Value"] = value; }
        }

        public void Validate()
        {
        }

        public static Dictionary<string, string> ReadMetadata()
        {
            // A duplicate key in a collection initializer makes its Add call throw
            // ArgumentException, and under this comparer that includes keys differing only in
            // case. The eleven keys here are all distinct.
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) {
{ "LoopCount", "50" },
{ "ObrotroCategory", "VdaDataCollection" },
{ "Default", "30" },
{ "sv", "P=XD,7.24,*,B;G=VDC;S=ConfigSlot" },
{ "RelatedSettings", "OperationType;PushInterval;NameSpace;ClassName;ClassId;PropertyList" },
{ "NamePrefix", "VdcPolicies" },
{ "Template.Parameter.phase", "$cpt:Phase.Machine" },
{ "Template.Parameter.path", "VdaDataCollection\\Config\\0048" },
{ "Template.Parameter.name", "CollectionInterval" },
{ "Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric" },
{ "Template.InternalName", "CollectionInterval0048" }
};
        }
    }
    
    /// <summary>
    /// Last CollectionInterval variant, suffix 0049.
    /// </summary>
    [DataContract, Description("ObrotroGpfxSetting")]
    public sealed class CollectionInterval0049
    {
        private readonly Dictionary<string, object> _properties;
        public CollectionInterval0049()
        {
            // Created empty here; neither property is pre-seeded, which is what lets Value detect
            // the unassigned case.
            _properties = new Dictionary<string, object>();
        }

        [DataMember]
        public StateDefault State
        {
            get { return (StateDefault)_properties["State"]; }
            set { _properties["State"] = value; }
        }

        [DataMember, Description("SettingParameter")]
        public Int32 Value
        {
            get
            { 
                if (_properties.ContainsKey("Value") == false)
                    return 30;
                return (Int32)_properties["Value"];
            }
            // Writing Value adds the key on first assignment and replaces it afterwards. From then
            // on the 30 fallback no longer applies to this instance.
            set { _properties["Value"] = value; }
        }

        public void Validate()
        {
        }

        public static Dictionary<string, string> ReadMetadata()
        {
            // RelatedSettings here names PushInterval, while the PushInterval types list
            // CollectionInterval in the same position; the other four names are common to both
            // families.
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) {
{ "LoopCount", "50" },
{ "ObrotroCategory", "VdaDataCollection" },
{ "Default", "30" },
{ "sv", "P=XD,7.24,*,B;G=VDC;S=ConfigSlot" },
{ "RelatedSettings", "OperationType;PushInterval;NameSpace;ClassName;ClassId;PropertyList" },
{ "NamePrefix", "VdcPolicies" },
{ "Template.Parameter.phase", "$cpt:Phase.Machine" },
{ "Template.Parameter.path", "VdaDataCollection\\Config\\0049" },
{ "Template.Parameter.name", "CollectionInterval" },
{ "Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric" },
{ "Template.InternalName", "CollectionInterval0049" }
};
        }
    }

    /// <summary>
    /// First of the PushInterval family. It has the same structure as the CollectionInterval types,
    /// but Value defaults to 300 and the metadata reports Default 300 and name PushInterval.
    /// </summary>
    [DataContract, Description("ObrotroGpfxSetting")]
    public sealed class PushInterval0000
    {
        private readonly Dictionary<string, object> _properties;
        public PushInterval0000()
        {
            _properties = new Dictionary<string, object>();
        }

        [DataMember]
        public StateDefault State
        {
            get { return (StateDefault)_properties["State"]; }
            set { _properties["State"] = value; }
        }

        [DataMember, Description("SettingParameter")]
        public Int32 Value
        {
            get
            { 
                // An unset Value reads as 300 here, ten times the CollectionInterval fallback; a
                // fresh PushInterval0000 reports 300 until something is assigned.
                if (_properties.ContainsKey("Value") == false)
                    return 300;
                return (Int32)_properties["Value"];
            }
            set { _properties["Value"] = value; }
        }

        public void Validate()
        {
        }

        public static Dictionary<string, string> ReadMetadata()
        {
            // Path suffix 0000 and InternalName PushInterval0000 identify this variant. Compared
            // with the other family, RelatedSettings swaps PushInterval for CollectionInterval.
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) {
{ "LoopCount", "50" },
{ "ObrotroCategory", "VdaDataCollection" },
{ "Default", "300" },
{ "sv", "P=XD,7.24,*,B;G=VDC;S=ConfigSlot" },
{ "RelatedSettings", "OperationType;CollectionInterval;NameSpace;ClassName;ClassId;PropertyList" },
{ "NamePrefix", "VdcPolicies" },
{ "Template.Parameter.phase", "$cpt:Phase.Machine" },
{ "Template.Parameter.path", "VdaDataCollection\\Config\\0000" },
{ "Template.Parameter.name", "PushInterval" },
{ "Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric" },
{ "Template.InternalName", "PushInterval0000" }
};
        }
    }
    
    /// <summary>
    /// PushInterval variant with suffix 0001; behaviour matches PushInterval0000.
    /// </summary>
    [DataContract, Description("ObrotroGpfxSetting")]
    public sealed class PushInterval0001
    {
        private readonly Dictionary<string, object> _properties;
        public PushInterval0001()
        {
            _properties = new Dictionary<string, object>();
        }

        [DataMember]
        public StateDefault State
        {
            // Reading State before any assignment throws KeyNotFoundException; there is no default
            // for State as there is for Value.
            get { return (StateDefault)_properties["State"]; }
            set { _properties["State"] = value; }
        }

        [DataMember, Description("SettingParameter")]
        public Int32 Value
        {
            get
            { 
                if (_properties.ContainsKey("Value") == false)
                    return 300;
                return (Int32)_properties["Value"];
            }
            set { _properties["Value"] = value; }
        }

        public void Validate()
        {
        }

        public static Dictionary<string, string> ReadMetadata()
        {
            // Differs from PushInterval0000's metadata only in the 0001 suffix of the path and
            // internal name.
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) {
{ "LoopCount", "50" },
{ "ObrotroCategory", "VdaDataCollection" },
{ "Default", "300" },
{ "sv", "P=XD,7.24,*,B;G=VDC;S=ConfigSlot" },
{ "RelatedSettings", "OperationType;CollectionInterval;NameSpace;ClassName;ClassId;PropertyList" },
{ "NamePrefix", "VdcPolicies" },
{ "Template.Parameter.phase", "$cpt:Phase.Machine" },
{ "Template.Parameter.path", "VdaDataCollection\\Config\\0001" },
{ "Template.Parameter.name", "PushInterval" },
{ "Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric" },
{ "Template.InternalName", "PushInterval0001" }
};
        }
    }
    
    /// <summary>
    /// PushInterval variant with suffix 0002.
    /// </summary>
    [DataContract, Description("ObrotroGpfxSetting")]
    public sealed class PushInterval0002
    {
        private readonly Dictionary<string, object> _properties;
        public PushInterval0002()
        {
            _properties = new Dictionary<string, object>();
        }

        [DataMember]
        public StateDefault State
        {
            get { return (StateDefault)_properties["State"]; }
            set { _properties["State"] = value; }
        }

        [DataMember, Description("SettingParameter")]
        public Int32 Value
        {
            get
            { 
                // Presence test first: 300 is returned for a missing key, otherwise the stored
                // Int32 is unboxed on the following line.
                if (_properties.ContainsKey("Value") == false)
                    return 300;
                return (Int32)_properties["Value"];
            }
            set { _properties["Value"] = value; }
        }

        public void Validate()
        {
        }

        public static Dictionary<string, string> ReadMetadata()
        {
            // Default "300" is a string here, while the getter's fallback is the integer 300; the
            // two must be kept in step by hand if either changes.
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) {
{ "LoopCount", "50" },
{ "ObrotroCategory", "VdaDataCollection" },
{ "Default", "300" },
{ "sv", "P=XD,7.24,*,B;G=VDC;S=ConfigSlot" },
{ "RelatedSettings", "OperationType;CollectionInterval;NameSpace;ClassName;ClassId;PropertyList" },
{ "NamePrefix", "VdcPolicies" },
{ "Template.Parameter.phase", "$cpt:Phase.Machine" },
{ "Template.Parameter.path", "VdaDataCollection\\Config\\0002" },
{ "Template.Parameter.name", "PushInterval" },
{ "Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric" },
{ "Template.InternalName", "PushInterval0002" }
};
        }
    }
    
    /// <summary>
    /// PushInterval variant with suffix 0003.
    /// </summary>
    [DataContract, Description("ObrotroGpfxSetting")]
    public sealed class PushInterval0003
    {
        private readonly Dictionary<string, object> _properties;
        public PushInterval0003()
        {
            // Fresh empty dictionary per instance, so State is unset and Value reads 300 right
            // after construction.
            _properties = new Dictionary<string, object>();
        }

        [DataMember]
        public StateDefault State
        {
            get { return (StateDefault)_properties["State"]; }
            set { _properties["State"] = value; }
        }

        [DataMember, Description("SettingParameter")]
        public Int32 Value
        {
            get
            { 
                if (_properties.ContainsKey("Value") == false)
                    return 300;
                return (Int32)_properties["Value"];
            }
            set { _properties["Value"] = value; }
        }

        public void Validate()
        {
        }

        public static Dictionary<string, string> ReadMetadata()
        {
            // Keys resolve case-insensitively; looking up "template.internalname" returns
            // PushInterval0003.
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) {
{ "LoopCount", "50" },
{ "ObrotroCategory", "VdaDataCollection" },
{ "Default", "300" },
{ "sv", "P=XD,7.24,*,B;G=VDC;S=ConfigSlot" },
{ "RelatedSettings", "OperationType;CollectionInterval;NameSpace;ClassName;ClassId;PropertyList" },
{ "NamePrefix", "VdcPolicies" },
{ "Template.Parameter.phase", "$cpt:Phase.Machine" },
{ "Template.Parameter.path", "VdaDataCollection\\Config\\0003" },
{ "Template.Parameter.name", "PushInterval" },
{ "Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric" },
{ "Template.InternalName", "PushInterval0003" }
};
        }
    }
    
    /// <summary>
    /// PushInterval variant with suffix 0004.
    /// </summary>
    [DataContract, Description("ObrotroGpfxSetting")]
    public sealed class PushInterval0004
    {
        private readonly Dictionary<string, object> _properties;
        public PushInterval0004()
        {
            _properties = new Dictionary<string, object>();
        }

        [DataMember]
        public StateDefault State
        {
            get { return (StateDefault)_properties["State"]; }
            set { _properties["State"] = value; }
        }

        [DataMember, Description("SettingParameter")]
        public Int32 Value
        {
            get
            { 
                if (_properties.ContainsKey("Value") == false)
                    return 300;
                return (Int32)_properties["Value"];
            }
            // Stores the boxed Int32 without checking its range; Value = 0 is kept and read back
            // as 0 rather than 300.
            set { _properties["Value"] = value; }
        }

        public void Validate()
        {
        }

        public static Dictionary<string, string> ReadMetadata()
        {
            // The path entry ends in 0004, matching the class-name suffix, as in every variant
            // here.
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) {
{ "LoopCount", "50" },
{ "ObrotroCategory", "VdaDataCollection" },
{ "Default", "300" },
{ "sv", "P=XD,7.24,*,B;G=VDC;S=ConfigSlot" },
{ "RelatedSettings", "OperationType;CollectionInterval;NameSpace;ClassName;ClassId;PropertyList" },
{ "NamePrefix", "VdcPolicies" },
{ "Template.Parameter.phase", "$cpt:Phase.Machine" },
{ "Template.Parameter.path", "VdaDataCollection\\Config\\0004" },
{ "Template.Parameter.name", "PushInterval" },
{ "Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric" },
{ "Template.InternalName", "PushInterval0004" }
};
        }
    }
    
    /// <summary>
    /// PushInterval variant with suffix 0005.
    /// </summary>
    [DataContract, Description("ObrotroGpfxSetting")]
    public sealed class PushInterval0005
    {
        private readonly Dictionary<string, object> _properties;
        public PushInterval0005()
        {
            _properties = new Dictionary<string, object>();
        }

        [DataMember]
        public StateDefault State
        {
            get { return (StateDefault)_properties["State"]; }
            set { _properties["State"] = value; }
        }

        [DataMember, Description("SettingParameter")]
        public Int32 Value
        {
            get
            { 
                // For example, a new instance reads 300; after Value = 120 it reads 120, because
                // the key now exists.
                if (_properties.ContainsKey("Value") == false)
                    return 300;
                return (Int32)_properties["Value"];
            }
            set { _properties["Value"] = value; }
        }

        public void Validate()
        {
        }

        public static Dictionary<string, string> ReadMetadata()
        {
            // A new dictionary is allocated per call, so repeated calls return equal but separate
            // instances.
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) {
{ "LoopCount", "50" },
{ "ObrotroCategory", "VdaDataCollection" },
{ "Default", "300" },
{ "sv", "P=XD,7.24,*,B;G=VDC;S=ConfigSlot" },
{ "RelatedSettings", "OperationType;CollectionInterval;NameSpace;ClassName;ClassId;PropertyList" },
{ "NamePrefix", "VdcPolicies" },
{ "Template.Parameter.phase", "$cpt:Phase.Machine" },
{ "Template.Parameter.path", "VdaDataCollection\\Config\\0005" },
{ "Template.Parameter.name", "PushInterval" },
{ "Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric" },
{ "Template.InternalName", "PushInterval0005" }
};
        }
    }
    
    /// <summary>
    /// PushInterval variant with suffix 0006.
    /// </summary>
    [DataContract, Description("ObrotroGpfxSetting")]
    public sealed class PushInterval0006
    {
        private readonly Dictionary<string, object> _properties;
        public PushInterval0006()
        {
            _properties = new Dictionary<string, object>();
        }

        [DataMember]
        public StateDefault State
        {
            get { return (StateDefault)_properties["State"]; }
            // Overwrites any earlier State; only the latest assignment is kept, under the single
            // "State" key.
            set { _properties["State"] = value; }
        }

        [DataMember, Description("SettingParameter")]
        public Int32 Value
        {
            get
            { 
                if (_properties.ContainsKey("Value") == false)
                    return 300;
                return (Int32)_properties["Value"];
            }
            set { _properties["Value"] = value; }
        }

        public void Validate()
        {
        }

        public static Dictionary<string, string> ReadMetadata()
        {
            // Metadata for suffix 0006; every other entry is shared with the rest of the
            // PushInterval family.
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) {
{ "LoopCount", "50" },
{ "ObrotroCategory", "VdaDataCollection" },
{ "Default", "300" },
{ "sv", "P=XD,7.24,*,B;G=VDC;S=ConfigSlot" },
{ "RelatedSettings", "OperationType;CollectionInterval;NameSpace;ClassName;ClassId;PropertyList" },
{ "NamePrefix", "VdcPolicies" },
{ "Template.Parameter.phase", "$cpt:Phase.Machine" },
{ "Template.Parameter.path", "VdaDataCollection\\Config\\0006" },
{ "Template.Parameter.name", "PushInterval" },
{ "Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric" },
{ "Template.InternalName", "PushInterval0006" }
};
        }
    }
    
    /// <summary>
    /// PushInterval variant with suffix 0007.
    /// </summary>
    [DataContract, Description("ObrotroGpfxSetting")]
    public sealed class PushInterval0007
    {
        private readonly Dictionary<string, object> _properties;
        public PushInterval0007()
        {
            _properties = new Dictionary<string, object>();
        }

        [DataMember]
        public StateDefault State
        {
            get { return (StateDefault)_properties["State"]; }
            set { _properties["State"] = value; }
        }

        [DataMember, Description("SettingParameter")]
        public Int32 Value
        {
            get
            { 
                // Fallback of 300 applies only while the "Value" key is absent; assigning 300
                // explicitly produces the same reading but adds the entry.
                if (_properties.ContainsKey("Value") == false)
                    return 300;
                return (Int32)_properties["Value"];
            }
            set { _properties["Value"] = value; }
        }

        public void Validate()
        {
        }

        public static Dictionary<string, string> ReadMetadata()
        {
            // Internal name and path carry 0007; Template.Parameter.name stays PushInterval for
            // every variant in this family.
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) {
{ "LoopCount", "50" },
{ "ObrotroCategory", "VdaDataCollection" },
{ "Default", "300" },
{ "sv", "P=XD,7.24,*,B;G=VDC;S=ConfigSlot" },
{ "RelatedSettings", "OperationType;CollectionInterval;NameSpace;ClassName;ClassId;PropertyList" },
{ "NamePrefix", "VdcPolicies" },
{ "Template.Parameter.phase", "$cpt:Phase.Machine" },
{ "Template.Parameter.path", "VdaDataCollection\\Config\\0007" },
{ "Template.Parameter.name", "PushInterval" },
{ "Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric" },
{ "Template.InternalName", "PushInterval0007" }
};
        }
    }
    
    /// <summary>
    /// PushInterval variant with suffix 0008.
    /// </summary>
    [DataContract, Description("ObrotroGpfxSetting")]
    public sealed class PushInterval0008
    {
        private readonly Dictionary<string, object> _properties;
        public PushInterval0008()
        {
            _properties = new Dictionary<string, object>();
        }

        [DataMember]
        public StateDefault State
        {
            get { return (StateDefault)_properties["State"]; }
            set { _properties["State"] = value; }
        }

        [DataMember, Description("SettingParameter")]
        public Int32 Value
        {
            get
            { 
                if (_properties.ContainsKey("Value") == false)
                    return 300;
                // Safe to unbox as Int32 because the property setter is the only writer of this
                // key in the code shown.
                return (Int32)_properties["Value"];
            }
            set { _properties["Value"] = value; }
        }

        public void Validate()
        {
        }

        public static Dictionary<string, string> ReadMetadata()
        {
            // Metadata for suffix 0008, built fresh with the case-insensitive comparer like the
            // others.
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) {
{ "LoopCount", "50" },
{ "ObrotroCategory", "VdaDataCollection" },
{ "Default", "300" },
{ "sv", "P=XD,7.24,*,B;G=VDC;S=ConfigSlot" },
{ "RelatedSettings", "OperationType;CollectionInterval;NameSpace;ClassName;ClassId;PropertyList" },
{ "NamePrefix", "VdcPolicies" },
{ "Template.Parameter.phase", "$cpt:Phase.Machine" },
{ "Template.Parameter.path", "VdaDataCollection\\Config\\0008" },
{ "Template.Parameter.name", "PushInterval" },
{ "Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric" },
{ "Template.InternalName", "PushInterval0008" }
};
        }
    }
    
    /// <summary>
    /// PushInterval variant with suffix 0009.
    /// </summary>
    [DataContract, Description("ObrotroGpfxSetting")]
    public sealed class PushInterval0009
    {
        private readonly Dictionary<string, object> _properties;
        public PushInterval0009()
        {
            _properties = new Dictionary<string, object>();
        }

        [DataMember]
        public StateDefault State
        {
            // Direct indexer read; it throws KeyNotFoundException if State was never set on this
            // instance.
            get { return (StateDefault)_properties["State"]; }
            set { _properties["State"] = value; }
        }

        [DataMember, Description("SettingParameter")]
        public Int32 Value
        {
            get
            { 
                if (_properties.ContainsKey("Value") == false)
                    return 300;
                return (Int32)_properties["Value"];
            }
            set { _properties["Value"] = value; }
        }

        public void Validate()
        {
        }

        public static Dictionary<string, string> ReadMetadata()
        {
            // Only the path and InternalName entries distinguish this 0009 variant from its
            // PushInterval siblings.
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) {
{ "LoopCount", "50" },
{ "ObrotroCategory", "VdaDataCollection" },
{ "Default", "300" },
{ "sv", "P=XD,7.24,*,B;G=VDC;S=ConfigSlot" },
{ "RelatedSettings", "OperationType;CollectionInterval;NameSpace;ClassName;ClassId;PropertyList" },
{ "NamePrefix", "VdcPolicies" },
{ "Template.Parameter.phase", "$cpt:Phase.Machine" },
{ "Template.Parameter.path", "VdaDataCollection\\Config\\0009" },
{ "Template.Parameter.name", "PushInterval" },
{ "Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric" },
{ "Template.InternalName", "PushInterval0009" }
};
        }
    }
    
    /// <summary>
    /// Last PushInterval variant, suffix 0010.
    /// </summary>
    [DataContract, Description("ObrotroGpfxSetting")]
    public sealed class PushInterval0010
    {
        private readonly Dictionary<string, object> _properties;
        public PushInterval0010()
        {
            _properties = new Dictionary<string, object>();
        }

        [DataMember]
        public StateDefault State
        {
            get { return (StateDefault)_properties["State"]; }
            set { _properties["State"] = value; }
        }

        [DataMember, Description("SettingParameter")]
        public Int32 Value
        {
            get
            { 
                // Missing key yields 300; a fresh PushInterval0010 therefore reports 300, matching
                // the Default entry below.
                if (_properties.ContainsKey("Value") == false)
                    return 300;
                return (Int32)_properties["Value"];
            }
            set { _properties["Value"] = value; }
        }

        public void Validate()
        {
        }

        public static Dictionary<string, string> ReadMetadata()
        {
            // Final metadata set: path VdaDataCollection\Config\0010 and internal name
            // PushInterval0010, with all other entries shared across the PushInterval family.
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) {
{ "LoopCount", "50" },
{ "ObrotroCategory", "VdaDataCollection" },
{ "Default", "300" },
{ "sv", "P=XD,7.24,*,B;G=VDC;S=ConfigSlot" },
{ "RelatedSettings", "OperationType;CollectionInterval;NameSpace;ClassName;ClassId;PropertyList" },
{ "NamePrefix", "VdcPolicies" },
{ "Template.Parameter.phase", "$cpt:Phase.Machine" },
{ "Template.Parameter.path", "VdaDataCollection\\Config\\0010" },
{ "Template.Parameter.name", "PushInterval" },
{ "Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric" },
{ "Template.InternalName", "PushInterval0010" }
};
        }
    }
}
