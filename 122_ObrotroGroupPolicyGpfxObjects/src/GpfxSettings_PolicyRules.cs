/*
 * Defines nineteen sealed setting types. Each one holds its current values in a private object
 * dictionary keyed by string and exposes them through data-contract properties. Three types carry
 * a string collection passed to the constructor, one carries a single string, and the other
 * fifteen carry only a State value. Every type also has a static ReadMetadata that builds a new
 * case-insensitive table of category, default, editor and template parameters, with the type's own
 * name under Template.InternalName. Instances share nothing. State must be assigned before it is
 * read, since no constructor stores it.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Obrotro.GroupPolicy.GpfxObjects
{
//New setting : Debug File Path
    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class DebugFilePath_Part
    {
        /// <summary>
        /// Backing store for every property of this instance, keyed by property name. readonly only
        /// fixes the reference; the setters still add and replace entries. Keys are compared
        /// case-sensitively, so "State" and "state" would be separate entries.
        /// </summary>
        private readonly Dictionary<string, object> _properties;

        /// <summary>
        /// Starts with an empty store: neither State nor Value has an entry until a setter runs.
        /// </summary>
        public DebugFilePath_Part()
        {
            this._properties = new System.Collections.Generic.Dictionary<string, object>();
        }
        
        
        /// <summary>
        /// Serialized as a data member. The value comes straight from the store with no default, so
        /// serializing an instance whose State was never set fails at this getter.
        /// </summary>
        [DataMember]
        public StateDefault State
        {
            // Indexes the store directly, so reading State before any assignment throws
            // KeyNotFoundException. The cast unboxes the stored value, and only the setter below
            // writes this key, so the entry is always a StateDefault.
            get { return (StateDefault)_properties["State"]; }
            // Adds the entry or replaces it, so assigning twice still leaves a single "State"
            // entry holding the last value.
            set { _properties["State"] = value; }
        }
	    
        /// <summary>
        /// Unlike State in this type, this property carries the SettingParameter tag, marking the
        /// string as the setting's parameter.
        /// </summary>
        [Description("SettingParameter")]
        [DataMember]
        public String Value
        {
            // Returns String.Empty while no value has been stored. Once a value is stored it is
            // returned as is, so assigning null makes the getter return null rather than an empty
            // string.
            get { return _properties.ContainsKey("Value") ? (string)_properties["Value"] : String.Empty; }
            set { _properties["Value"] = value; }
	    }

        public void Validate()
        {
        }

        /// <summary>
        /// Builds a new dictionary on every call, so a caller may change the returned table without
        /// affecting what later calls return.
        /// </summary>
        public static Dictionary<string, string> ReadMetadata()
        {
            // Keys are matched with OrdinalIgnoreCase, so a lookup of "editui" finds the EditUI
            // entry, while Template.EditUI stays a separate key. The initializer calls Add for
            // each pair, so a second key differing only by case would throw ArgumentException when
            // this method runs. Values such as sv and the phase token are returned verbatim;
            // nothing here interprets them.
            return new System.Collections.Generic.Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) {{"ObrotroCategory", @"UserProfileManager\LogSettings"}, {"default", ""}, {"EditUI", "ToggledString"}, {"DisabledValue", ""}, {"sv", "P=XA;P=XD;G=UPM"}, {"Template.Parameter.phase", "$cpt:Phase.Machine"}, {"Template.Parameter.path", @"UserProfileManagerHDX"}, {"Template.Parameter.name", @"PathToLogFile"}, {"Template.Parameter.settingName", "PathToLogFile"}, {"Template.EditUI", @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleString"}, {"Template.InternalName", "DebugFilePath_Part"}};
        }    
    }

//New setting : Exclusions list registry
    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class ExclusionList_Part
    {
        /// <summary>
        /// Holds State and the Values collection. Only the constructor writes Values, so the
        /// collection reference stays fixed for the object's lifetime.
        /// </summary>
        private readonly Dictionary<string, object> _properties;

        /// <summary>
        /// The caller's collection is stored by reference, not copied: items the caller adds or
        /// removes afterwards show up through Values.
        /// </summary>
        public ExclusionList_Part(Collection<String> initialValues)
        {
            this._properties = new System.Collections.Generic.Dictionary<string, object>();
            // Storing Values here means the key is present from construction on. Passing null
            // stores a null entry, and Values then returns null.
            this._properties["Values"] = initialValues;
        }
        
        
        /// <summary>
        /// State here is not tagged SettingParameter; in this type the tag sits on Values.
        /// </summary>
        [DataMember]
        public StateDefault State
        {
            // As in the other State getters, the lookup throws KeyNotFoundException if no
            // assignment has happened yet.
            get { return (StateDefault)_properties["State"]; }
            set { _properties["State"] = value; }
        }
	    
        [Description("SettingParameter")]
        [DataMember]
        public Collection<String> Values
        {
            // Casts the stored entry back to the collection type. Since the key is present after
            // construction, the result is whatever the constructor received, still shared with the
            // caller.
            get { return _properties.ContainsKey("Values") ? (Collection<String>)_properties["Values"] : new Collection<String>(); }
	    }

        public void Validate()
        {
        }

        public static Dictionary<string, string> ReadMetadata()
        {
            // Differs from the single-string table in EditUI and Template.EditUI, which name
            // multi-line and multi-string editors. Template.Parameter.name and
            // Template.Parameter.settingName are not equal here (ExclusionListRegistry against
            // ExclusionList), so neither can be derived from the other.
            return new System.Collections.Generic.Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) {{"ObrotroCategory", @"UserProfileManager\RegistrySettings"}, {"default", @""}, {"EditUI", "ToggledMultilineString"}, {"DisabledValue", ""}, {"sv", "P=XA;P=XD;G=UPM"}, {"Template.Parameter.phase", @"$cpt:Phase.Machine"}, {"Template.Parameter.path", @"UserProfileManagerHDX\ExclusionListRegistry"}, {"Template.Parameter.name", @"ExclusionListRegistry"}, {"Template.Parameter.settingName", @"ExclusionList"}, {"Template.EditUI", @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleMultiString"}, {"Template.InternalName", "ExclusionList_Part"}};
        }    
    }

//New setting : DefaultExclusionList
    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class DefaultExclusionList
    {
        private readonly Dictionary<string, object> _properties;

        /// <summary>
        /// Empty store as in the other State-only types. The object itself has no default State;
        /// the "false" default exists only in the metadata table.
        /// </summary>
        public DefaultExclusionList()
        {
            this._properties = new System.Collections.Generic.Dictionary<string, object>();
        }
        
        
	    /// <summary>
	    /// Here State itself is tagged SettingParameter, since this type holds no other value. It
	    /// uses State rather than the StateDefault of the list and string types.
	    /// </summary>
	    [DataMember]
	    [Description("SettingParameter")]
	    public State State
	    {
            // Throws KeyNotFoundException if read before being set.
            get { return (State)_properties["State"]; }
            set { _properties["State"] = value; }
	    }
        

        public void Validate()
        {
        }

        public static Dictionary<string, string> ReadMetadata()
        {
            // Uses UI_EnabledDisabled with an empty value in place of EditUI and DisabledValue,
            // with a default of "false". Its Template.Parameter.path is shared with
            // ExclusionDefaultReg01 to 03. Here the name is Enabled while settingName is
            // DefaultExclusionList_Enabled, so the two differ again.
            return new System.Collections.Generic.Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) {{"ObrotroCategory", @"UserProfileManager\RegistrySettings\DefaultREGExclusions"}, {"UI_EnabledDisabled", String.Empty}, {"default", "false"}, {"sv", "P=XA;P=XD;G=UPM"}, {"Template.Parameter.phase", @"$cpt:Phase.Machine"}, {"Template.Parameter.path", @"UserProfileManagerHDX\DefaultExclusionListRegistry"}, {"Template.Parameter.name", @"Enabled"}, {"Template.Parameter.settingName", @"DefaultExclusionList_Enabled"}, {"Template.EditUI", @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny"}, {"Template.InternalName", "DefaultExclusionList"}};
        }    
    }

//New setting : ExclusionDefaultReg01
    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class ExclusionDefaultReg01
    {
        private readonly Dictionary<string, object> _properties;

        public ExclusionDefaultReg01()
        {
            this._properties = new System.Collections.Generic.Dictionary<string, object>();
        }
        
        
	    [DataMember]
	    [Description("SettingParameter")]
	    public State State
	    {
            // Reading State here before it is set fails the same way as in the other types, so
            // assign it first.
            get { return (State)_properties["State"]; }
            set { _properties["State"] = value; }
	    }
        

        public void Validate()
        {
        }

        public static Dictionary<string, string> ReadMetadata()
        {
            // Matches DefaultExclusionList's table except for name, settingName and InternalName;
            // here name and settingName are both ExclusionDefaultRegistry01. All four tables point
            // at the same path, and only their name entries tell them apart.
            return new System.Collections.Generic.Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) {{"ObrotroCategory", @"UserProfileManager\RegistrySettings\DefaultREGExclusions"}, {"UI_EnabledDisabled", String.Empty}, {"default", "false"}, {"sv", "P=XA;P=XD;G=UPM"}, {"Template.Parameter.phase", @"$cpt:Phase.Machine"}, {"Template.Parameter.path", @"UserProfileManagerHDX\DefaultExclusionListRegistry"}, {"Template.Parameter.name", @"ExclusionDefaultRegistry01"}, {"Template.Parameter.settingName", @"ExclusionDefaultRegistry01"}, {"Template.EditUI", @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny"}, {"Template.InternalName", "ExclusionDefaultReg01"}};
        }    
    }

//New setting : ExclusionDefaultReg02
    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class ExclusionDefaultReg02
    {
        private readonly Dictionary<string, object> _properties;

        public ExclusionDefaultReg02()
        {
            this._properties = new System.Collections.Generic.Dictionary<string, object>();
        }
        
        
	    [DataMember]
	    [Description("SettingParameter")]
	    public State State
	    {
            get { return (State)_properties["State"]; }
            // Each numbered type keeps its own store, so setting State here does not touch
            // ExclusionDefaultReg01 or 03.
            set { _properties["State"] = value; }
	    }
        

        public void Validate()
        {
        }

        public static Dictionary<string, string> ReadMetadata()
        {
            // Differs from ExclusionDefaultReg01 only in the 02 suffix on name, settingName and
            // InternalName. InternalName equals the class name in every table in this file, so the
            // three values change together.
            return new System.Collections.Generic.Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) {{"ObrotroCategory", @"UserProfileManager\RegistrySettings\DefaultREGExclusions"}, {"UI_EnabledDisabled", String.Empty}, {"default", "false"}, {"sv", "P=XA;P=XD;G=UPM"}, {"Template.Parameter.phase", @"$cpt:Phase.Machine"}, {"Template.Parameter.path", @"UserProfileManagerHDX\DefaultExclusionListRegistry"}, {"Template.Parameter.name", @"ExclusionDefaultRegistry02"}, {"Template.Parameter.settingName", @"ExclusionDefaultRegistry02"}, {"Template.EditUI", @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny"}, {"Template.InternalName", "ExclusionDefaultReg02"}};
        }    
    }

//New setting : ExclusionDefaultReg03
    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class ExclusionDefaultReg03
    {
        private readonly Dictionary<string, object> _properties;

        public ExclusionDefaultReg03()
        {
            this._properties = new System.Collections.Generic.Dictionary<string, object>();
        }
        
        
	    [DataMember]
	    [Description("SettingParameter")]
	    public State State
	    {
            get { return (State)_properties["State"]; }
            set { _properties["State"] = value; }
	    }
        

        public void Validate()
        {
        }

        public static Dictionary<string, string> ReadMetadata()
        {
            // Last numbered registry table. With 01 to 03 and DefaultExclusionList, four tables
            // share the DefaultREGExclusions category and the same path.
            return new System.Collections.Generic.Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) {{"ObrotroCategory", @"UserProfileManager\RegistrySettings\DefaultREGExclusions"}, {"UI_EnabledDisabled", String.Empty}, {"default", "false"}, {"sv", "P=XA;P=XD;G=UPM"}, {"Template.Parameter.phase", @"$cpt:Phase.Machine"}, {"Template.Parameter.path", @"UserProfileManagerHDX\DefaultExclusionListRegistry"}, {"Template.Parameter.name", @"ExclusionDefaultRegistry03"}, {"Template.Parameter.settingName", @"ExclusionDefaultRegistry03"}, {"Template.EditUI", @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny"}, {"Template.InternalName", "ExclusionDefaultReg03"}};
        }    
    }

//New setting : Include list for registry
    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class IncludeListRegistry_Part
    {
        private readonly Dictionary<string, object> _properties;

        public IncludeListRegistry_Part(Collection<String> initialValues)
        {
            this._properties = new System.Collections.Generic.Dictionary<string, object>();
            // Same construction as ExclusionList_Part: the given collection becomes the Values
            // entry by reference.
            this._properties["Values"] = initialValues;
        }
        
        
        [DataMember]
        public StateDefault State
        {
            get { return (StateDefault)_properties["State"]; }
            set { _properties["State"] = value; }
        }
	    
        [Description("SettingParameter")]
        [DataMember]
        public Collection<String> Values
        {
            // Returns the constructor's collection. No setter exists to replace it, so any change
            // to the list goes through this shared reference.
            get { return _properties.ContainsKey("Values") ? (Collection<String>)_properties["Values"] : new Collection<String>(); }
	    }

        public void Validate()
        {
        }

        public static Dictionary<string, string> ReadMetadata()
        {
            // Sits in the RegistrySettings category under its own InclusionListRegistry subkey.
            // Its name InclusionListRegistry and its settingName IncludeListRegistry are worded
            // differently, so each lookup must use the exact key it needs.
            return new System.Collections.Generic.Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) {{"ObrotroCategory", @"UserProfileManager\RegistrySettings"}, {"default", @""}, {"EditUI", "ToggledMultilineString"}, {"DisabledValue", ""}, {"sv", "P=XA;P=XD;G=UPM"}, {"Template.Parameter.phase", @"$cpt:Phase.Machine"}, {"Template.Parameter.path", @"UserProfileManagerHDX\InclusionListRegistry"}, {"Template.Parameter.name", @"InclusionListRegistry"}, {"Template.Parameter.settingName", @"IncludeListRegistry"}, {"Template.EditUI", @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleMultiString"}, {"Template.InternalName", "IncludeListRegistry_Part"}};
        }    
    }

//New setting : LastKnownGoodRegistry
    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class LastKnownGoodRegistry
    {
        private readonly Dictionary<string, object> _properties;

        public LastKnownGoodRegistry()
        {
            this._properties = new System.Collections.Generic.Dictionary<string, object>();
        }
        
        
	    [DataMember]
	    [Description("SettingParameter")]
	    public State State
	    {
            // Throws KeyNotFoundException until State has been assigned.
            get { return (State)_properties["State"]; }
            set { _properties["State"] = value; }
	    }
        

        public void Validate()
        {
        }

        public static Dictionary<string, string> ReadMetadata()
        {
            // The only table in this file with a default of "true". Like DebugFilePath_Part it
            // uses the bare UserProfileManagerHDX path with no subkey, and here name and
            // settingName are both LastKnownGoodRegistry.
            return new System.Collections.Generic.Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) {{"ObrotroCategory", @"UserProfileManager\RegistrySettings"}, {"UI_EnabledDisabled", String.Empty}, {"default", "true"}, {"sv", "P=XA;P=XD;G=UPM"}, {"Template.Parameter.phase", @"$cpt:Phase.Machine"}, {"Template.Parameter.path", @"UserProfileManagerHDX"}, {"Template.Parameter.name", @"LastKnownGoodRegistry"}, {"Template.Parameter.settingName", @"LastKnownGoodRegistry"}, {"Template.EditUI", @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny"}, {"Template.InternalName", "LastKnownGoodRegistry"}};
        }    
    }

//New setting : Exclusions list for files
    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class ExclusionListSyncFiles_Part
    {
        private readonly Dictionary<string, object> _properties;

        public ExclusionListSyncFiles_Part(Collection<String> initialValues)
        {
            this._properties = new System.Collections.Generic.Dictionary<string, object>();
            // Third list-valued type; the collection passed in is shared, not copied, as in the
            // other two.
            this._properties["Values"] = initialValues;
        }
        
        
        [DataMember]
        public StateDefault State
        {
            get { return (StateDefault)_properties["State"]; }
            set { _properties["State"] = value; }
        }
	    
        [Description("SettingParameter")]
        [DataMember]
        public Collection<String> Values
        {
            // Yields null if the constructor was given null, since the key is always present and
            // casting a null entry succeeds.
            get { return _properties.ContainsKey("Values") ? (Collection<String>)_properties["Values"] : new Collection<String>(); }
	    }

        public void Validate()
        {
        }

        public static Dictionary<string, string> ReadMetadata()
        {
            // Placed under FileSystemSettings\FSExclusions rather than RegistrySettings. Its name
            // SyncExclusionListFiles and settingName ExclusionListSyncFiles use the same words in
            // a different order.
            return new System.Collections.Generic.Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) {{"ObrotroCategory", @"UserProfileManager\FileSystemSettings\FSExclusions"}, {"default", @""}, {"EditUI", "ToggledMultilineString"}, {"DisabledValue", ""}, {"sv", "P=XA;P=XD;G=UPM"}, {"Template.Parameter.phase", @"$cpt:Phase.Machine"}, {"Template.Parameter.path", @"UserProfileManagerHDX\SyncExclusionListFiles"}, {"Template.Parameter.name", @"SyncExclusionListFiles"}, {"Template.Parameter.settingName", @"ExclusionListSyncFiles"}, {"Template.EditUI", @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleMultiString"}, {"Template.InternalName", "ExclusionListSyncFiles_Part"}};
        }    
    }

//New setting : DefaultExclusionListSyncDir
    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class DefaultExclusionListSyncDir
    {
        private readonly Dictionary<string, object> _properties;

        public DefaultExclusionListSyncDir()
        {
            this._properties = new System.Collections.Generic.Dictionary<string, object>();
        }
        
        
	    [DataMember]
	    [Description("SettingParameter")]
	    public State State
	    {
            // Throws KeyNotFoundException if read before any assignment.
            get { return (State)_properties["State"]; }
            set { _properties["State"] = value; }
	    }
        

        public void Validate()
        {
        }

        public static Dictionary<string, string> ReadMetadata()
        {
            // Follows the layout DefaultExclusionList uses for the registry tables: name is
            // Enabled and settingName appends _Enabled to the type name. ExclusionDefaultDir01 to
            // 09 share its category and path.
            return new System.Collections.Generic.Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) {{"ObrotroCategory", @"UserProfileManager\FileSystemSettings\DefaultFSExclusions"}, {"UI_EnabledDisabled", String.Empty}, {"default", "false"}, {"sv", "P=XA;P=XD;G=UPM"}, {"Template.Parameter.phase", @"$cpt:Phase.Machine"}, {"Template.Parameter.path", @"UserProfileManagerHDX\DefaultSyncExclusionListDir"}, {"Template.Parameter.name", @"Enabled"}, {"Template.Parameter.settingName", @"DefaultExclusionListSyncDir_Enabled"}, {"Template.EditUI", @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny"}, {"Template.InternalName", "DefaultExclusionListSyncDir"}};
        }    
    }

//New setting : ExclusionDefaultDir01
    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class ExclusionDefaultDir01
    {
        private readonly Dictionary<string, object> _properties;

        public ExclusionDefaultDir01()
        {
            this._properties = new System.Collections.Generic.Dictionary<string, object>();
        }
        
        
	    [DataMember]
	    [Description("SettingParameter")]
	    public State State
	    {
            get { return (State)_properties["State"]; }
            set { _properties["State"] = value; }
	    }
        

        public void Validate()
        {
        }

        public static Dictionary<string, string> ReadMetadata()
        {
            // First of nine numbered directory tables. Each sets name and settingName to the type
            // name itself, unlike the registry tables, where the type says Reg but the name says
            // Registry.
            return new System.Collections.Generic.Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) {{"ObrotroCategory", @"UserProfileManager\FileSystemSettings\DefaultFSExclusions"}, {"UI_EnabledDisabled", String.Empty}, {"default", "false"}, {"sv", "P=XA;P=XD;G=UPM"}, {"Template.Parameter.phase", @"$cpt:Phase.Machine"}, {"Template.Parameter.path", @"UserProfileManagerHDX\DefaultSyncExclusionListDir"}, {"Template.Parameter.name", @"ExclusionDefaultDir01"}, {"Template.Parameter.settingName", @"ExclusionDefaultDir01"}, {"Template.EditUI", @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny"}, {"Template.InternalName", "ExclusionDefaultDir01"}};
        }    
    }

//New setting : ExclusionDefaultDir02
    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class ExclusionDefaultDir02
    {
        private readonly Dictionary<string, object> _properties;

        public ExclusionDefaultDir02()
        {
            this._properties = new System.Collections.Generic.Dictionary<string, object>();
        }
        
        
	    [DataMember]
	    [Description("SettingParameter")]
	    public State State
	    {
            // Stored per instance; assigning here replaces only this object's "State" entry.
            get { return (State)_properties["State"]; }
            set { _properties["State"] = value; }
	    }
        

        public void Validate()
        {
        }

        public static Dictionary<string, string> ReadMetadata()
        {
            // Only the 02 suffix differs from ExclusionDefaultDir01, and the default stays
            // "false".
            return new System.Collections.Generic.Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) {{"ObrotroCategory", @"UserProfileManager\FileSystemSettings\DefaultFSExclusions"}, {"UI_EnabledDisabled", String.Empty}, {"default", "false"}, {"sv", "P=XA;P=XD;G=UPM"}, {"Template.Parameter.phase", @"$cpt:Phase.Machine"}, {"Template.Parameter.path", @"UserProfileManagerHDX\DefaultSyncExclusionListDir"}, {"Template.Parameter.name", @"ExclusionDefaultDir02"}, {"Template.Parameter.settingName", @"ExclusionDefaultDir02"}, {"Template.EditUI", @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny"}, {"Template.InternalName", "ExclusionDefaultDir02"}};
        }    
    }

//New setting : ExclusionDefaultDir03
    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class ExclusionDefaultDir03
    {
        private readonly Dictionary<string, object> _properties;

        public ExclusionDefaultDir03()
        {
            this._properties = new System.Collections.Generic.Dictionary<string, object>();
        }
        
        
	    [DataMember]
	    [Description("SettingParameter")]
	    public State State
	    {
            // State is the only stored value, so after the first assignment later ones replace the
            // same entry.
            get { return (State)_properties["State"]; }
            set { _properties["State"] = value; }
	    }
        

        public void Validate()
        {
        }

        public static Dictionary<string, string> ReadMetadata()
        {
            // As with the other numbered tables, only name, settingName and InternalName change.
            return new System.Collections.Generic.Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) {{"ObrotroCategory", @"UserProfileManager\FileSystemSettings\DefaultFSExclusions"}, {"UI_EnabledDisabled", String.Empty}, {"default", "false"}, {"sv", "P=XA;P=XD;G=UPM"}, {"Template.Parameter.phase", @"$cpt:Phase.Machine"}, {"Template.Parameter.path", @"UserProfileManagerHDX\DefaultSyncExclusionListDir"}, {"Template.Parameter.name", @"ExclusionDefaultDir03"}, {"Template.Parameter.settingName", @"ExclusionDefaultDir03"}, {"Template.EditUI", @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny"}, {"Template.InternalName", "ExclusionDefaultDir03"}};
        }    
    }

//New setting : ExclusionDefaultDir04
    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class ExclusionDefaultDir04
    {
        private readonly Dictionary<string, object> _properties;

        public ExclusionDefaultDir04()
        {
            this._properties = new System.Collections.Generic.Dictionary<string, object>();
        }
        
        
	    [DataMember]
	    [Description("SettingParameter")]
	    public State State
	    {
            // Unboxes to State. Only the setter writes this key, so the cast never sees another
            // type.
            get { return (State)_properties["State"]; }
            set { _properties["State"] = value; }
	    }
        

        public void Validate()
        {
        }

        public static Dictionary<string, string> ReadMetadata()
        {
            // Shares SimpleAllowDeny as its Template.EditUI with every State-only type in this
            // file, while the list and string types use SimpleMultiString and SimpleString.
            return new System.Collections.Generic.Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) {{"ObrotroCategory", @"UserProfileManager\FileSystemSettings\DefaultFSExclusions"}, {"UI_EnabledDisabled", String.Empty}, {"default", "false"}, {"sv", "P=XA;P=XD;G=UPM"}, {"Template.Parameter.phase", @"$cpt:Phase.Machine"}, {"Template.Parameter.path", @"UserProfileManagerHDX\DefaultSyncExclusionListDir"}, {"Template.Parameter.name", @"ExclusionDefaultDir04"}, {"Template.Parameter.settingName", @"ExclusionDefaultDir04"}, {"Template.EditUI", @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny"}, {"Template.InternalName", "ExclusionDefaultDir04"}};
        }    
    }

//New setting : ExclusionDefaultDir05
    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class ExclusionDefaultDir05
    {
        private readonly Dictionary<string, object> _properties;

        public ExclusionDefaultDir05()
        {
            this._properties = new System.Collections.Generic.Dictionary<string, object>();
        }
        
        
	    [DataMember]
	    [Description("SettingParameter")]
	    public State State
	    {
            get { return (State)_properties["State"]; }
            set { _properties["State"] = value; }
	    }
        

        public void Validate()
        {
        }

        public static Dictionary<string, string> ReadMetadata()
        {
            // UI_EnabledDisabled is present with an empty value, matching the other State-only
            // tables; the key's presence, not its value, is what these tables share.
            return new System.Collections.Generic.Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) {{"ObrotroCategory", @"UserProfileManager\FileSystemSettings\DefaultFSExclusions"}, {"UI_EnabledDisabled", String.Empty}, {"default", "false"}, {"sv", "P=XA;P=XD;G=UPM"}, {"Template.Parameter.phase", @"$cpt:Phase.Machine"}, {"Template.Parameter.path", @"UserProfileManagerHDX\DefaultSyncExclusionListDir"}, {"Template.Parameter.name", @"ExclusionDefaultDir05"}, {"Template.Parameter.settingName", @"ExclusionDefaultDir05"}, {"Template.EditUI", @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny"}, {"Template.InternalName", "ExclusionDefaultDir05"}};
        }    
    }

//New setting : ExclusionDefaultDir06
    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class ExclusionDefaultDir06
    {
        private readonly Dictionary<string, object> _properties;

        public ExclusionDefaultDir06()
        {
            this._properties = new System.Collections.Generic.Dictionary<string, object>();
        }
        
        
	    [DataMember]
	    [Description("SettingParameter")]
	    public State State
	    {
            get { return (State)_properties["State"]; }
            set { _properties["State"] = value; }
	    }
        

        public void Validate()
        {
        }

        public static Dictionary<string, string> ReadMetadata()
        {
            // The sv and phase entries are the same strings in all nineteen tables, so a change to
            // either must be repeated in each.
            return new System.Collections.Generic.Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) {{"ObrotroCategory", @"UserProfileManager\FileSystemSettings\DefaultFSExclusions"}, {"UI_EnabledDisabled", String.Empty}, {"default", "false"}, {"sv", "P=XA;P=XD;G=UPM"}, {"Template.Parameter.phase", @"$cpt:Phase.Machine"}, {"Template.Parameter.path", @"UserProfileManagerHDX\DefaultSyncExclusionListDir"}, {"Template.Parameter.name", @"ExclusionDefaultDir06"}, {"Template.Parameter.settingName", @"ExclusionDefaultDir06"}, {"Template.EditUI", @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny"}, {"Template.InternalName", "ExclusionDefaultDir06"}};
        }    
    }

//New setting : ExclusionDefaultDir07
    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class ExclusionDefaultDir07
    {
        private readonly Dictionary<string, object> _properties;

        public ExclusionDefaultDir07()
        {
            this._properties = new System.Collections.Generic.Dictionary<string, object>();
        }
        
        
	    [DataMember]
	    [Description("SettingParameter")]
	    public State State
	    {
            get { return (State)_properties["State"]; }
            set { _properties["State"] = value; }
	    }
        

        public void Validate()
        {
        }

        public static Dictionary<string, string> ReadMetadata()
        {
            // Template.Parameter.path keeps the DefaultSyncExclusionListDir subkey shared by the
            // ten directory State tables.
            return new System.Collections.Generic.Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) {{"ObrotroCategory", @"UserProfileManager\FileSystemSettings\DefaultFSExclusions"}, {"UI_EnabledDisabled", String.Empty}, {"default", "false"}, {"sv", "P=XA;P=XD;G=UPM"}, {"Template.Parameter.phase", @"$cpt:Phase.Machine"}, {"Template.Parameter.path", @"UserProfileManagerHDX\DefaultSyncExclusionListDir"}, {"Template.Parameter.name", @"ExclusionDefaultDir07"}, {"Template.Parameter.settingName", @"ExclusionDefaultDir07"}, {"Template.EditUI", @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny"}, {"Template.InternalName", "ExclusionDefaultDir07"}};
        }    
    }

//New setting : ExclusionDefaultDir08
    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class ExclusionDefaultDir08
    {
        private readonly Dictionary<string, object> _properties;

        public ExclusionDefaultDir08()
        {
            this._properties = new System.Collections.Generic.Dictionary<string, object>();
        }
        
        
	    [DataMember]
	    [Description("SettingParameter")]
	    public State State
	    {
            // Same precondition as every State getter: assign before reading.
            get { return (State)_properties["State"]; }
            set { _properties["State"] = value; }
	    }
        

        public void Validate()
        {
        }

        public static Dictionary<string, string> ReadMetadata()
        {
            return new System.Collections.Generic.Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) {{"ObrotroCategory", @"UserProfileManager\FileSystemSettings\DefaultFSExclusions"}, {"UI_EnabledDisabled", String.Empty}, {"default", "false"}, {"sv", "P=XA;P=XD;G=UPM"}, {"Template.Parameter.phase", @"$cpt:Phase.Machine"}, {"Template.Parameter.path", @"UserProfileManagerHDX\DefaultSyncExclusionListDir"}, {"Template.Parameter.name", @"ExclusionDefaultDir08"}, {"Template.Parameter.settingName", @"ExclusionDefaultDir08"}, {"Template.EditUI", @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny"}, {"Template.InternalName", "ExclusionDefaultDir08"}};
        }    
    }

//New setting : ExclusionDefaultDir09
    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class ExclusionDefaultDir09
    {
        private readonly Dictionary<string, object> _properties;

        public ExclusionDefaultDir09()
        {
            this._properties = new System.Collections.Generic.Dictionary<string, object>();
        }
        
        
	    [DataMember]
	    [Description("SettingParameter")]
	    public State State
	    {
            get { return (State)_properties["State"]; }
            set { _properties["State"] = value; }
	    }
        

        public void Validate()
        {
        }

        public static Dictionary<string, string> ReadMetadata()
        {
            // Last numbered directory table. The nine tables differ only in the 01 to 09 suffix on
            // name, settingName and InternalName.
            return new System.Collections.Generic.Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) {{"ObrotroCategory", @"UserProfileManager\FileSystemSettings\DefaultFSExclusions"}, {"UI_EnabledDisabled", String.Empty}, {"default", "false"}, {"sv", "P=XA;P=XD;G=UPM"}, {"Template.Parameter.phase", @"$cpt:Phase.Machine"}, {"Template.Parameter.path", @"UserProfileManagerHDX\DefaultSyncExclusionListDir"}, {"Template.Parameter.name", @"ExclusionDefaultDir09"}, {"Template.Parameter.settingName", @"ExclusionDefaultDir09"}, {"Template.EditUI", @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny"}, {"Template.InternalName", "ExclusionDefaultDir09"}};
        }    
    }

}
