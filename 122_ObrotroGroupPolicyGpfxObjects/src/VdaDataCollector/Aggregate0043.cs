/*
 * Defines twenty sealed setting classes, seven named Aggregate0043 to Aggregate0049 and thirteen
 * named SeparateEventWatcher0000 to SeparateEventWatcher0012, all built the same way. Each
 * instance keeps its single State value boxed in a private dictionary under the key "State", so
 * State must be written before it is read. Each class also has a static ReadMetadata that returns
 * a fresh case-insensitive map of ten fixed text entries. Across classes those maps differ only in
 * the path suffix, the parameter name and the internal name. The two sides share no state, so
 * metadata can be read without creating any instance.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
namespace Obrotro.GroupPolicy.GpfxObjects.VdaDataCollector {
/// <summary> Aggregate0043
/// ObrotroCategory: VdaDataCollection
/// RelatedSettings: OperationType;NameSpace;ClassName;PropertyList
/// ConfigSlotPhase: Machine
/// </summary>
[DataContract]
[Description("ObrotroGpfxSetting")]
public sealed class Aggregate0043
{
    /// <summary>
    /// Backing store for the State property, keyed by the text "State", which is the only key any
    /// member of this class writes. The field is readonly, so the dictionary itself is never
    /// replaced after construction, but its contents change with every State assignment.
    /// </summary>
    private readonly Dictionary<string, object> _properties;
    /// <summary>
    /// Initializes a new instance of the <see cref="Aggregate0043" /> class.
    /// </summary>
    public Aggregate0043()
    {
        // The store starts empty, so State has no value yet. Reading it now makes the dictionary
        // indexer throw KeyNotFoundException; the first write adds the key and later writes
        // replace it. The getter's cast unboxes the stored value, which succeeds because only the
        // setter puts a value there, typed as StateAllowed.
        _properties = new Dictionary<string, object>();
    }
    /// <summary>
    /// Gets or sets State.
    /// </summary>
    /// <value>
    /// The State value.
    /// </value>
    [DataMember]
    [Description("SettingParameter")]
    public StateAllowed State { get { return (StateAllowed) _properties["State"]; } set { _properties["State"] = value; } }
    /// <summary>
    /// Validates Aggregate0043.
    /// </summary>
    public void Validate()
    {
    }
    /// <summary>
    /// Static, so the metadata can be read without an instance, and it never touches _properties.
    /// Each call builds and returns a new dictionary, so a caller that edits the result leaves
    /// later calls unaffected.
    /// </summary>
    public static Dictionary<string, string> ReadMetadata()
    {
        // OrdinalIgnoreCase makes key lookups ignore letter case without culture rules. For
        // example, looking up "DEFAULT" or "template.internalname" finds the entries stored below
        // as "default" and "Template.InternalName".
        var _results = new Dictionary<string, string>(System.StringComparer.OrdinalIgnoreCase);
        // Stored as text, not a number. A caller wanting a count must parse it, as int.Parse turns
        // "50" into 50.
        _results["LoopCount"] = @"50";
        _results["ObrotroCategory"] = @"VdaDataCollection";
        // Also text rather than a bool; bool.Parse on it gives false.
        _results["default"] = @"false";
        // Kept exactly as written; this method does not split or check the commas and semicolons
        // inside it.
        _results["sv"] = @"P=XD,7.24,*,B;G=VDC;S=ConfigSlot";
        _results["RelatedSettings"] = @"OperationType;NameSpace;ClassName;PropertyList";
        _results["Template.Parameter.phase"] = @"$cpt:Phase.Machine";
        // The @ prefix makes each backslash literal. In a regular literal "\C" would not compile
        // and "\0043" would begin with a null-character escape, so dropping the @ would break or
        // change this path.
        _results["Template.Parameter.path"] = @"VdaDataCollection\Config\0043";
        _results["Template.Parameter.name"] = @"Aggregate";
        _results["Template.EditUI"] = @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny";
        // Matches the class name as text only. The compiler does not check it, so renaming the
        // class needs this value updated by hand to keep the two equal.
        _results["Template.InternalName"] = @"Aggregate0043";
        // Ten entries are returned, and the caller owns the new dictionary.
        return _results;
    }
    }
    /// <summary> Aggregate0044
    /// ObrotroCategory: VdaDataCollection
    /// RelatedSettings: OperationType;NameSpace;ClassName;PropertyList
    /// ConfigSlotPhase: Machine
    /// </summary>
    [DataContract]
    [Description("ObrotroGpfxSetting")]
    public sealed class Aggregate0044
    {
        /// <summary>
        /// Per-instance map holding the boxed StateAllowed value for State; no other key is ever
        /// stored in it.
        /// </summary>
        private readonly Dictionary<string, object> _properties;
        /// <summary>
        /// Initializes a new instance of the <see cref="Aggregate0044" /> class.
        /// </summary>
        public Aggregate0044()
        {
            // No starting value is put in for State here, so State can be read only after it has
            // been set once.
            _properties = new Dictionary<string, object>();
        }
        /// <summary>
        /// Gets or sets State.
        /// </summary>
        /// <value>
        /// The State value.
        /// </value>
        [DataMember]
        [Description("SettingParameter")]
        public StateAllowed State { get { return (StateAllowed) _properties["State"]; } set { _properties["State"] = value; } }
        /// <summary>
        /// Validates Aggregate0044.
        /// </summary>
        public void Validate()
        {
        }
        /// <summary>
        /// Builds the same ten entries as its sibling classes, except for the path suffix, the
        /// parameter name and the internal name.
        /// </summary>
        public static Dictionary<string, string> ReadMetadata()
        {
            // Every key below is distinct even when case is ignored, so no entry overwrites
            // another.
            var _results = new Dictionary<string, string>(System.StringComparer.OrdinalIgnoreCase);
            _results["LoopCount"] = @"50";
            _results["ObrotroCategory"] = @"VdaDataCollection";
            _results["default"] = @"false";
            _results["sv"] = @"P=XD,7.24,*,B;G=VDC;S=ConfigSlot";
            // Four setting names separated by semicolons, the same list as in the class summary;
            // Split(';') on it yields four items.
            _results["RelatedSettings"] = @"OperationType;NameSpace;ClassName;PropertyList";
            // Names the same Machine phase given as ConfigSlotPhase in the class summary.
            _results["Template.Parameter.phase"] = @"$cpt:Phase.Machine";
            // The final four digits repeat this class's own suffix, 0044, which keeps the path
            // distinct from every other class in this namespace.
            _results["Template.Parameter.path"] = @"VdaDataCollection\Config\0044";
            _results["Template.Parameter.name"] = @"Aggregate";
            // A type's full name held as a plain string, so this method neither loads nor checks
            // that type.
            _results["Template.EditUI"] = @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny";
            _results["Template.InternalName"] = @"Aggregate0044";
            return _results;
        }
    }
    /// <summary> Aggregate0045
    /// ObrotroCategory: VdaDataCollection
    /// RelatedSettings: OperationType;NameSpace;ClassName;PropertyList
    /// ConfigSlotPhase: Machine
    /// </summary>
    [DataContract]
    [Description("ObrotroGpfxSetting")]
    public sealed class Aggregate0045
    {
        /// <summary>
        /// Holds this instance's State. The readonly modifier stops the reference from being
        /// swapped, but not the entries from being changed.
        /// </summary>
        private readonly Dictionary<string, object> _properties;
        /// <summary>
        /// Initializes a new instance of the <see cref="Aggregate0045" /> class.
        /// </summary>
        public Aggregate0045()
        {
            // Each new instance gets its own empty store, so setting State on one object never
            // changes another.
            _properties = new Dictionary<string, object>();
        }
        /// <summary>
        /// Gets or sets State.
        /// </summary>
        /// <value>
        /// The State value.
        /// </value>
        [DataMember]
        [Description("SettingParameter")]
        public StateAllowed State { get { return (StateAllowed) _properties["State"]; } set { _properties["State"] = value; } }
        /// <summary>
        /// Validates Aggregate0045.
        /// </summary>
        public void Validate()
        {
        }
        /// <summary>
        /// Returns only text metadata about the setting; nothing in it depends on the current State
        /// value.
        /// </summary>
        public static Dictionary<string, string> ReadMetadata()
        {
            // The comparer is fixed when the map is built and applies to every lookup the caller
            // later makes on the returned map.
            var _results = new Dictionary<string, string>(System.StringComparer.OrdinalIgnoreCase);
            _results["LoopCount"] = @"50";
            _results["ObrotroCategory"] = @"VdaDataCollection";
            // Written with the indexer rather than Add, so assigning a key that is already present
            // replaces its value instead of throwing ArgumentException.
            _results["default"] = @"false";
            _results["sv"] = @"P=XD,7.24,*,B;G=VDC;S=ConfigSlot";
            _results["RelatedSettings"] = @"OperationType;NameSpace;ClassName;PropertyList";
            _results["Template.Parameter.phase"] = @"$cpt:Phase.Machine";
            // Ends in 0045, the digits of this class's name; the verbatim string keeps each
            // backslash as one literal character.
            _results["Template.Parameter.path"] = @"VdaDataCollection\Config\0045";
            // Shared by all seven Aggregate classes, so this value alone does not tell them apart;
            // the path and the internal name do.
            _results["Template.Parameter.name"] = @"Aggregate";
            _results["Template.EditUI"] = @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny";
            // Equals the class name exactly.
            _results["Template.InternalName"] = @"Aggregate0045";
            return _results;
        }
    }
    /// <summary> Aggregate0046
    /// ObrotroCategory: VdaDataCollection
    /// RelatedSettings: OperationType;NameSpace;ClassName;PropertyList
    /// ConfigSlotPhase: Machine
    /// </summary>
    [DataContract]
    [Description("ObrotroGpfxSetting")]
    public sealed class Aggregate0046
    {
        /// <summary>
        /// Keyed store for setting values; State reads from and writes to the entry "State".
        /// </summary>
        private readonly Dictionary<string, object> _properties;
        /// <summary>
        /// Initializes a new instance of the <see cref="Aggregate0046" /> class.
        /// </summary>
        public Aggregate0046()
        {
            // Until State is assigned, the dictionary holds zero entries, and any State read
            // throws KeyNotFoundException.
            _properties = new Dictionary<string, object>();
        }
        /// <summary>
        /// Gets or sets State.
        /// </summary>
        /// <value>
        /// The State value.
        /// </value>
        [DataMember]
        [Description("SettingParameter")]
        public StateAllowed State { get { return (StateAllowed) _properties["State"]; } set { _properties["State"] = value; } }
        /// <summary>
        /// Validates Aggregate0046.
        /// </summary>
        public void Validate()
        {
        }
        /// <summary>
        /// A new map is made on each call, so no mutable instance is ever shared between callers.
        /// </summary>
        public static Dictionary<string, string> ReadMetadata()
        {
            var _results = new Dictionary<string, string>(System.StringComparer.OrdinalIgnoreCase);
            _results["LoopCount"] = @"50";
            _results["ObrotroCategory"] = @"VdaDataCollection";
            // The comparer passed above covers keys only. A caller comparing this value with
            // "False" must choose its own comparison, since ordinal text equality would not match.
            _results["default"] = @"false";
            _results["sv"] = @"P=XD,7.24,*,B;G=VDC;S=ConfigSlot";
            _results["RelatedSettings"] = @"OperationType;NameSpace;ClassName;PropertyList";
            _results["Template.Parameter.phase"] = @"$cpt:Phase.Machine";
            // The suffix 0046 pairs this path with this class.
            _results["Template.Parameter.path"] = @"VdaDataCollection\Config\0046";
            _results["Template.Parameter.name"] = @"Aggregate";
            // The same editor name string as in every other class of this file.
            _results["Template.EditUI"] = @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny";
            _results["Template.InternalName"] = @"Aggregate0046";
            return _results;
        }
    }
    /// <summary> Aggregate0047
    /// ObrotroCategory: VdaDataCollection
    /// RelatedSettings: OperationType;NameSpace;ClassName;PropertyList
    /// ConfigSlotPhase: Machine
    /// </summary>
    [DataContract]
    [Description("ObrotroGpfxSetting")]
    public sealed class Aggregate0047
    {
        /// <summary>
        /// Stores State as object, so each write boxes the enum value.
        /// </summary>
        private readonly Dictionary<string, object> _properties;
        /// <summary>
        /// Initializes a new instance of the <see cref="Aggregate0047" /> class.
        /// </summary>
        public Aggregate0047()
        {
            // The State getter depends on this store holding the "State" key, and it holds none
            // yet.
            _properties = new Dictionary<string, object>();
        }
        /// <summary>
        /// Gets or sets State.
        /// </summary>
        /// <value>
        /// The State value.
        /// </value>
        [DataMember]
        [Description("SettingParameter")]
        public StateAllowed State { get { return (StateAllowed) _properties["State"]; } set { _properties["State"] = value; } }
        /// <summary>
        /// Validates Aggregate0047.
        /// </summary>
        public void Validate()
        {
        }
        /// <summary>
        /// Can be called at any time and any number of times. It reads no fields and has no effect
        /// beyond creating its result.
        /// </summary>
        public static Dictionary<string, string> ReadMetadata()
        {
            var _results = new Dictionary<string, string>(System.StringComparer.OrdinalIgnoreCase);
            // The same "50" text as in every class here.
            _results["LoopCount"] = @"50";
            _results["ObrotroCategory"] = @"VdaDataCollection";
            _results["default"] = @"false";
            _results["sv"] = @"P=XD,7.24,*,B;G=VDC;S=ConfigSlot";
            _results["RelatedSettings"] = @"OperationType;NameSpace;ClassName;PropertyList";
            _results["Template.Parameter.phase"] = @"$cpt:Phase.Machine";
            // The distinct suffix 0047 separates this entry from Aggregate0046 and Aggregate0048.
            _results["Template.Parameter.path"] = @"VdaDataCollection\Config\0047";
            _results["Template.Parameter.name"] = @"Aggregate";
            _results["Template.EditUI"] = @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny";
            // Like the path, this carries the 0047 suffix.
            _results["Template.InternalName"] = @"Aggregate0047";
            return _results;
        }
    }
    /// <summary> Aggregate0048
    /// ObrotroCategory: VdaDataCollection
    /// RelatedSettings: OperationType;NameSpace;ClassName;PropertyList
    /// ConfigSlotPhase: Machine
    /// </summary>
    [DataContract]
    [Description("ObrotroGpfxSetting")]
    public sealed class Aggregate0048
    {
        /// <summary>
        /// Only this class's State accessors reach this dictionary.
        /// </summary>
        private readonly Dictionary<string, object> _properties;
        /// <summary>
        /// Initializes a new instance of the <see cref="Aggregate0048" /> class.
        /// </summary>
        public Aggregate0048()
        {
            // Created before any property access, which is why the State setter can write to it
            // without a null check.
            _properties = new Dictionary<string, object>();
        }
        /// <summary>
        /// Gets or sets State.
        /// </summary>
        /// <value>
        /// The State value.
        /// </value>
        [DataMember]
        [Description("SettingParameter")]
        public StateAllowed State { get { return (StateAllowed) _properties["State"]; } set { _properties["State"] = value; } }
        /// <summary>
        /// Validates Aggregate0048.
        /// </summary>
        public void Validate()
        {
        }
        /// <summary>
        /// Metadata lookups ignore case, so "SV" and "sv" reach the same entry.
        /// </summary>
        public static Dictionary<string, string> ReadMetadata()
        {
            var _results = new Dictionary<string, string>(System.StringComparer.OrdinalIgnoreCase);
            _results["LoopCount"] = @"50";
            _results["ObrotroCategory"] = @"VdaDataCollection";
            _results["default"] = @"false";
            // Opaque to this code and identical in every class here.
            _results["sv"] = @"P=XD,7.24,*,B;G=VDC;S=ConfigSlot";
            _results["RelatedSettings"] = @"OperationType;NameSpace;ClassName;PropertyList";
            _results["Template.Parameter.phase"] = @"$cpt:Phase.Machine";
            // 0048 mirrors the class name; changing one without the other would break that
            // pairing.
            _results["Template.Parameter.path"] = @"VdaDataCollection\Config\0048";
            _results["Template.Parameter.name"] = @"Aggregate";
            _results["Template.EditUI"] = @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny";
            _results["Template.InternalName"] = @"Aggregate0048";
            // Nothing is cached, and the dictionary leaves with this return.
            return _results;
        }
    }
    /// <summary> Aggregate0049
    /// ObrotroCategory: VdaDataCollection
    /// RelatedSettings: OperationType;NameSpace;ClassName;PropertyList
    /// ConfigSlotPhase: Machine
    /// </summary>
    [DataContract]
    [Description("ObrotroGpfxSetting")]
    public sealed class Aggregate0049
    {
        /// <summary>
        /// The same single-key store pattern as its sibling classes.
        /// </summary>
        private readonly Dictionary<string, object> _properties;
        /// <summary>
        /// Initializes a new instance of the <see cref="Aggregate0049" /> class.
        /// </summary>
        public Aggregate0049()
        {
            // Leaves State unset. Reading the property needs a prior set, including any read of it
            // as a DataMember during serialization.
            _properties = new Dictionary<string, object>();
        }
        /// <summary>
        /// Gets or sets State.
        /// </summary>
        /// <value>
        /// The State value.
        /// </value>
        [DataMember]
        [Description("SettingParameter")]
        public StateAllowed State { get { return (StateAllowed) _properties["State"]; } set { _properties["State"] = value; } }
        /// <summary>
        /// Validates Aggregate0049.
        /// </summary>
        public void Validate()
        {
        }
        /// <summary>
        /// Last of the Aggregate series in this file, with entries in the same layout.
        /// </summary>
        public static Dictionary<string, string> ReadMetadata()
        {
            var _results = new Dictionary<string, string>(System.StringComparer.OrdinalIgnoreCase);
            _results["LoopCount"] = @"50";
            _results["ObrotroCategory"] = @"VdaDataCollection";
            _results["default"] = @"false";
            // The same opaque text as in the other classes.
            _results["sv"] = @"P=XD,7.24,*,B;G=VDC;S=ConfigSlot";
            _results["RelatedSettings"] = @"OperationType;NameSpace;ClassName;PropertyList";
            _results["Template.Parameter.phase"] = @"$cpt:Phase.Machine";
            // 0049 is the highest Aggregate suffix in this file.
            _results["Template.Parameter.path"] = @"VdaDataCollection\Config\0049";
            _results["Template.Parameter.name"] = @"Aggregate";
            _results["Template.EditUI"] = @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny";
            // Equals the class name.
            _results["Template.InternalName"] = @"Aggregate0049";
            return _results;
        }
    }
    /// <summary> SeparateEventWatcher0000
    /// ObrotroCategory: VdaDataCollection
    /// RelatedSettings: OperationType;NameSpace;ClassName;PropertyList
    /// ConfigSlotPhase: Machine
    /// </summary>
    [DataContract]
    [Description("ObrotroGpfxSetting")]
    public sealed class SeparateEventWatcher0000
    {
        /// <summary>
        /// The same store as in the Aggregate classes; this class differs from them only in its
        /// metadata names.
        /// </summary>
        private readonly Dictionary<string, object> _properties;
        /// <summary>
        /// Initializes a new instance of the <see cref="SeparateEventWatcher0000" /> class.
        /// </summary>
        public SeparateEventWatcher0000()
        {
            // Empty on creation, so State must be assigned before it is read.
            _properties = new Dictionary<string, object>();
        }
        /// <summary>
        /// Gets or sets State.
        /// </summary>
        /// <value>
        /// The State value.
        /// </value>
        [DataMember]
        [Description("SettingParameter")]
        public StateAllowed State { get { return (StateAllowed) _properties["State"]; } set { _properties["State"] = value; } }
        /// <summary>
        /// Validates SeparateEventWatcher0000.
        /// </summary>
        public void Validate()
        {
        }
        /// <summary>
        /// First of the SeparateEventWatcher classes; its metadata uses exactly the same ten keys
        /// as the Aggregate classes.
        /// </summary>
        public static Dictionary<string, string> ReadMetadata()
        {
            var _results = new Dictionary<string, string>(System.StringComparer.OrdinalIgnoreCase);
            _results["LoopCount"] = @"50";
            _results["ObrotroCategory"] = @"VdaDataCollection";
            _results["default"] = @"false";
            _results["sv"] = @"P=XD,7.24,*,B;G=VDC;S=ConfigSlot";
            _results["RelatedSettings"] = @"OperationType;NameSpace;ClassName;PropertyList";
            _results["Template.Parameter.phase"] = @"$cpt:Phase.Machine";
            // The suffix is 0000. The SeparateEventWatcher suffixes 0000 to 0012 do not overlap
            // the Aggregate ones 0043 to 0049, so all twenty paths differ.
            _results["Template.Parameter.path"] = @"VdaDataCollection\Config\0000";
            // Every SeparateEventWatcher class shares this name, so it groups the thirteen classes
            // rather than telling one apart.
            _results["Template.Parameter.name"] = @"SeparateEventWatcher";
            _results["Template.EditUI"] = @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny";
            // Equals the class name, including its leading zeros.
            _results["Template.InternalName"] = @"SeparateEventWatcher0000";
            return _results;
        }
    }
    /// <summary> SeparateEventWatcher0001
    /// ObrotroCategory: VdaDataCollection
    /// RelatedSettings: OperationType;NameSpace;ClassName;PropertyList
    /// ConfigSlotPhase: Machine
    /// </summary>
    [DataContract]
    [Description("ObrotroGpfxSetting")]
    public sealed class SeparateEventWatcher0001
    {
        /// <summary>
        /// Holds State as a boxed value under the single key "State".
        /// </summary>
        private readonly Dictionary<string, object> _properties;
        /// <summary>
        /// Initializes a new instance of the <see cref="SeparateEventWatcher0001" /> class.
        /// </summary>
        public SeparateEventWatcher0001()
        {
            // A fresh dictionary per object, so instances never see each other's State.
            _properties = new Dictionary<string, object>();
        }
        /// <summary>
        /// Gets or sets State.
        /// </summary>
        /// <value>
        /// The State value.
        /// </value>
        [DataMember]
        [Description("SettingParameter")]
        public StateAllowed State { get { return (StateAllowed) _properties["State"]; } set { _properties["State"] = value; } }
        /// <summary>
        /// Validates SeparateEventWatcher0001.
        /// </summary>
        public void Validate()
        {
        }
        /// <summary>
        /// Static and side-effect free apart from allocating its result.
        /// </summary>
        public static Dictionary<string, string> ReadMetadata()
        {
            var _results = new Dictionary<string, string>(System.StringComparer.OrdinalIgnoreCase);
            _results["LoopCount"] = @"50";
            _results["ObrotroCategory"] = @"VdaDataCollection";
            _results["default"] = @"false";
            _results["sv"] = @"P=XD,7.24,*,B;G=VDC;S=ConfigSlot";
            _results["RelatedSettings"] = @"OperationType;NameSpace;ClassName;PropertyList";
            _results["Template.Parameter.phase"] = @"$cpt:Phase.Machine";
            // The verbatim literal keeps "\0001" as a backslash followed by four digits; a regular
            // literal would read "\0" as a null character.
            _results["Template.Parameter.path"] = @"VdaDataCollection\Config\0001";
            _results["Template.Parameter.name"] = @"SeparateEventWatcher";
            _results["Template.EditUI"] = @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny";
            // Carries the same 0001 suffix as the path.
            _results["Template.InternalName"] = @"SeparateEventWatcher0001";
            return _results;
        }
    }
    /// <summary> SeparateEventWatcher0002
    /// ObrotroCategory: VdaDataCollection
    /// RelatedSettings: OperationType;NameSpace;ClassName;PropertyList
    /// ConfigSlotPhase: Machine
    /// </summary>
    [DataContract]
    [Description("ObrotroGpfxSetting")]
    public sealed class SeparateEventWatcher0002
    {
        /// <summary>
        /// Never reassigned after the constructor; only its entries change.
        /// </summary>
        private readonly Dictionary<string, object> _properties;
        /// <summary>
        /// Initializes a new instance of the <see cref="SeparateEventWatcher0002" /> class.
        /// </summary>
        public SeparateEventWatcher0002()
        {
            // Leaves State unset until the first assignment adds the key.
            _properties = new Dictionary<string, object>();
        }
        /// <summary>
        /// Gets or sets State.
        /// </summary>
        /// <value>
        /// The State value.
        /// </value>
        [DataMember]
        [Description("SettingParameter")]
        public StateAllowed State { get { return (StateAllowed) _properties["State"]; } set { _properties["State"] = value; } }
        /// <summary>
        /// Validates SeparateEventWatcher0002.
        /// </summary>
        public void Validate()
        {
        }
        /// <summary>
        /// The returned map has ten entries and belongs to the caller.
        /// </summary>
        public static Dictionary<string, string> ReadMetadata()
        {
            var _results = new Dictionary<string, string>(System.StringComparer.OrdinalIgnoreCase);
            _results["LoopCount"] = @"50";
            _results["ObrotroCategory"] = @"VdaDataCollection";
            _results["default"] = @"false";
            // Stored whole as text; this method does not parse it.
            _results["sv"] = @"P=XD,7.24,*,B;G=VDC;S=ConfigSlot";
            _results["RelatedSettings"] = @"OperationType;NameSpace;ClassName;PropertyList";
            _results["Template.Parameter.phase"] = @"$cpt:Phase.Machine";
            // The suffix 0002 matches this class's digits.
            _results["Template.Parameter.path"] = @"VdaDataCollection\Config\0002";
            _results["Template.Parameter.name"] = @"SeparateEventWatcher";
            _results["Template.EditUI"] = @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny";
            _results["Template.InternalName"] = @"SeparateEventWatcher0002";
            return _results;
        }
    }
    /// <summary> SeparateEventWatcher0003
    /// ObrotroCategory: VdaDataCollection
    /// RelatedSettings: OperationType;NameSpace;ClassName;PropertyList
    /// ConfigSlotPhase: Machine
    /// </summary>
    [DataContract]
    [Description("ObrotroGpfxSetting")]
    public sealed class SeparateEventWatcher0003
    {
        /// <summary>
        /// Only the State accessors use this dictionary, always with the key "State".
        /// </summary>
        private readonly Dictionary<string, object> _properties;
        /// <summary>
        /// Initializes a new instance of the <see cref="SeparateEventWatcher0003" /> class.
        /// </summary>
        public SeparateEventWatcher0003()
        {
            // With the store still empty, a State read throws KeyNotFoundException.
            _properties = new Dictionary<string, object>();
        }
        /// <summary>
        /// Gets or sets State.
        /// </summary>
        /// <value>
        /// The State value.
        /// </value>
        [DataMember]
        [Description("SettingParameter")]
        public StateAllowed State { get { return (StateAllowed) _properties["State"]; } set { _properties["State"] = value; } }
        /// <summary>
        /// Validates SeparateEventWatcher0003.
        /// </summary>
        public void Validate()
        {
        }
        /// <summary>
        /// The case-insensitive map built here serves lookups such as "template.editui".
        /// </summary>
        public static Dictionary<string, string> ReadMetadata()
        {
            var _results = new Dictionary<string, string>(System.StringComparer.OrdinalIgnoreCase);
            _results["LoopCount"] = @"50";
            // The same category text as in the class summary.
            _results["ObrotroCategory"] = @"VdaDataCollection";
            _results["default"] = @"false";
            _results["sv"] = @"P=XD,7.24,*,B;G=VDC;S=ConfigSlot";
            _results["RelatedSettings"] = @"OperationType;NameSpace;ClassName;PropertyList";
            _results["Template.Parameter.phase"] = @"$cpt:Phase.Machine";
            // 0003 ties this path to this class.
            _results["Template.Parameter.path"] = @"VdaDataCollection\Config\0003";
            _results["Template.Parameter.name"] = @"SeparateEventWatcher";
            _results["Template.EditUI"] = @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny";
            _results["Template.InternalName"] = @"SeparateEventWatcher0003";
            return _results;
        }
    }
    /// <summary> SeparateEventWatcher0004
    /// ObrotroCategory: VdaDataCollection
    /// RelatedSettings: OperationType;NameSpace;ClassName;PropertyList
    /// ConfigSlotPhase: Machine
    /// </summary>
    [DataContract]
    [Description("ObrotroGpfxSetting")]
    public sealed class SeparateEventWatcher0004
    {
        /// <summary>
        /// Holds one boxed StateAllowed entry once State has been set.
        /// </summary>
        private readonly Dictionary<string, object> _properties;
        /// <summary>
        /// Initializes a new instance of the <see cref="SeparateEventWatcher0004" /> class.
        /// </summary>
        public SeparateEventWatcher0004()
        {
            // Starts with no entries, so State has no value yet.
            _properties = new Dictionary<string, object>();
        }
        /// <summary>
        /// Gets or sets State.
        /// </summary>
        /// <value>
        /// The State value.
        /// </value>
        [DataMember]
        [Description("SettingParameter")]
        public StateAllowed State { get { return (StateAllowed) _properties["State"]; } set { _properties["State"] = value; } }
        /// <summary>
        /// Validates SeparateEventWatcher0004.
        /// </summary>
        public void Validate()
        {
        }
        /// <summary>
        /// A new dictionary is built per call rather than shared.
        /// </summary>
        public static Dictionary<string, string> ReadMetadata()
        {
            var _results = new Dictionary<string, string>(System.StringComparer.OrdinalIgnoreCase);
            _results["LoopCount"] = @"50";
            _results["ObrotroCategory"] = @"VdaDataCollection";
            _results["default"] = @"false";
            _results["sv"] = @"P=XD,7.24,*,B;G=VDC;S=ConfigSlot";
            // Semicolon-separated, giving four names when split on ';'.
            _results["RelatedSettings"] = @"OperationType;NameSpace;ClassName;PropertyList";
            _results["Template.Parameter.phase"] = @"$cpt:Phase.Machine";
            // 0004 keeps this path unique in the file.
            _results["Template.Parameter.path"] = @"VdaDataCollection\Config\0004";
            _results["Template.Parameter.name"] = @"SeparateEventWatcher";
            _results["Template.EditUI"] = @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny";
            _results["Template.InternalName"] = @"SeparateEventWatcher0004";
            return _results;
        }
    }
    /// <summary> SeparateEventWatcher0005
    /// ObrotroCategory: VdaDataCollection
    /// RelatedSettings: OperationType;NameSpace;ClassName;PropertyList
    /// ConfigSlotPhase: Machine
    /// </summary>
    [DataContract]
    [Description("ObrotroGpfxSetting")]
    public sealed class SeparateEventWatcher0005
    {
        /// <summary>
        /// The readonly reference is set once, here in the constructor, and never swapped.
        /// </summary>
        private readonly Dictionary<string, object> _properties;
        /// <summary>
        /// Initializes a new instance of the <see cref="SeparateEventWatcher0005" /> class.
        /// </summary>
        public SeparateEventWatcher0005()
        {
            // The first State assignment adds the key; later assignments replace its value.
            _properties = new Dictionary<string, object>();
        }
        /// <summary>
        /// Gets or sets State.
        /// </summary>
        /// <value>
        /// The State value.
        /// </value>
        [DataMember]
        [Description("SettingParameter")]
        public StateAllowed State { get { return (StateAllowed) _properties["State"]; } set { _properties["State"] = value; } }
        /// <summary>
        /// Validates SeparateEventWatcher0005.
        /// </summary>
        public void Validate()
        {
        }
        /// <summary>
        /// Reads no instance data, so no object is needed to call it.
        /// </summary>
        public static Dictionary<string, string> ReadMetadata()
        {
            var _results = new Dictionary<string, string>(System.StringComparer.OrdinalIgnoreCase);
            _results["LoopCount"] = @"50";
            _results["ObrotroCategory"] = @"VdaDataCollection";
            // The text "false", not a bool value.
            _results["default"] = @"false";
            _results["sv"] = @"P=XD,7.24,*,B;G=VDC;S=ConfigSlot";
            _results["RelatedSettings"] = @"OperationType;NameSpace;ClassName;PropertyList";
            _results["Template.Parameter.phase"] = @"$cpt:Phase.Machine";
            // 0005 matches this class's digits.
            _results["Template.Parameter.path"] = @"VdaDataCollection\Config\0005";
            _results["Template.Parameter.name"] = @"SeparateEventWatcher";
            _results["Template.EditUI"] = @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny";
            _results["Template.InternalName"] = @"SeparateEventWatcher0005";
            return _results;
        }
    }
    /// <summary> SeparateEventWatcher0006
    /// ObrotroCategory: VdaDataCollection
    /// RelatedSettings: OperationType;NameSpace;ClassName;PropertyList
    /// ConfigSlotPhase: Machine
    /// </summary>
    [DataContract]
    [Description("ObrotroGpfxSetting")]
    public sealed class SeparateEventWatcher0006
    {
        /// <summary>
        /// One dictionary per instance, holding at most the one "State" entry.
        /// </summary>
        private readonly Dictionary<string, object> _properties;
        /// <summary>
        /// Initializes a new instance of the <see cref="SeparateEventWatcher0006" /> class.
        /// </summary>
        public SeparateEventWatcher0006()
        {
            // Empty until State is set.
            _properties = new Dictionary<string, object>();
        }
        /// <summary>
        /// Gets or sets State.
        /// </summary>
        /// <value>
        /// The State value.
        /// </value>
        [DataMember]
        [Description("SettingParameter")]
        public StateAllowed State { get { return (StateAllowed) _properties["State"]; } set { _properties["State"] = value; } }
        /// <summary>
        /// Validates SeparateEventWatcher0006.
        /// </summary>
        public void Validate()
        {
        }
        /// <summary>
        /// Builds the ten fixed entries on each call.
        /// </summary>
        public static Dictionary<string, string> ReadMetadata()
        {
            var _results = new Dictionary<string, string>(System.StringComparer.OrdinalIgnoreCase);
            _results["LoopCount"] = @"50";
            _results["ObrotroCategory"] = @"VdaDataCollection";
            _results["default"] = @"false";
            _results["sv"] = @"P=XD,7.24,*,B;G=VDC;S=ConfigSlot";
            _results["RelatedSettings"] = @"OperationType;NameSpace;ClassName;PropertyList";
            // The same Machine phase as the summary's ConfigSlotPhase.
            _results["Template.Parameter.phase"] = @"$cpt:Phase.Machine";
            // 0006 pairs with this class's name.
            _results["Template.Parameter.path"] = @"VdaDataCollection\Config\0006";
            _results["Template.Parameter.name"] = @"SeparateEventWatcher";
            _results["Template.EditUI"] = @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny";
            _results["Template.InternalName"] = @"SeparateEventWatcher0006";
            return _results;
        }
    }
    /// <summary> SeparateEventWatcher0007
    /// ObrotroCategory: VdaDataCollection
    /// RelatedSettings: OperationType;NameSpace;ClassName;PropertyList
    /// ConfigSlotPhase: Machine
    /// </summary>
    [DataContract]
    [Description("ObrotroGpfxSetting")]
    public sealed class SeparateEventWatcher0007
    {
        /// <summary>
        /// Keeps State boxed as object; the getter unboxes it with a cast.
        /// </summary>
        private readonly Dictionary<string, object> _properties;
        /// <summary>
        /// Initializes a new instance of the <see cref="SeparateEventWatcher0007" /> class.
        /// </summary>
        public SeparateEventWatcher0007()
        {
            // No entry exists yet, so reading State before setting it throws.
            _properties = new Dictionary<string, object>();
        }
        /// <summary>
        /// Gets or sets State.
        /// </summary>
        /// <value>
        /// The State value.
        /// </value>
        [DataMember]
        [Description("SettingParameter")]
        public StateAllowed State { get { return (StateAllowed) _properties["State"]; } set { _properties["State"] = value; } }
        /// <summary>
        /// Validates SeparateEventWatcher0007.
        /// </summary>
        public void Validate()
        {
        }
        /// <summary>
        /// Key lookups on the result ignore case under ordinal rules.
        /// </summary>
        public static Dictionary<string, string> ReadMetadata()
        {
            var _results = new Dictionary<string, string>(System.StringComparer.OrdinalIgnoreCase);
            _results["LoopCount"] = @"50";
            _results["ObrotroCategory"] = @"VdaDataCollection";
            _results["default"] = @"false";
            // Identical opaque text in every class of this file.
            _results["sv"] = @"P=XD,7.24,*,B;G=VDC;S=ConfigSlot";
            _results["RelatedSettings"] = @"OperationType;NameSpace;ClassName;PropertyList";
            _results["Template.Parameter.phase"] = @"$cpt:Phase.Machine";
            // 0007 is the suffix unique to this class.
            _results["Template.Parameter.path"] = @"VdaDataCollection\Config\0007";
            _results["Template.Parameter.name"] = @"SeparateEventWatcher";
            _results["Template.EditUI"] = @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny";
            _results["Template.InternalName"] = @"SeparateEventWatcher0007";
            return _results;
        }
    }
    /// <summary> SeparateEventWatcher0008
    /// ObrotroCategory: VdaDataCollection
    /// RelatedSettings: OperationType;NameSpace;ClassName;PropertyList
    /// ConfigSlotPhase: Machine
    /// </summary>
    [DataContract]
    [Description("ObrotroGpfxSetting")]
    public sealed class SeparateEventWatcher0008
    {
        /// <summary>
        /// Only the "State" key is ever used in this store.
        /// </summary>
        private readonly Dictionary<string, object> _properties;
        /// <summary>
        /// Initializes a new instance of the <see cref="SeparateEventWatcher0008" /> class.
        /// </summary>
        public SeparateEventWatcher0008()
        {
            // Fresh and empty for each new instance.
            _properties = new Dictionary<string, object>();
        }
        /// <summary>
        /// Gets or sets State.
        /// </summary>
        /// <value>
        /// The State value.
        /// </value>
        [DataMember]
        [Description("SettingParameter")]
        public StateAllowed State { get { return (StateAllowed) _properties["State"]; } set { _properties["State"] = value; } }
        /// <summary>
        /// Validates SeparateEventWatcher0008.
        /// </summary>
        public void Validate()
        {
        }
        /// <summary>
        /// The caller gets a new, independent dictionary on each call.
        /// </summary>
        public static Dictionary<string, string> ReadMetadata()
        {
            var _results = new Dictionary<string, string>(System.StringComparer.OrdinalIgnoreCase);
            _results["LoopCount"] = @"50";
            _results["ObrotroCategory"] = @"VdaDataCollection";
            _results["default"] = @"false";
            _results["sv"] = @"P=XD,7.24,*,B;G=VDC;S=ConfigSlot";
            // The same four related setting names as listed in the summary.
            _results["RelatedSettings"] = @"OperationType;NameSpace;ClassName;PropertyList";
            _results["Template.Parameter.phase"] = @"$cpt:Phase.Machine";
            // 0008 mirrors this class's suffix.
            _results["Template.Parameter.path"] = @"VdaDataCollection\Config\0008";
            _results["Template.Parameter.name"] = @"SeparateEventWatcher";
            _results["Template.EditUI"] = @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny";
            _results["Template.InternalName"] = @"SeparateEventWatcher0008";
            return _results;
        }
    }
    /// <summary> SeparateEventWatcher0009
    /// ObrotroCategory: VdaDataCollection
    /// RelatedSettings: OperationType;NameSpace;ClassName;PropertyList
    /// ConfigSlotPhase: Machine
    /// </summary>
    [DataContract]
    [Description("ObrotroGpfxSetting")]
    public sealed class SeparateEventWatcher0009
    {
        /// <summary>
        /// Written only by the State setter, which adds the key or replaces its value.
        /// </summary>
        private readonly Dictionary<string, object> _properties;
        /// <summary>
        /// Initializes a new instance of the <see cref="SeparateEventWatcher0009" /> class.
        /// </summary>
        public SeparateEventWatcher0009()
        {
            // State stays unset until its first assignment.
            _properties = new Dictionary<string, object>();
        }
        /// <summary>
        /// Gets or sets State.
        /// </summary>
        /// <value>
        /// The State value.
        /// </value>
        [DataMember]
        [Description("SettingParameter")]
        public StateAllowed State { get { return (StateAllowed) _properties["State"]; } set { _properties["State"] = value; } }
        /// <summary>
        /// Validates SeparateEventWatcher0009.
        /// </summary>
        public void Validate()
        {
        }
        /// <summary>
        /// No cache exists, so each call allocates its own map.
        /// </summary>
        public static Dictionary<string, string> ReadMetadata()
        {
            var _results = new Dictionary<string, string>(System.StringComparer.OrdinalIgnoreCase);
            // Text that callers must parse to obtain the number 50.
            _results["LoopCount"] = @"50";
            _results["ObrotroCategory"] = @"VdaDataCollection";
            _results["default"] = @"false";
            _results["sv"] = @"P=XD,7.24,*,B;G=VDC;S=ConfigSlot";
            _results["RelatedSettings"] = @"OperationType;NameSpace;ClassName;PropertyList";
            _results["Template.Parameter.phase"] = @"$cpt:Phase.Machine";
            // 0009 keeps this path distinct from its neighbours.
            _results["Template.Parameter.path"] = @"VdaDataCollection\Config\0009";
            _results["Template.Parameter.name"] = @"SeparateEventWatcher";
            _results["Template.EditUI"] = @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny";
            _results["Template.InternalName"] = @"SeparateEventWatcher0009";
            return _results;
        }
    }
    /// <summary> SeparateEventWatcher0010
    /// ObrotroCategory: VdaDataCollection
    /// RelatedSettings: OperationType;NameSpace;ClassName;PropertyList
    /// ConfigSlotPhase: Machine
    /// </summary>
    [DataContract]
    [Description("ObrotroGpfxSetting")]
    public sealed class SeparateEventWatcher0010
    {
        /// <summary>
        /// Boxed State storage under the single key "State".
        /// </summary>
        private readonly Dictionary<string, object> _properties;
        /// <summary>
        /// Initializes a new instance of the <see cref="SeparateEventWatcher0010" /> class.
        /// </summary>
        public SeparateEventWatcher0010()
        {
            // Empty at construction, so set State before reading it.
            _properties = new Dictionary<string, object>();
        }
        /// <summary>
        /// Gets or sets State.
        /// </summary>
        /// <value>
        /// The State value.
        /// </value>
        [DataMember]
        [Description("SettingParameter")]
        public StateAllowed State { get { return (StateAllowed) _properties["State"]; } set { _properties["State"] = value; } }
        /// <summary>
        /// Validates SeparateEventWatcher0010.
        /// </summary>
        public void Validate()
        {
        }
        /// <summary>
        /// Returns ten text entries and has no other effect.
        /// </summary>
        public static Dictionary<string, string> ReadMetadata()
        {
            var _results = new Dictionary<string, string>(System.StringComparer.OrdinalIgnoreCase);
            _results["LoopCount"] = @"50";
            _results["ObrotroCategory"] = @"VdaDataCollection";
            _results["default"] = @"false";
            _results["sv"] = @"P=XD,7.24,*,B;G=VDC;S=ConfigSlot";
            // This value is stored whole; splitting it on ';' is left to callers.
            _results["RelatedSettings"] = @"OperationType;NameSpace;ClassName;PropertyList";
            _results["Template.Parameter.phase"] = @"$cpt:Phase.Machine";
            // 0010 matches the digits of this class name.
            _results["Template.Parameter.path"] = @"VdaDataCollection\Config\0010";
            _results["Template.Parameter.name"] = @"SeparateEventWatcher";
            _results["Template.EditUI"] = @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny";
            _results["Template.InternalName"] = @"SeparateEventWatcher0010";
            return _results;
        }
    }
    /// <summary> SeparateEventWatcher0011
    /// ObrotroCategory: VdaDataCollection
    /// RelatedSettings: OperationType;NameSpace;ClassName;PropertyList
    /// ConfigSlotPhase: Machine
    /// </summary>
    [DataContract]
    [Description("ObrotroGpfxSetting")]
    public sealed class SeparateEventWatcher0011
    {
        /// <summary>
        /// The reference is fixed once here; the contents change on each write to State.
        /// </summary>
        private readonly Dictionary<string, object> _properties;
        /// <summary>
        /// Initializes a new instance of the <see cref="SeparateEventWatcher0011" /> class.
        /// </summary>
        public SeparateEventWatcher0011()
        {
            // No State entry exists until the setter runs.
            _properties = new Dictionary<string, object>();
        }
        /// <summary>
        /// Gets or sets State.
        /// </summary>
        /// <value>
        /// The State value.
        /// </value>
        [DataMember]
        [Description("SettingParameter")]
        public StateAllowed State { get { return (StateAllowed) _properties["State"]; } set { _properties["State"] = value; } }
        /// <summary>
        /// Validates SeparateEventWatcher0011.
        /// </summary>
        public void Validate()
        {
        }
        /// <summary>
        /// The same layout as every ReadMetadata in this file.
        /// </summary>
        public static Dictionary<string, string> ReadMetadata()
        {
            var _results = new Dictionary<string, string>(System.StringComparer.OrdinalIgnoreCase);
            _results["LoopCount"] = @"50";
            _results["ObrotroCategory"] = @"VdaDataCollection";
            _results["default"] = @"false";
            // The same opaque text as in the other classes.
            _results["sv"] = @"P=XD,7.24,*,B;G=VDC;S=ConfigSlot";
            _results["RelatedSettings"] = @"OperationType;NameSpace;ClassName;PropertyList";
            _results["Template.Parameter.phase"] = @"$cpt:Phase.Machine";
            // 0011 is this class's own suffix.
            _results["Template.Parameter.path"] = @"VdaDataCollection\Config\0011";
            _results["Template.Parameter.name"] = @"SeparateEventWatcher";
            _results["Template.EditUI"] = @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny";
            _results["Template.InternalName"] = @"SeparateEventWatcher0011";
            return _results;
        }
    }
    /// <summary> SeparateEventWatcher0012
    /// ObrotroCategory: VdaDataCollection
    /// RelatedSettings: OperationType;NameSpace;ClassName;PropertyList
    /// ConfigSlotPhase: Machine
    /// </summary>
    [DataContract]
    [Description("ObrotroGpfxSetting")]
    public sealed class SeparateEventWatcher0012
    {
        /// <summary>
        /// Holds this instance's State as a boxed enum value.
        /// </summary>
        private readonly Dictionary<string, object> _properties;
        /// <summary>
        /// Initializes a new instance of the <see cref="SeparateEventWatcher0012" /> class.
        /// </summary>
        public SeparateEventWatcher0012()
        {
            // Empty at the start, so the first State read must follow a State write.
            _properties = new Dictionary<string, object>();
        }
        /// <summary>
        /// Gets or sets State.
        /// </summary>
        /// <value>
        /// The State value.
        /// </value>
        [DataMember]
        [Description("SettingParameter")]
        public StateAllowed State { get { return (StateAllowed) _properties["State"]; } set { _properties["State"] = value; } }
        /// <summary>
        /// Validates SeparateEventWatcher0012.
        /// </summary>
        public void Validate()
        {
        }
        /// <summary>
        /// Last class in the file; its result follows the same ten-key layout as all the others.
        /// </summary>
        public static Dictionary<string, string> ReadMetadata()
        {
            var _results = new Dictionary<string, string>(System.StringComparer.OrdinalIgnoreCase);
            _results["LoopCount"] = @"50";
            _results["ObrotroCategory"] = @"VdaDataCollection";
            _results["default"] = @"false";
            // Kept verbatim, like the other values.
            _results["sv"] = @"P=XD,7.24,*,B;G=VDC;S=ConfigSlot";
            _results["RelatedSettings"] = @"OperationType;NameSpace;ClassName;PropertyList";
            _results["Template.Parameter.phase"] = @"$cpt:Phase.Machine";
            // 0012 is the highest SeparateEventWatcher suffix in this file.
            _results["Template.Parameter.path"] = @"VdaDataCollection\Config\0012";
            _results["Template.Parameter.name"] = @"SeparateEventWatcher";
            _results["Template.EditUI"] = @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny";
            // Equals the class name, leading zeros included.
            _results["Template.InternalName"] = @"SeparateEventWatcher0012";
            // The caller owns this map, and editing it does not affect later calls.
            return _results;
        }
    }
}
