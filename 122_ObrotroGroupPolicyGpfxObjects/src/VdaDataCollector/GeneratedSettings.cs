/*
 * Eighteen sealed setting classes, NameSpace0021 through NameSpace0038, share one shape and differ
 * only in their names and in two metadata strings. Each instance keeps its State and Value in a
 * private dictionary of its own, so the public properties are thin key lookups rather than backing
 * fields, and nothing is shared between instances or classes. State must be assigned before it is
 * read, while Value returns an empty string when it has never been assigned. The static
 * ReadMetadata builds a fresh case-insensitive table of ten string pairs on every call, apart from
 * any instance and its dictionary.
 */
namespace Obrotro.GroupPolicy.GpfxObjects.VdaDataCollector {
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using System.Management.Automation;
    using System.ComponentModel;
    
    
    /// <summary>
    /// Marked as a data contract, so DataContractSerializer writes only the members carrying
    /// DataMemberAttribute, here State and Value. The private dictionary itself is not a data
    /// member and reaches the output only through those two getters.
    /// </summary>
    [DescriptionAttribute("ObrotroGpfxSetting")]
    [DataContractAttribute()]
    public sealed class NameSpace0021 {
        /// <summary>
        /// Holds every property value of this instance under the literal keys "State" and "Value".
        /// The field is readonly, which fixes the dictionary reference after construction but still
        /// lets the setters add and replace entries. It uses the default string comparer, so its
        /// keys are case-sensitive, unlike the table from ReadMetadata.
        /// </summary>
        private readonly System.Collections.Generic.Dictionary<string, object> _properties;
        
        public NameSpace0021() {
            this._properties = new System.Collections.Generic.Dictionary<string, object>();
        }
        [DataMemberAttribute()]
        public StateDefault State {
            get {
                // The indexer throws KeyNotFoundException when State was never assigned, for
                // example on a freshly constructed instance, so callers must set State before
                // reading it.
                return (StateDefault)(this._properties["State"]);
            }
            set {
                this._properties["State"] = value;
            }
        }

        [DescriptionAttribute("SettingParameter")]
        [DataMemberAttribute()]
        public string Value {
            get {
                if ((this._properties.ContainsKey("Value") == false)) {
                    return "";
                }
                return ((string)(this._properties["Value"]));
            }
            set {
                this._properties["Value"] = value;
            }
        }
        
        public void Validate() {
            
        }
        
        public static System.Collections.Generic.Dictionary<string, string> ReadMetadata() {
            // Each call allocates a new dictionary, so a caller that edits the returned table
            // changes nothing seen by later calls. Lookups ignore case under OrdinalIgnoreCase:
            // ReadMetadata()["loopcount"] finds the "LoopCount" entry and returns "50".
            return new System.Collections.Generic.Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) {
                    {
                        "LoopCount",
                        "50"},
                    {
                        "ObrotroCategory",
                        "VdaDataCollection"},
                    {
                        "default",
                        ""},
                    {
                        "sv",
                        "P=XD,7.24,*,B;G=VDC;S=ConfigSlot"},
                    {
                        "RelatedSettings",
                        "OperationType;ClassName;ClassId;PropertyList"},
                    {
                        "Template.Parameter.phase",
                        "$cpt:Phase.Machine"},
                    {
                        "Template.Parameter.path",
                        "VdaDataCollection\\Config\\0021"},
                    {
                        "Template.Parameter.name",
                        "NameSpace"},
                    {
                        "Template.EditUI",
                        "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleString"},
                    {
                        "Template.InternalName",
                        "NameSpace0021"}};
        }
    }
    
    [DescriptionAttribute("ObrotroGpfxSetting")]
    [DataContractAttribute()]
    public sealed class NameSpace0022 {
        private readonly System.Collections.Generic.Dictionary<string, object> _properties;
        
        /// <summary>
        /// Starts with an empty dictionary. Neither key is present until a setter runs, which is
        /// why the two getters behave differently on a new instance.
        /// </summary>
        public NameSpace0022() {
            this._properties = new System.Collections.Generic.Dictionary<string, object>();
        }
        [DataMemberAttribute()]
        public StateDefault State {
            get {
                return (StateDefault)(this._properties["State"]);
            }
            set {
                // Indexer assignment adds the key on the first set and overwrites it on later
                // sets, so assigning State repeatedly never raises a duplicate-key error.
                this._properties["State"] = value;
            }
        }

        [DescriptionAttribute("SettingParameter")]
        [DataMemberAttribute()]
        public string Value {
            get {
                if ((this._properties.ContainsKey("Value") == false)) {
                    // Reached only when Value was never assigned. An explicit assignment of null
                    // does add the key, so the getter then returns null, not this empty string.
                    return "";
                }
                return ((string)(this._properties["Value"]));
            }
            set {
                this._properties["Value"] = value;
            }
        }
        
        public void Validate() {
            
        }
        
        public static System.Collections.Generic.Dictionary<string, string> ReadMetadata() {
            // Only the Template.Parameter.path and Template.InternalName entries differ from the
            // sibling classes. Here the path ends in 0022, matching the suffix of the class name.
            return new System.Collections.Generic.Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) {
                    {
                        "LoopCount",
                        "50"},
                    {
                        "ObrotroCategory",
                        "VdaDataCollection"},
                    {
                        "default",
                        ""},
                    {
                        "sv",
                        "P=XD,7.24,*,B;G=VDC;S=ConfigSlot"},
                    {
                        "RelatedSettings",
                        "OperationType;ClassName;ClassId;PropertyList"},
                    {
                        "Template.Parameter.phase",
                        "$cpt:Phase.Machine"},
                    {
                        "Template.Parameter.path",
                        "VdaDataCollection\\Config\\0022"},
                    {
                        "Template.Parameter.name",
                        "NameSpace"},
                    {
                        "Template.EditUI",
                        "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleString"},
                    {
                        "Template.InternalName",
                        "NameSpace0022"}};
        }
    }
    
    /// <summary>
    /// DescriptionAttribute on the class and on Value can be read through reflection or
    /// TypeDescriptor. Value is the only member tagged SettingParameter, while State carries just
    /// DataMemberAttribute.
    /// </summary>
    [DescriptionAttribute("ObrotroGpfxSetting")]
    [DataContractAttribute()]
    public sealed class NameSpace0023 {
        private readonly System.Collections.Generic.Dictionary<string, object> _properties;
        
        public NameSpace0023() {
            this._properties = new System.Collections.Generic.Dictionary<string, object>();
        }
        [DataMemberAttribute()]
        public StateDefault State {
            get {
                // The cast succeeds whenever the key exists, because the only writer of "State" is
                // the typed setter below, which cannot store anything but a StateDefault.
                return (StateDefault)(this._properties["State"]);
            }
            set {
                this._properties["State"] = value;
            }
        }

        [DescriptionAttribute("SettingParameter")]
        [DataMemberAttribute()]
        public string Value {
            get {
                if ((this._properties.ContainsKey("Value") == false)) {
                    return "";
                }
                return ((string)(this._properties["Value"]));
            }
            set {
                this._properties["Value"] = value;
            }
        }
        
        public void Validate() {
            
        }
        
        public static System.Collections.Generic.Dictionary<string, string> ReadMetadata() {
            // The collection initializer calls Add for each pair. A second key equal to an
            // existing one under OrdinalIgnoreCase, such as "loopcount" next to "LoopCount", would
            // therefore make every call throw ArgumentException rather than overwrite the first
            // entry.
            return new System.Collections.Generic.Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) {
                    {
                        "LoopCount",
                        "50"},
                    {
                        "ObrotroCategory",
                        "VdaDataCollection"},
                    {
                        "default",
                        ""},
                    {
                        "sv",
                        "P=XD,7.24,*,B;G=VDC;S=ConfigSlot"},
                    {
                        "RelatedSettings",
                        "OperationType;ClassName;ClassId;PropertyList"},
                    {
                        "Template.Parameter.phase",
                        "$cpt:Phase.Machine"},
                    {
                        "Template.Parameter.path",
                        "VdaDataCollection\\Config\\0023"},
                    {
                        "Template.Parameter.name",
                        "NameSpace"},
                    {
                        "Template.EditUI",
                        "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleString"},
                    {
                        "Template.InternalName",
                        "NameSpace0023"}};
        }
    }
    
    [DescriptionAttribute("ObrotroGpfxSetting")]
    [DataContractAttribute()]
    public sealed class NameSpace0024 {
        /// <summary>
        /// Per-instance store. Two NameSpace0024 objects never see each other's State or Value,
        /// because each constructor run creates its own dictionary.
        /// </summary>
        private readonly System.Collections.Generic.Dictionary<string, object> _properties;
        
        public NameSpace0024() {
            this._properties = new System.Collections.Generic.Dictionary<string, object>();
        }
        [DataMemberAttribute()]
        public StateDefault State {
            get {
                return (StateDefault)(this._properties["State"]);
            }
            set {
                this._properties["State"] = value;
            }
        }

        [DescriptionAttribute("SettingParameter")]
        [DataMemberAttribute()]
        public string Value {
            get {
                // ContainsKey guards the indexer, so an unset Value yields an empty string instead
                // of the KeyNotFoundException that the State getter raises in the same situation.
                if ((this._properties.ContainsKey("Value") == false)) {
                    return "";
                }
                return ((string)(this._properties["Value"]));
            }
            set {
                // Stores the string as given with no length, format or null check, so any string,
                // including null, is kept.
                this._properties["Value"] = value;
            }
        }
        
        public void Validate() {
            
        }
        
        public static System.Collections.Generic.Dictionary<string, string> ReadMetadata() {
            // The path literal uses escaped backslashes, so at run time the value is
            // VdaDataCollection\Config\0024, with single backslashes between its three segments.
            return new System.Collections.Generic.Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) {
                    {
                        "LoopCount",
                        "50"},
                    {
                        "ObrotroCategory",
                        "VdaDataCollection"},
                    {
                        "default",
                        ""},
                    {
                        "sv",
                        "P=XD,7.24,*,B;G=VDC;S=ConfigSlot"},
                    {
                        "RelatedSettings",
                        "OperationType;ClassName;ClassId;PropertyList"},
                    {
                        "Template.Parameter.phase",
                        "$cpt:Phase.Machine"},
                    {
                        "Template.Parameter.path",
                        "VdaDataCollection\\Config\\0024"},
                    {
                        "Template.Parameter.name",
                        "NameSpace"},
                    {
                        "Template.EditUI",
                        "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleString"},
                    {
                        "Template.InternalName",
                        "NameSpace0024"}};
        }
    }
    
    [DescriptionAttribute("ObrotroGpfxSetting")]
    [DataContractAttribute()]
    public sealed class NameSpace0025 {
        private readonly System.Collections.Generic.Dictionary<string, object> _properties;
        
        /// <summary>
        /// Only allocates storage and sets no defaults, so an instance cannot be read through State
        /// until State is assigned.
        /// </summary>
        public NameSpace0025() {
            this._properties = new System.Collections.Generic.Dictionary<string, object>();
        }
        /// <summary>
        /// No Order is given, so DataContractSerializer emits data members alphabetically and State
        /// is written before Value. Renaming either property changes its element name and can
        /// change this order.
        /// </summary>
        [DataMemberAttribute()]
        public StateDefault State {
            get {
                // Serializing an instance whose State was never set fails here, because the
                // serializer reads each data member through its getter.
                return (StateDefault)(this._properties["State"]);
            }
            set {
                this._properties["State"] = value;
            }
        }

        [DescriptionAttribute("SettingParameter")]
        [DataMemberAttribute()]
        public string Value {
            get {
                if ((this._properties.ContainsKey("Value") == false)) {
                    return "";
                }
                return ((string)(this._properties["Value"]));
            }
            set {
                this._properties["Value"] = value;
            }
        }
        
        public void Validate() {
            
        }
        
        public static System.Collections.Generic.Dictionary<string, string> ReadMetadata() {
            // LoopCount holds the text "50", not a number. A consumer needs int.Parse or a similar
            // call, which turns it into the integer 50.
            return new System.Collections.Generic.Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) {
                    {
                        "LoopCount",
                        "50"},
                    {
                        "ObrotroCategory",
                        "VdaDataCollection"},
                    {
                        "default",
                        ""},
                    {
                        "sv",
                        "P=XD,7.24,*,B;G=VDC;S=ConfigSlot"},
                    {
                        "RelatedSettings",
                        "OperationType;ClassName;ClassId;PropertyList"},
                    {
                        "Template.Parameter.phase",
                        "$cpt:Phase.Machine"},
                    {
                        "Template.Parameter.path",
                        "VdaDataCollection\\Config\\0025"},
                    {
                        "Template.Parameter.name",
                        "NameSpace"},
                    {
                        "Template.EditUI",
                        "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleString"},
                    {
                        "Template.InternalName",
                        "NameSpace0025"}};
        }
    }
    
    [DescriptionAttribute("ObrotroGpfxSetting")]
    [DataContractAttribute()]
    public sealed class NameSpace0026 {
        /// <summary>
        /// Typed as object so that one dictionary can hold both the StateDefault and the string.
        /// The property getters restore the static types by casting on the way out.
        /// </summary>
        private readonly System.Collections.Generic.Dictionary<string, object> _properties;
        
        public NameSpace0026() {
            this._properties = new System.Collections.Generic.Dictionary<string, object>();
        }
        [DataMemberAttribute()]
        public StateDefault State {
            get {
                return (StateDefault)(this._properties["State"]);
            }
            set {
                this._properties["State"] = value;
            }
        }

        /// <summary>
        /// Value is the only member carrying the SettingParameter description, so code that selects
        /// members by that description sees Value and skips State.
        /// </summary>
        [DescriptionAttribute("SettingParameter")]
        [DataMemberAttribute()]
        public string Value {
            get {
                // Example: new NameSpace0026().Value returns an empty string. After Value = "abc"
                // it returns "abc", and after Value = null it returns null, because the key now
                // exists.
                if ((this._properties.ContainsKey("Value") == false)) {
                    return "";
                }
                return ((string)(this._properties["Value"]));
            }
            set {
                this._properties["Value"] = value;
            }
        }
        
        public void Validate() {
            
        }
        
        public static System.Collections.Generic.Dictionary<string, string> ReadMetadata() {
            // RelatedSettings is one string of four names joined by semicolons. Split(';') on it
            // yields OperationType, ClassName, ClassId and PropertyList, in that order.
            return new System.Collections.Generic.Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) {
                    {
                        "LoopCount",
                        "50"},
                    {
                        "ObrotroCategory",
                        "VdaDataCollection"},
                    {
                        "default",
                        ""},
                    {
                        "sv",
                        "P=XD,7.24,*,B;G=VDC;S=ConfigSlot"},
                    {
                        "RelatedSettings",
                        "OperationType;ClassName;ClassId;PropertyList"},
                    {
                        "Template.Parameter.phase",
                        "$cpt:Phase.Machine"},
                    {
                        "Template.Parameter.path",
                        "VdaDataCollection\\Config\\0026"},
                    {
                        "Template.Parameter.name",
                        "NameSpace"},
                    {
                        "Template.EditUI",
                        "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleString"},
                    {
                        "Template.InternalName",
                        "NameSpace0026"}};
        }
    }
    
    /// <summary>
    /// DataContractAttribute has no Name or Namespace argument. The contract name is therefore the
    /// class name, NameSpace0027, and the contract namespace is derived from the CLR namespace.
    /// </summary>
    [DescriptionAttribute("ObrotroGpfxSetting")]
    [DataContractAttribute()]
    public sealed class NameSpace0027 {
        private readonly System.Collections.Generic.Dictionary<string, object> _properties;
        
        public NameSpace0027() {
            this._properties = new System.Collections.Generic.Dictionary<string, object>();
        }
        [DataMemberAttribute()]
        public StateDefault State {
            get {
                return (StateDefault)(this._properties["State"]);
            }
            set {
                // Replacing State leaves Value untouched, because the two keys are independent
                // entries in the same dictionary.
                this._properties["State"] = value;
            }
        }

        [DescriptionAttribute("SettingParameter")]
        [DataMemberAttribute()]
        public string Value {
            get {
                if ((this._properties.ContainsKey("Value") == false)) {
                    return "";
                }
                return ((string)(this._properties["Value"]));
            }
            set {
                this._properties["Value"] = value;
            }
        }
        
        public void Validate() {
            
        }
        
        public static System.Collections.Generic.Dictionary<string, string> ReadMetadata() {
            // Template.InternalName repeats the class name as text, so it compares equal to
            // nameof(NameSpace0027).
            return new System.Collections.Generic.Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) {
                    {
                        "LoopCount",
                        "50"},
                    {
                        "ObrotroCategory",
                        "VdaDataCollection"},
                    {
                        "default",
                        ""},
                    {
                        "sv",
                        "P=XD,7.24,*,B;G=VDC;S=ConfigSlot"},
                    {
                        "RelatedSettings",
                        "OperationType;ClassName;ClassId;PropertyList"},
                    {
                        "Template.Parameter.phase",
                        "$cpt:Phase.Machine"},
                    {
                        "Template.Parameter.path",
                        "VdaDataCollection\\Config\\0027"},
                    {
                        "Template.Parameter.name",
                        "NameSpace"},
                    {
                        "Template.EditUI",
                        "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleString"},
                    {
                        "Template.InternalName",
                        "NameSpace0027"}};
        }
    }
    
    [DescriptionAttribute("ObrotroGpfxSetting")]
    [DataContractAttribute()]
    public sealed class NameSpace0028 {
        /// <summary>
        /// Only the two property setters write to this dictionary and only the two getters read it.
        /// ReadMetadata is static and never touches it.
        /// </summary>
        private readonly System.Collections.Generic.Dictionary<string, object> _properties;
        
        public NameSpace0028() {
            // Each new NameSpace0028 gets its own empty dictionary here before any property is
            // used.
            this._properties = new System.Collections.Generic.Dictionary<string, object>();
        }
        [DataMemberAttribute()]
        public StateDefault State {
            get {
                return (StateDefault)(this._properties["State"]);
            }
            set {
                this._properties["State"] = value;
            }
        }

        [DescriptionAttribute("SettingParameter")]
        [DataMemberAttribute()]
        public string Value {
            // Reads never modify the dictionary. An absent Value is reported as an empty string
            // without inserting the key, so ContainsKey("Value") stays false until a setter runs.
            get {
                if ((this._properties.ContainsKey("Value") == false)) {
                    return "";
                }
                return ((string)(this._properties["Value"]));
            }
            set {
                this._properties["Value"] = value;
            }
        }
        
        public void Validate() {
            
        }
        
        public static System.Collections.Generic.Dictionary<string, string> ReadMetadata() {
            // The returned table holds ten pairs, all strings. Values that contain separators,
            // such as the path and RelatedSettings, are left as single strings for the caller to
            // split.
            return new System.Collections.Generic.Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) {
                    {
                        "LoopCount",
                        "50"},
                    {
                        "ObrotroCategory",
                        "VdaDataCollection"},
                    {
                        "default",
                        ""},
                    {
                        "sv",
                        "P=XD,7.24,*,B;G=VDC;S=ConfigSlot"},
                    {
                        "RelatedSettings",
                        "OperationType;ClassName;ClassId;PropertyList"},
                    {
                        "Template.Parameter.phase",
                        "$cpt:Phase.Machine"},
                    {
                        "Template.Parameter.path",
                        "VdaDataCollection\\Config\\0028"},
                    {
                        "Template.Parameter.name",
                        "NameSpace"},
                    {
                        "Template.EditUI",
                        "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleString"},
                    {
                        "Template.InternalName",
                        "NameSpace0028"}};
        }
    }
    
    [DescriptionAttribute("ObrotroGpfxSetting")]
    [DataContractAttribute()]
    public sealed class NameSpace0029 {
        private readonly System.Collections.Generic.Dictionary<string, object> _properties;
        
        public NameSpace0029() {
            this._properties = new System.Collections.Generic.Dictionary<string, object>();
        }
        /// <summary>
        /// State has no fallback, unlike Value. Its getter uses the plain indexer, so reading it on
        /// an unset instance raises KeyNotFoundException instead of returning a default
        /// StateDefault.
        /// </summary>
        [DataMemberAttribute()]
        public StateDefault State {
            get {
                return (StateDefault)(this._properties["State"]);
            }
            set {
                this._properties["State"] = value;
            }
        }

        [DescriptionAttribute("SettingParameter")]
        [DataMemberAttribute()]
        public string Value {
            get {
                if ((this._properties.ContainsKey("Value") == false)) {
                    return "";
                }
                // The string cast never fails on a stored entry, because the Value setter is the
                // only code that writes the "Value" key and it accepts only strings.
                return ((string)(this._properties["Value"]));
            }
            set {
                this._properties["Value"] = value;
            }
        }
        
        public void Validate() {
            
        }
        
        public static System.Collections.Generic.Dictionary<string, string> ReadMetadata() {
            // Keys keep their declared spelling when enumerated, but lookups and ContainsKey
            // ignore case, so ContainsKey("TEMPLATE.EDITUI") returns true for the Template.EditUI
            // entry.
            return new System.Collections.Generic.Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) {
                    {
                        "LoopCount",
                        "50"},
                    {
                        "ObrotroCategory",
                        "VdaDataCollection"},
                    {
                        "default",
                        ""},
                    {
                        "sv",
                        "P=XD,7.24,*,B;G=VDC;S=ConfigSlot"},
                    {
                        "RelatedSettings",
                        "OperationType;ClassName;ClassId;PropertyList"},
                    {
                        "Template.Parameter.phase",
                        "$cpt:Phase.Machine"},
                    {
                        "Template.Parameter.path",
                        "VdaDataCollection\\Config\\0029"},
                    {
                        "Template.Parameter.name",
                        "NameSpace"},
                    {
                        "Template.EditUI",
                        "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleString"},
                    {
                        "Template.InternalName",
                        "NameSpace0029"}};
        }
    }
    
    /// <summary>
    /// Instances carry a State plus a single string parameter. The class is sealed, so no subclass
    /// can add members to this exact data contract.
    /// </summary>
    [DescriptionAttribute("ObrotroGpfxSetting")]
    [DataContractAttribute()]
    public sealed class NameSpace0030 {
        private readonly System.Collections.Generic.Dictionary<string, object> _properties;
        
        public NameSpace0030() {
            this._properties = new System.Collections.Generic.Dictionary<string, object>();
        }
        [DataMemberAttribute()]
        public StateDefault State {
            get {
                return (StateDefault)(this._properties["State"]);
            }
            set {
                this._properties["State"] = value;
            }
        }

        [DescriptionAttribute("SettingParameter")]
        [DataMemberAttribute()]
        public string Value {
            get {
                if ((this._properties.ContainsKey("Value") == false)) {
                    return "";
                }
                // Returns the stored reference itself. Strings are immutable, so a caller holding
                // it cannot change what the instance stores.
                return ((string)(this._properties["Value"]));
            }
            set {
                // Setting Value does not touch State, so an instance can hold a Value while State
                // is still unset and unreadable.
                this._properties["Value"] = value;
            }
        }
        
        public void Validate() {
            
        }
        
        public static System.Collections.Generic.Dictionary<string, string> ReadMetadata() {
            // After escape processing the path entry here is VdaDataCollection\Config\0030. Its
            // last segment is the same four digits that end the class name.
            return new System.Collections.Generic.Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) {
                    {
                        "LoopCount",
                        "50"},
                    {
                        "ObrotroCategory",
                        "VdaDataCollection"},
                    {
                        "default",
                        ""},
                    {
                        "sv",
                        "P=XD,7.24,*,B;G=VDC;S=ConfigSlot"},
                    {
                        "RelatedSettings",
                        "OperationType;ClassName;ClassId;PropertyList"},
                    {
                        "Template.Parameter.phase",
                        "$cpt:Phase.Machine"},
                    {
                        "Template.Parameter.path",
                        "VdaDataCollection\\Config\\0030"},
                    {
                        "Template.Parameter.name",
                        "NameSpace"},
                    {
                        "Template.EditUI",
                        "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleString"},
                    {
                        "Template.InternalName",
                        "NameSpace0030"}};
        }
    }
    
    [DescriptionAttribute("ObrotroGpfxSetting")]
    [DataContractAttribute()]
    public sealed class NameSpace0031 {
        /// <summary>
        /// The keys are plain string literals repeated in each getter and setter. Because the
        /// default comparer is case-sensitive, a getter and its setter must use exactly the same
        /// spelling to meet.
        /// </summary>
        private readonly System.Collections.Generic.Dictionary<string, object> _properties;
        
        public NameSpace0031() {
            this._properties = new System.Collections.Generic.Dictionary<string, object>();
        }
        /// <summary>
        /// Both State and Value are data members, so a serialized NameSpace0031 carries exactly
        /// these two values and nothing from ReadMetadata.
        /// </summary>
        [DataMemberAttribute()]
        public StateDefault State {
            get {
                return (StateDefault)(this._properties["State"]);
            }
            set {
                this._properties["State"] = value;
            }
        }

        [DescriptionAttribute("SettingParameter")]
        [DataMemberAttribute()]
        public string Value {
            get {
                // The branch is taken only for a missing key, never for a key holding null or an
                // empty string.
                if ((this._properties.ContainsKey("Value") == false)) {
                    return "";
                }
                return ((string)(this._properties["Value"]));
            }
            set {
                this._properties["Value"] = value;
            }
        }
        
        public void Validate() {
            
        }
        
        public static System.Collections.Generic.Dictionary<string, string> ReadMetadata() {
            // Nothing in this method depends on an instance. It can be called without constructing
            // NameSpace0031 and gives the same ten pairs each time.
            return new System.Collections.Generic.Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) {
                    {
                        "LoopCount",
                        "50"},
                    {
                        "ObrotroCategory",
                        "VdaDataCollection"},
                    {
                        "default",
                        ""},
                    {
                        "sv",
                        "P=XD,7.24,*,B;G=VDC;S=ConfigSlot"},
                    {
                        "RelatedSettings",
                        "OperationType;ClassName;ClassId;PropertyList"},
                    {
                        "Template.Parameter.phase",
                        "$cpt:Phase.Machine"},
                    {
                        "Template.Parameter.path",
                        "VdaDataCollection\\Config\\0031"},
                    {
                        "Template.Parameter.name",
                        "NameSpace"},
                    {
                        "Template.EditUI",
                        "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleString"},
                    {
                        "Template.InternalName",
                        "NameSpace0031"}};
        }
    }
    
    [DescriptionAttribute("ObrotroGpfxSetting")]
    [DataContractAttribute()]
    public sealed class NameSpace0032 {
        /// <summary>
        /// The field is private and not a data member, so neither serializers nor outside code see
        /// the dictionary, and all access goes through State and Value.
        /// </summary>
        private readonly System.Collections.Generic.Dictionary<string, object> _properties;
        
        public NameSpace0032() {
            this._properties = new System.Collections.Generic.Dictionary<string, object>();
        }
        [DataMemberAttribute()]
        public StateDefault State {
            get {
                return (StateDefault)(this._properties["State"]);
            }
            set {
                this._properties["State"] = value;
            }
        }

        /// <summary>
        /// Through TypeDescriptor, the PropertyDescriptor for Value reports SettingParameter as its
        /// Description, taken from this attribute.
        /// </summary>
        [DescriptionAttribute("SettingParameter")]
        [DataMemberAttribute()]
        public string Value {
            get {
                if ((this._properties.ContainsKey("Value") == false)) {
                    return "";
                }
                // An explicitly assigned empty string and an unset Value give the same result
                // through this getter, although ContainsKey inside the class still tells them
                // apart.
                return ((string)(this._properties["Value"]));
            }
            set {
                this._properties["Value"] = value;
            }
        }
        
        public void Validate() {
            
        }
        
        public static System.Collections.Generic.Dictionary<string, string> ReadMetadata() {
            // Template.EditUI names an editor view type as plain text. This method neither loads
            // nor resolves the type it names.
            return new System.Collections.Generic.Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) {
                    {
                        "LoopCount",
                        "50"},
                    {
                        "ObrotroCategory",
                        "VdaDataCollection"},
                    {
                        "default",
                        ""},
                    {
                        "sv",
                        "P=XD,7.24,*,B;G=VDC;S=ConfigSlot"},
                    {
                        "RelatedSettings",
                        "OperationType;ClassName;ClassId;PropertyList"},
                    {
                        "Template.Parameter.phase",
                        "$cpt:Phase.Machine"},
                    {
                        "Template.Parameter.path",
                        "VdaDataCollection\\Config\\0032"},
                    {
                        "Template.Parameter.name",
                        "NameSpace"},
                    {
                        "Template.EditUI",
                        "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleString"},
                    {
                        "Template.InternalName",
                        "NameSpace0032"}};
        }
    }
    
    /// <summary>
    /// Both attributes on the class are declarative only and change nothing in how the constructor,
    /// properties or ReadMetadata behave at run time.
    /// </summary>
    [DescriptionAttribute("ObrotroGpfxSetting")]
    [DataContractAttribute()]
    public sealed class NameSpace0033 {
        private readonly System.Collections.Generic.Dictionary<string, object> _properties;
        
        public NameSpace0033() {
            this._properties = new System.Collections.Generic.Dictionary<string, object>();
        }
        [DataMemberAttribute()]
        public StateDefault State {
            get {
                return (StateDefault)(this._properties["State"]);
            }
            set {
                this._properties["State"] = value;
            }
        }

        [DescriptionAttribute("SettingParameter")]
        [DataMemberAttribute()]
        public string Value {
            get {
                if ((this._properties.ContainsKey("Value") == false)) {
                    // The fallback is produced on every read and never cached, so the next read
                    // sees a later Value assignment at once.
                    return "";
                }
                return ((string)(this._properties["Value"]));
            }
            set {
                // Value is stored by reference in an object slot, so assigning a string and
                // reading it back returns the same string instance.
                this._properties["Value"] = value;
            }
        }
        
        public void Validate() {
            
        }
        
        public static System.Collections.Generic.Dictionary<string, string> ReadMetadata() {
            // The "sv" and "Template.Parameter.phase" entries are identical across every setting
            // class in this file. They are returned verbatim, and this method does not parse or
            // expand them.
            return new System.Collections.Generic.Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) {
                    {
                        "LoopCount",
                        "50"},
                    {
                        "ObrotroCategory",
                        "VdaDataCollection"},
                    {
                        "default",
                        ""},
                    {
                        "sv",
                        "P=XD,7.24,*,B;G=VDC;S=ConfigSlot"},
                    {
                        "RelatedSettings",
                        "OperationType;ClassName;ClassId;PropertyList"},
                    {
                        "Template.Parameter.phase",
                        "$cpt:Phase.Machine"},
                    {
                        "Template.Parameter.path",
                        "VdaDataCollection\\Config\\0033"},
                    {
                        "Template.Parameter.name",
                        "NameSpace"},
                    {
                        "Template.EditUI",
                        "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleString"},
                    {
                        "Template.InternalName",
                        "NameSpace0033"}};
        }
    }
    
    [DescriptionAttribute("ObrotroGpfxSetting")]
    [DataContractAttribute()]
    public sealed class NameSpace0034 {
        /// <summary>
        /// Nothing removes entries from this dictionary. Once State or Value has been set, its key
        /// stays present for the life of the instance, and State reads can no longer throw.
        /// </summary>
        private readonly System.Collections.Generic.Dictionary<string, object> _properties;
        
        public NameSpace0034() {
            this._properties = new System.Collections.Generic.Dictionary<string, object>();
        }
        [DataMemberAttribute()]
        public StateDefault State {
            get {
                return (StateDefault)(this._properties["State"]);
            }
            set {
                this._properties["State"] = value;
            }
        }

        [DescriptionAttribute("SettingParameter")]
        [DataMemberAttribute()]
        public string Value {
            get {
                // Because no code removes the key, this check is true only on instances whose
                // Value setter has never run.
                if ((this._properties.ContainsKey("Value") == false)) {
                    return "";
                }
                return ((string)(this._properties["Value"]));
            }
            set {
                this._properties["Value"] = value;
            }
        }
        
        public void Validate() {
            
        }
        
        public static System.Collections.Generic.Dictionary<string, string> ReadMetadata() {
            // OrdinalIgnoreCase ignores culture, so lookups give the same result under any current
            // culture, including cultures with special casing rules such as Turkish.
            return new System.Collections.Generic.Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) {
                    {
                        "LoopCount",
                        "50"},
                    {
                        "ObrotroCategory",
                        "VdaDataCollection"},
                    {
                        "default",
                        ""},
                    {
                        "sv",
                        "P=XD,7.24,*,B;G=VDC;S=ConfigSlot"},
                    {
                        "RelatedSettings",
                        "OperationType;ClassName;ClassId;PropertyList"},
                    {
                        "Template.Parameter.phase",
                        "$cpt:Phase.Machine"},
                    {
                        "Template.Parameter.path",
                        "VdaDataCollection\\Config\\0034"},
                    {
                        "Template.Parameter.name",
                        "NameSpace"},
                    {
                        "Template.EditUI",
                        "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleString"},
                    {
                        "Template.InternalName",
                        "NameSpace0034"}};
        }
    }
    
    [DescriptionAttribute("ObrotroGpfxSetting")]
    [DataContractAttribute()]
    public sealed class NameSpace0035 {
        private readonly System.Collections.Generic.Dictionary<string, object> _properties;
        
        public NameSpace0035() {
            // Created with the default capacity. The instance never holds more than two entries,
            // State and Value.
            this._properties = new System.Collections.Generic.Dictionary<string, object>();
        }
        [DataMemberAttribute()]
        public StateDefault State {
            get {
                return (StateDefault)(this._properties["State"]);
            }
            set {
                this._properties["State"] = value;
            }
        }

        [DescriptionAttribute("SettingParameter")]
        [DataMemberAttribute()]
        public string Value {
            get {
                if ((this._properties.ContainsKey("Value") == false)) {
                    return "";
                }
                return ((string)(this._properties["Value"]));
            }
            set {
                // A later assignment replaces the earlier string outright, with no history and no
                // merging.
                this._properties["Value"] = value;
            }
        }
        
        public void Validate() {
            
        }
        
        public static System.Collections.Generic.Dictionary<string, string> ReadMetadata() {
            // The returned Dictionary<string, string> is mutable and unshared. A caller may add a
            // key, and the next ReadMetadata call still returns the original ten pairs.
            return new System.Collections.Generic.Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) {
                    {
                        "LoopCount",
                        "50"},
                    {
                        "ObrotroCategory",
                        "VdaDataCollection"},
                    {
                        "default",
                        ""},
                    {
                        "sv",
                        "P=XD,7.24,*,B;G=VDC;S=ConfigSlot"},
                    {
                        "RelatedSettings",
                        "OperationType;ClassName;ClassId;PropertyList"},
                    {
                        "Template.Parameter.phase",
                        "$cpt:Phase.Machine"},
                    {
                        "Template.Parameter.path",
                        "VdaDataCollection\\Config\\0035"},
                    {
                        "Template.Parameter.name",
                        "NameSpace"},
                    {
                        "Template.EditUI",
                        "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleString"},
                    {
                        "Template.InternalName",
                        "NameSpace0035"}};
        }
    }
    
    /// <summary>
    /// Differs from NameSpace0035 and NameSpace0037 only in its name and in the 0036 ending of its
    /// metadata path and internal name.
    /// </summary>
    [DescriptionAttribute("ObrotroGpfxSetting")]
    [DataContractAttribute()]
    public sealed class NameSpace0036 {
        private readonly System.Collections.Generic.Dictionary<string, object> _properties;
        
        public NameSpace0036() {
            this._properties = new System.Collections.Generic.Dictionary<string, object>();
        }
        [DataMemberAttribute()]
        public StateDefault State {
            get {
                // Reading State is a single dictionary lookup with no side effects, so repeated
                // reads return the same value until the setter runs again.
                return (StateDefault)(this._properties["State"]);
            }
            set {
                this._properties["State"] = value;
            }
        }

        [DescriptionAttribute("SettingParameter")]
        [DataMemberAttribute()]
        public string Value {
            get {
                if ((this._properties.ContainsKey("Value") == false)) {
                    return "";
                }
                return ((string)(this._properties["Value"]));
            }
            set {
                this._properties["Value"] = value;
            }
        }
        
        public void Validate() {
            
        }
        
        public static System.Collections.Generic.Dictionary<string, string> ReadMetadata() {
            // The "default" entry is listed alongside the template keys and returned unchanged.
            // This method never applies it to an instance, so the Value of a new instance comes
            // from the getter's own fallback, not from this table.
            return new System.Collections.Generic.Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) {
                    {
                        "LoopCount",
                        "50"},
                    {
                        "ObrotroCategory",
                        "VdaDataCollection"},
                    {
                        "default",
                        ""},
                    {
                        "sv",
                        "P=XD,7.24,*,B;G=VDC;S=ConfigSlot"},
                    {
                        "RelatedSettings",
                        "OperationType;ClassName;ClassId;PropertyList"},
                    {
                        "Template.Parameter.phase",
                        "$cpt:Phase.Machine"},
                    {
                        "Template.Parameter.path",
                        "VdaDataCollection\\Config\\0036"},
                    {
                        "Template.Parameter.name",
                        "NameSpace"},
                    {
                        "Template.EditUI",
                        "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleString"},
                    {
                        "Template.InternalName",
                        "NameSpace0036"}};
        }
    }
    
    [DescriptionAttribute("ObrotroGpfxSetting")]
    [DataContractAttribute()]
    public sealed class NameSpace0037 {
        /// <summary>
        /// A StateDefault and a string share this one map. Type safety comes only from the typed
        /// setters, which are its sole writers.
        /// </summary>
        private readonly System.Collections.Generic.Dictionary<string, object> _properties;
        
        public NameSpace0037() {
            this._properties = new System.Collections.Generic.Dictionary<string, object>();
        }
        [DataMemberAttribute()]
        public StateDefault State {
            get {
                return (StateDefault)(this._properties["State"]);
            }
            set {
                this._properties["State"] = value;
            }
        }

        /// <summary>
        /// Marked with DataMemberAttribute like State, so serialization reads Value through its
        /// getter. An unset Value is therefore written as an empty string rather than left out.
        /// </summary>
        [DescriptionAttribute("SettingParameter")]
        [DataMemberAttribute()]
        public string Value {
            get {
                if ((this._properties.ContainsKey("Value") == false)) {
                    return "";
                }
                return ((string)(this._properties["Value"]));
            }
            set {
                this._properties["Value"] = value;
            }
        }
        
        public void Validate() {
            
        }
        
        public static System.Collections.Generic.Dictionary<string, string> ReadMetadata() {
            // Template.Parameter.name is the same word, NameSpace, for every class here, while
            // Template.InternalName adds the four-digit suffix, here NameSpace0037.
            return new System.Collections.Generic.Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) {
                    {
                        "LoopCount",
                        "50"},
                    {
                        "ObrotroCategory",
                        "VdaDataCollection"},
                    {
                        "default",
                        ""},
                    {
                        "sv",
                        "P=XD,7.24,*,B;G=VDC;S=ConfigSlot"},
                    {
                        "RelatedSettings",
                        "OperationType;ClassName;ClassId;PropertyList"},
                    {
                        "Template.Parameter.phase",
                        "$cpt:Phase.Machine"},
                    {
                        "Template.Parameter.path",
                        "VdaDataCollection\\Config\\0037"},
                    {
                        "Template.Parameter.name",
                        "NameSpace"},
                    {
                        "Template.EditUI",
                        "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleString"},
                    {
                        "Template.InternalName",
                        "NameSpace0037"}};
        }
    }
    
    /// <summary>
    /// Last of the setting classes. Its instances behave exactly like those of NameSpace0021, and
    /// only its ReadMetadata path and internal name end in 0038.
    /// </summary>
    [DescriptionAttribute("ObrotroGpfxSetting")]
    [DataContractAttribute()]
    public sealed class NameSpace0038 {
        private readonly System.Collections.Generic.Dictionary<string, object> _properties;
        
        public NameSpace0038() {
            this._properties = new System.Collections.Generic.Dictionary<string, object>();
        }
        [DataMemberAttribute()]
        public StateDefault State {
            get {
                return (StateDefault)(this._properties["State"]);
            }
            set {
                this._properties["State"] = value;
            }
        }

        [DescriptionAttribute("SettingParameter")]
        [DataMemberAttribute()]
        public string Value {
            get {
                if ((this._properties.ContainsKey("Value") == false)) {
                    return "";
                }
                // For a present key this returns whatever the setter stored, so Value = "x"
                // followed by a read gives "x" with no trimming or conversion.
                return ((string)(this._properties["Value"]));
            }
            set {
                // Assigning Value on an instance with no State is allowed. The two properties are
                // written independently, and neither setter checks the other.
                this._properties["Value"] = value;
            }
        }
        
        public void Validate() {
            
        }
        
        public static System.Collections.Generic.Dictionary<string, string> ReadMetadata() {
            // For this class the table maps Template.Parameter.path to
            // VdaDataCollection\Config\0038 and Template.InternalName to NameSpace0038. The other
            // eight pairs match every sibling class.
            return new System.Collections.Generic.Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) {
                    {
                        "LoopCount",
                        "50"},
                    {
                        "ObrotroCategory",
                        "VdaDataCollection"},
                    {
                        "default",
                        ""},
                    {
                        "sv",
                        "P=XD,7.24,*,B;G=VDC;S=ConfigSlot"},
                    {
                        "RelatedSettings",
                        "OperationType;ClassName;ClassId;PropertyList"},
                    {
                        "Template.Parameter.phase",
                        "$cpt:Phase.Machine"},
                    {
                        "Template.Parameter.path",
                        "VdaDataCollection\\Config\\0038"},
                    {
                        "Template.Parameter.name",
                        "NameSpace"},
                    {
                        "Template.EditUI",
                        "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleString"},
                    {
                        "Template.InternalName",
                        "NameSpace0038"}};
        }
    }
}
