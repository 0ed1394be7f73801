/*
 * Defines group policy setting classes that keep their data in a private string-keyed dictionary
 * and expose it through typed, data-contract properties. Every class pairs those properties with
 * an instance Validate method and a static ReadMetadata table of editor hints such as category,
 * default and template parameter names. Three shapes recur: a single string Value with length and
 * character rules, a multi-string Values list handed in at construction, and a bare State toggle;
 * one class holds an enumeration value instead. No constructor stores State, so State must be
 * assigned before it is read, including inside any Validate that checks it. Where a string or
 * enumeration getter has a fallback, the metadata "default" entry holds the same text, so the two
 * must change together.
 */
namespace Obrotro.GroupPolicy.GpfxObjects.VdaMiscellanea
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Runtime.Serialization;
    using Obrotro.GroupPolicy.GpfxObjects;

    /// <summary>
    /// Single string setting whose value must be non-blank after trimming, at most 80 characters
    /// long, and free of the nine characters in its list. The same rule appears three times in code
    /// and once as text in ReadMetadata, so all four must be kept in step.
    /// </summary>
    [DataContract]
    [System.ComponentModel.Description("ObrotroGpfxSetting")]
    public sealed class FarmName
    {
        /// <summary>
        /// Backing store for every property, keyed by property name. A key is absent until its
        /// property is first assigned, which is how the Value getter tells "never set" apart from a
        /// stored value.
        /// </summary>
        private readonly Dictionary<string, object> _properties;
        /// <summary>
        /// Starts with an empty store: Value then reads its fallback, while reading State throws
        /// KeyNotFoundException until State has been assigned.
        /// </summary>
        public FarmName()
        {
            _properties = new Dictionary<string, object>();
        }

        /// <summary>Gets or sets State</summary>
        [DataMember]
        public Obrotro.GroupPolicy.GpfxObjects.StateDefault State
        {
            // Unboxes the stored enumeration; the cast holds because only the setter below writes
            // this key, and always with a StateDefault.
            get { return (Obrotro.GroupPolicy.GpfxObjects.StateDefault)_properties["State"]; }
            set { _properties["State"] = value; }
        }

        /// <summary>Gets or sets the string value for the parameter</summary>
        [DataMember]
        [Description("SettingParameter")]
        public string Value
        {
            get
            {
                // Falls back to "Obrotro Farm" until a value is stored; this matches the
                // "default" entry in ReadMetadata, so both must change together.
                return _properties.ContainsKey("Value") ? (string)_properties["Value"] : "Obrotro Farm";
            }
            set
            {
                // Throws rather than storing, so a rejected value leaves the previous value (or
                // the "Obrotro Farm" fallback) in place. A null value fails here through the
                // null-conditional Trim before Length or IndexOfAny is reached, so those never see
                // null. A string of only spaces also fails, though spaces inside a longer name are
                // kept as given, untrimmed.
                if (string.IsNullOrEmpty(value?.Trim())
                    || value.Length > 80
                    || value.IndexOfAny(new char[] { '\\', '/', '<', '>', '\'', '"', '`', '|', '=' }) >= 0)
                {
                    // Message text comes from the typed resource property; the static Validate
                    // further down fetches the same entry by its key string instead.
                    throw new System.InvalidOperationException(Resources.VdaMiscellanea.FarmNameInvalid_ValidationMessage);
                }
                // Overwrites any earlier value; once the key exists, the getter stops returning
                // the fallback.
                _properties["Value"] = value;
            }
        }

        /// <summary>Validates the values that are within this object.</summary>
        public void Validate()
        {
            // Checks only when the setting is Enabled, so other states accept Value unchecked.
            // Reading State here throws if State was never assigned.
            if (this.State == Obrotro.GroupPolicy.GpfxObjects.StateDefault.Enabled)
            {
                // Re-applies the setter's rule to the current Value. Since the setter refuses bad
                // input and the fallback "Obrotro Farm" (12 characters, none from the list)
                // passes, this passes for any value reached through the property. Examples: "Farm
                // A" passes; an 81-character name fails on length; "A=B" fails on '='.
                if(string.IsNullOrEmpty(Value?.Trim())
                    || Value.Length > 80
                    || Value.IndexOfAny(new char[] { '\\', '/', '<', '>', '\'', '"', '`', '|', '=' }) >= 0)
                {
                    throw new System.InvalidOperationException(Resources.VdaMiscellanea.FarmNameInvalid_ValidationMessage);
                }
            }
        }

        /// <summary>Validates the given value.</summary>
        /// <param name="inputValue">The value to validate.</param>
        public static void Validate(string inputValue)
        {
            // Standalone form of the same rule, which tests text without an instance or a State.
            // Null and all-space input fail at the first test before Length is read; "x" passes,
            // and 81 characters fail.
            if(string.IsNullOrEmpty(inputValue?.Trim())
                || inputValue.Length > 80
                || inputValue.IndexOfAny(new char[] { '\\', '/', '<', '>', '\'', '"', '`', '|', '=' }) >= 0)
            {
                // Looks the message up by its key string, so renaming the resource entry needs
                // this literal changed as well as the property references above.
                throw new System.InvalidOperationException(Resources.VdaMiscellanea.ResourceManager.GetString("FarmNameInvalid_ValidationMessage"));
            }
        }

        /// <summary>Returns assembly's metadata for editors</summary>
        public static System.Collections.Generic.Dictionary<string, string> ReadMetadata()
        {
            // Builds a fresh case-insensitive table on each call, so a caller that edits the
            // result affects no other call, and "Default" finds the "default" entry. The
            // ValidationExpression entry restates the setter's rule as text, with
            // #ValueToValidate# where the checked member goes, and the ValueToValidate entry holds
            // Value. Inside the verbatim string the doubled quote is one double-quote character,
            // matching '"' in the code's list. RelatedSettings names WorkloadName, whose table
            // names FarmName in return.
            return new System.Collections.Generic.Dictionary<string, string>(System.StringComparer.OrdinalIgnoreCase) { { @"ObrotroCategory", @"PowerAndCapacityManagement" }, { @"default", @"Obrotro Farm" }, { @"ValueToValidate", @"Value" }, { @"ValidationExpression", @"string.IsNullOrEmpty(#ValueToValidate#?.Trim()) || (#ValueToValidate#.Length > 80) || #ValueToValidate#.IndexOfAny(new []{ '\\', '/', '<', '>', '\'', '""', '`', '|', '='}) >= 0" }, { @"ValidationMessage", @"Resources.VdaMiscellanea.FarmNameInvalid_ValidationMessage" }, { @"sv", @"P=XA,6.5" }, { @"RelatedSettings", @"WorkloadName" }, { @"NamePrefix", @"PCM" }, { @"Template.Parameter.phase", @"$gpfx:Phase.Machine" }, { @"Template.Parameter.path", @"XenAppPCM" }, { @"Template.Parameter.name", @"FarmName" }, { @"Template.EditUI", @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleString" }, { @"Template.InternalName", @"FarmName" } };
        }
    }

    /// <summary>
    /// Single string setting shaped like FarmName but with a looser rule: non-blank and at most 80
    /// characters, with no character list, so "A=B", which FarmName rejects, is accepted here.
    /// </summary>
    [DataContract]
    [System.ComponentModel.Description("ObrotroGpfxSetting")]
    public sealed class WorkloadName
    {
        /// <summary>
        /// Per-instance store; "Value" stays absent until the first successful assignment.
        /// </summary>
        private readonly Dictionary<string, object> _properties;
        /// <summary>
        /// Leaves State unassigned, so State must be set before State is read or Validate is
        /// called.
        /// </summary>
        public WorkloadName()
        {
            _properties = new Dictionary<string, object>();
        }

        /// <summary>Gets or sets State</summary>
        [DataMember]
        public Obrotro.GroupPolicy.GpfxObjects.StateDefault State
        {
            // Throws KeyNotFoundException if read before any assignment; otherwise unboxes the
            // stored StateDefault.
            get { return (Obrotro.GroupPolicy.GpfxObjects.StateDefault)_properties["State"]; }
            set { _properties["State"] = value; }
        }

        /// <summary>Gets or sets the string value for the parameter</summary>
        [DataMember]
        [Description("SettingParameter")]
        public string Value
        {
            get
            {
                // Returns "Unassigned" while no value is stored, the same text as the "default"
                // entry in ReadMetadata.
                return _properties.ContainsKey("Value") ? (string)_properties["Value"] : "Unassigned";
            }
            set
            {
                // Null and all-space input fail at the first test before Length is read. Spaces
                // around otherwise non-blank text are kept and count toward the limit: " Sales "
                // is stored as given with length 7.
                if(string.IsNullOrEmpty(value?.Trim())
                    || value.Length > 80)
                {
                    throw new System.InvalidOperationException(Resources.VdaMiscellanea.WorkloadNameInvalid_ValidationMessage);
                }
                // Reached only after the check passes, so a rejected assignment leaves the
                // previous value or the fallback in place.
                _properties["Value"] = value;
            }
        }

        /// <summary>Validates the values that are within this object.</summary>
        public void Validate()
        {
            // Enabled-only check; any other state skips it, and reading State throws if it was
            // never set.
            if (this.State == Obrotro.GroupPolicy.GpfxObjects.StateDefault.Enabled)
            {
                // Repeats the setter's two tests on the current Value; the fallback "Unassigned"
                // is 10 characters and passes.
                if( string.IsNullOrEmpty(Value?.Trim())
                    || Value.Length > 80)
                {
                    throw new System.InvalidOperationException(Resources.VdaMiscellanea.WorkloadNameInvalid_ValidationMessage);
                }
            }
        }

        /// <summary>Validates the given value.</summary>
        /// <param name="inputValue">The value to validate.</param>
        public static void Validate(string inputValue)
        {
            // Same two tests as the setter, usable without an instance: an 80-character name
            // passes and 81 characters fail.
            if(string.IsNullOrEmpty(inputValue?.Trim())
                || inputValue.Length > 80)
            {
                // Fetches the message by key string, so this literal must follow any rename of the
                // resource entry.
                throw new System.InvalidOperationException(Resources.VdaMiscellanea.ResourceManager.GetString("WorkloadNameInvalid_ValidationMessage"));
            }
        }

        /// <summary>Returns assembly's metadata for editors</summary>
        public static System.Collections.Generic.Dictionary<string, string> ReadMetadata()
        {
            // Fresh case-insensitive table per call. Its ValidationExpression carries the same two
            // tests as the code above and no character list, so changing the rule means changing
            // the setter, both Validate methods and this text together.
            return new System.Collections.Generic.Dictionary<string, string>(System.StringComparer.OrdinalIgnoreCase) { { @"ObrotroCategory", @"PowerAndCapacityManagement" }, { @"default", @"Unassigned" }, { @"ValueToValidate", @"Value" }, { @"ValidationExpression", @"string.IsNullOrEmpty(#ValueToValidate#?.Trim()) || (#ValueToValidate#.Length > 80)" }, { @"ValidationMessage", @"Resources.VdaMiscellanea.WorkloadNameInvalid_ValidationMessage" }, { @"sv", @"P=XA,6.5" }, { @"RelatedSettings", @"FarmName" }, { @"NamePrefix", @"PCM" }, { @"Template.Parameter.phase", @"$gpfx:Phase.Machine" }, { @"Template.Parameter.path", @"XenAppPCM" }, { @"Template.Parameter.name", @"WorkloadName" }, { @"Template.EditUI", @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleString" }, { @"Template.InternalName", @"WorkloadName" } };
        }
    }

    /// <summary>
    /// Multi-string setting whose list is supplied when the object is built. It has no value rules:
    /// Validate accepts any list, and ReadMetadata carries no validation entries.
    /// </summary>
    [DataContract]
    [System.ComponentModel.Description("ObrotroGpfxSetting")]
    public sealed class AppVServers
    {
        /// <summary>
        /// Store for State and Values; Values is written once, by the constructor, and no member
        /// replaces it.
        /// </summary>
        private readonly Dictionary<string, object> _properties;
        /// <summary>
        /// The argument is stored by reference, so later changes the caller makes to that
        /// collection show through Values; a null argument is stored and later returned as null.
        /// </summary>
        public AppVServers(Collection<string> initialValues)
        {
            _properties = new Dictionary<string, object>();
            _properties["Values"] = initialValues;
        }

        /// <summary>Gets or sets State</summary>
        [DataMember]
        public Obrotro.GroupPolicy.GpfxObjects.StateDefault State
        {
            // State is not set by the constructor; assign it before reading it.
            get { return (Obrotro.GroupPolicy.GpfxObjects.StateDefault)_properties["State"]; }
            set { _properties["State"] = value; }
        }

        /// <summary>Gets the multi-string value for the parameter.</summary>
        [DataMember]
        [Description("SettingParameter")]
        public Collection<string> Values
        {
            get
            {
                // Returns the stored reference, not a copy, so adding to or removing from the
                // returned collection edits the setting itself. With no setter, this is the only
                // way to change the list after construction.
                return _properties.ContainsKey("Values") ? (Collection<string>)_properties["Values"] : new Collection<string>();
            }
        }

        /// <summary>Validates the values that are within this object.</summary>
        public void Validate()
        {
        }

        /// <summary>Returns assembly's metadata for editors</summary>
        public static System.Collections.Generic.Dictionary<string, string> ReadMetadata()
        {
            // Fresh case-insensitive table per call. RegistryOperation holds AppendList and EditUI
            // holds SimpleMultilineString, alongside a Template.EditUI entry naming the
            // multi-string editor view.
            return new System.Collections.Generic.Dictionary<string, string>(System.StringComparer.OrdinalIgnoreCase) { { @"ObrotroCategory", @"AppV" }, { @"default", string.Empty }, { @"EditUI", @"SimpleMultilineString" }, { @"sv", @"P=XD,7.0;G=APPV;S=ConfigSlot" }, { @"RegistryOperation", @"AppendList" }, { @"NamePrefix", @"AppV" }, { @"Template.Parameter.phase", @"$gpfx:Phase.Machine" }, { @"Template.Parameter.path", @"AppV" }, { @"Template.Parameter.name", @"AppVServers" }, { @"Template.EditUI", @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleMultiString" }, { @"Template.InternalName", @"AppVServers" } };
        }
    }

    /// <summary>
    /// Multi-string setting built the same way as AppVServers: the list comes from the constructor,
    /// Values has no setter, and Validate checks nothing.
    /// </summary>
    [DataContract]
    [System.ComponentModel.Description("ObrotroGpfxSetting")]
    public sealed class ApplicationStartDetails
    {
        /// <summary>
        /// Holds State and the Values list under their property names.
        /// </summary>
        private readonly Dictionary<string, object> _properties;
        /// <summary>
        /// Stores the given collection by reference, null included; callers see their own later
        /// edits through Values.
        /// </summary>
        public ApplicationStartDetails(Collection<string> initialValues)
        {
            _properties = new Dictionary<string, object>();
            _properties["Values"] = initialValues;
        }

        /// <summary>Gets or sets State</summary>
        [DataMember]
        public Obrotro.GroupPolicy.GpfxObjects.StateDefault State
        {
            // Throws KeyNotFoundException until State has been assigned, since the constructor
            // does not seed it.
            get { return (Obrotro.GroupPolicy.GpfxObjects.StateDefault)_properties["State"]; }
            set { _properties["State"] = value; }
        }

        /// <summary>Gets the multi-string value for the parameter.</summary>
        [DataMember]
        [Description("SettingParameter")]
        public Collection<string> Values
        {
            get
            {
                // Hands back the stored collection itself, so edits to the result change this
                // setting.
                return _properties.ContainsKey("Values") ? (Collection<string>)_properties["Values"] : new Collection<string>();
            }
        }

        /// <summary>Validates the values that are within this object.</summary>
        public void Validate()
        {
        }

        /// <summary>Returns assembly's metadata for editors</summary>
        public static System.Collections.Generic.Dictionary<string, string> ReadMetadata()
        {
            // Fresh case-insensitive table per call, filed under AppLibrary. Among the AppLibrary
            // settings in this namespace the tables differ only in the sv entry and the template
            // name entries.
            return new System.Collections.Generic.Dictionary<string, string>(System.StringComparer.OrdinalIgnoreCase) { { @"ObrotroCategory", @"AppLibrary" }, { @"default", string.Empty }, { @"EditUI", @"SimpleMultilineString" }, { @"sv", @"P=XD,7.7;G=ASD;S=ConfigSlot" }, { @"RegistryOperation", @"AppendList" }, { @"NamePrefix", @"AppLibrary" }, { @"Template.Parameter.phase", @"$gpfx:Phase.Machine" }, { @"Template.Parameter.path", @"AppLibrary" }, { @"Template.Parameter.name", @"ApplicationStartDetails" }, { @"Template.EditUI", @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleMultiString" }, { @"Template.InternalName", @"ApplicationStartDetails" } };
        }
    }

    /// <summary>
    /// Multi-string setting with the same structure as ApplicationStartDetails; only its metadata
    /// differs.
    /// </summary>
    [DataContract]
    [System.ComponentModel.Description("ObrotroGpfxSetting")]
    public sealed class MsixStartDetails
    {
        /// <summary>
        /// Store for State and the constructor-supplied list.
        /// </summary>
        private readonly Dictionary<string, object> _properties;
        /// <summary>
        /// Keeps the given collection by reference, so the caller and this object share one list.
        /// </summary>
        public MsixStartDetails(Collection<string> initialValues)
        {
            _properties = new Dictionary<string, object>();
            _properties["Values"] = initialValues;
        }

        /// <summary>Gets or sets State</summary>
        [DataMember]
        public Obrotro.GroupPolicy.GpfxObjects.StateDefault State
        {
            // Must be assigned before it is read; the store has no State entry at construction.
            get { return (Obrotro.GroupPolicy.GpfxObjects.StateDefault)_properties["State"]; }
            set { _properties["State"] = value; }
        }

        /// <summary>Gets the multi-string value for the parameter.</summary>
        [DataMember]
        [Description("SettingParameter")]
        public Collection<string> Values
        {
            get
            {
                // Returns the shared list, not a copy; a null constructor argument comes back as
                // null.
                return _properties.ContainsKey("Values") ? (Collection<string>)_properties["Values"] : new Collection<string>();
            }
        }

        /// <summary>Validates the values that are within this object.</summary>
        public void Validate()
        {
        }

        /// <summary>Returns assembly's metadata for editors</summary>
        public static System.Collections.Generic.Dictionary<string, string> ReadMetadata()
        {
            // Same AppLibrary table as ApplicationStartDetails except for the sv entry and the
            // template name entries.
            return new System.Collections.Generic.Dictionary<string, string>(System.StringComparer.OrdinalIgnoreCase) { { @"ObrotroCategory", @"AppLibrary" }, { @"default", string.Empty }, { @"EditUI", @"SimpleMultilineString" }, { @"sv", @"P=XD,7.7;G=MSIX;S=ConfigSlot" }, { @"RegistryOperation", @"AppendList" }, { @"NamePrefix", @"AppLibrary" }, { @"Template.Parameter.phase", @"$gpfx:Phase.Machine" }, { @"Template.Parameter.path", @"AppLibrary" }, { @"Template.Parameter.name", @"MsixStartDetails" }, { @"Template.EditUI", @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleMultiString" }, { @"Template.InternalName", @"MsixStartDetails" } };
        }
    }

    /// <summary>
    /// Multi-string AppLibrary setting: constructor-supplied list, no setter, and a Validate that
    /// accepts any content.
    /// </summary>
    [DataContract]
    [System.ComponentModel.Description("ObrotroGpfxSetting")]
    public sealed class AppAttachStartDetails
    {
        /// <summary>
        /// Keyed store for State and Values.
        /// </summary>
        private readonly Dictionary<string, object> _properties;
        /// <summary>
        /// Stores the argument as is; edits to that collection after construction show through
        /// Values.
        /// </summary>
        public AppAttachStartDetails(Collection<string> initialValues)
        {
            _properties = new Dictionary<string, object>();
            _properties["Values"] = initialValues;
        }

        /// <summary>Gets or sets State</summary>
        [DataMember]
        public Obrotro.GroupPolicy.GpfxObjects.StateDefault State
        {
            // Unassigned until set, so reading first throws KeyNotFoundException.
            get { return (Obrotro.GroupPolicy.GpfxObjects.StateDefault)_properties["State"]; }
            set { _properties["State"] = value; }
        }

        /// <summary>Gets the multi-string value for the parameter.</summary>
        [DataMember]
        [Description("SettingParameter")]
        public Collection<string> Values
        {
            get
            {
                // Returns the stored reference, so callers edit the list in place.
                return _properties.ContainsKey("Values") ? (Collection<string>)_properties["Values"] : new Collection<string>();
            }
        }

        /// <summary>Validates the values that are within this object.</summary>
        public void Validate()
        {
        }

        /// <summary>Returns assembly's metadata for editors</summary>
        public static System.Collections.Generic.Dictionary<string, string> ReadMetadata()
        {
            // Fresh case-insensitive table per call; apart from sv and the template names it
            // matches the other AppLibrary tables.
            return new System.Collections.Generic.Dictionary<string, string>(System.StringComparer.OrdinalIgnoreCase) { { @"ObrotroCategory", @"AppLibrary" }, { @"default", string.Empty }, { @"EditUI", @"SimpleMultilineString" }, { @"sv", @"P=XD,7.7;G=MSIXAPPATTACH;S=ConfigSlot" }, { @"RegistryOperation", @"AppendList" }, { @"NamePrefix", @"AppLibrary" }, { @"Template.Parameter.phase", @"$gpfx:Phase.Machine" }, { @"Template.Parameter.path", @"AppLibrary" }, { @"Template.Parameter.name", @"AppAttachStartDetails" }, { @"Template.EditUI", @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleMultiString" }, { @"Template.InternalName", @"AppAttachStartDetails" } };
        }
    }

    /// <summary>
    /// Multi-string AppLibrary setting sharing the structure of ApplicationStartDetails.
    /// </summary>
    [DataContract]
    [System.ComponentModel.Description("ObrotroGpfxSetting")]
    public sealed class FlexAppStartDetails
    {
        /// <summary>
        /// Keyed store for State and the constructor-supplied list.
        /// </summary>
        private readonly Dictionary<string, object> _properties;
        /// <summary>
        /// The list is kept by reference, null included.
        /// </summary>
        public FlexAppStartDetails(Collection<string> initialValues)
        {
            _properties = new Dictionary<string, object>();
            _properties["Values"] = initialValues;
        }

        /// <summary>Gets or sets State</summary>
        [DataMember]
        public Obrotro.GroupPolicy.GpfxObjects.StateDefault State
        {
            // Throws until assigned, because the constructor writes only Values.
            get { return (Obrotro.GroupPolicy.GpfxObjects.StateDefault)_properties["State"]; }
            set { _properties["State"] = value; }
        }

        /// <summary>Gets the multi-string value for the parameter.</summary>
        [DataMember]
        [Description("SettingParameter")]
        public Collection<string> Values
        {
            get
            {
                // Returns the stored list itself rather than a copy.
                return _properties.ContainsKey("Values") ? (Collection<string>)_properties["Values"] : new Collection<string>();
            }
        }

        /// <summary>Validates the values that are within this object.</summary>
        public void Validate()
        {
        }

        /// <summary>Returns assembly's metadata for editors</summary>
        public static System.Collections.Generic.Dictionary<string, string> ReadMetadata()
        {
            // Same AppLibrary table layout; sv and the template names are what set it apart.
            return new System.Collections.Generic.Dictionary<string, string>(System.StringComparer.OrdinalIgnoreCase) { { @"ObrotroCategory", @"AppLibrary" }, { @"default", string.Empty }, { @"EditUI", @"SimpleMultilineString" }, { @"sv", @"P=XD,7.7;G=FlexApp;S=ConfigSlot" }, { @"RegistryOperation", @"AppendList" }, { @"NamePrefix", @"AppLibrary" }, { @"Template.Parameter.phase", @"$gpfx:Phase.Machine" }, { @"Template.Parameter.path", @"AppLibrary" }, { @"Template.Parameter.name", @"FlexAppStartDetails" }, { @"Template.EditUI", @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleMultiString" }, { @"Template.InternalName", @"FlexAppStartDetails" } };
        }
    }

    /// <summary>
    /// Multi-string AppLibrary setting; like its siblings it has no validation, so any list,
    /// including an empty one, is accepted.
    /// </summary>
    [DataContract]
    [System.ComponentModel.Description("ObrotroGpfxSetting")]
    public sealed class IsolationGroup
    {
        /// <summary>
        /// Keyed store for State and Values.
        /// </summary>
        private readonly Dictionary<string, object> _properties;
        /// <summary>
        /// Stores the caller's collection by reference, so both sides see the same edits.
        /// </summary>
        public IsolationGroup(Collection<string> initialValues)
        {
            _properties = new Dictionary<string, object>();
            _properties["Values"] = initialValues;
        }

        /// <summary>Gets or sets State</summary>
        [DataMember]
        public Obrotro.GroupPolicy.GpfxObjects.StateDefault State
        {
            // Must be assigned before it is read.
            get { return (Obrotro.GroupPolicy.GpfxObjects.StateDefault)_properties["State"]; }
            set { _properties["State"] = value; }
        }

        /// <summary>Gets the multi-string value for the parameter.</summary>
        [DataMember]
        [Description("SettingParameter")]
        public Collection<string> Values
        {
            get
            {
                // Hands back the shared list; adding to it changes the setting.
                return _properties.ContainsKey("Values") ? (Collection<string>)_properties["Values"] : new Collection<string>();
            }
        }

        /// <summary>Validates the values that are within this object.</summary>
        public void Validate()
        {
        }

        /// <summary>Returns assembly's metadata for editors</summary>
        public static System.Collections.Generic.Dictionary<string, string> ReadMetadata()
        {
            // AppLibrary table; differs from its siblings only in sv and the template name
            // entries.
            return new System.Collections.Generic.Dictionary<string, string>(System.StringComparer.OrdinalIgnoreCase) { { @"ObrotroCategory", @"AppLibrary" }, { @"default", string.Empty }, { @"EditUI", @"SimpleMultilineString" }, { @"sv", @"P=XD,7.7;G=IG;S=ConfigSlot" }, { @"RegistryOperation", @"AppendList" }, { @"NamePrefix", @"AppLibrary" }, { @"Template.Parameter.phase", @"$gpfx:Phase.Machine" }, { @"Template.Parameter.path", @"AppLibrary" }, { @"Template.Parameter.name", @"IsolationGroup" }, { @"Template.EditUI", @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleMultiString" }, { @"Template.InternalName", @"IsolationGroup" } };
        }
    }

    /// <summary>
    /// Toggle setting with no separate value: State itself carries the parameter description and is
    /// typed StateAllowed rather than StateDefault.
    /// </summary>
    [DataContract]
    [System.ComponentModel.Description("ObrotroGpfxSetting")]
    public sealed class EnableLossless
    {
        /// <summary>
        /// Holds only the "State" entry once it is set.
        /// </summary>
        private readonly Dictionary<string, object> _properties;
        /// <summary>
        /// Starts empty, so reading State before assigning it throws KeyNotFoundException.
        /// </summary>
        public EnableLossless()
        {
            _properties = new Dictionary<string, object>();
        }

        /// <summary>Gets or sets the value for the parameter.</summary>
        [DataMember]
        [Description("SettingParameter")]
        public Obrotro.GroupPolicy.GpfxObjects.StateAllowed State
        {
            // Unboxes as StateAllowed, the type the setter below always writes.
            get { return (Obrotro.GroupPolicy.GpfxObjects.StateAllowed)_properties["State"]; }
            set { _properties["State"] = value; }
        }

        /// <summary>Validates the values that are within this object.</summary>
        public void Validate()
        {
        }

        /// <summary>Returns assembly's metadata for editors</summary>
        public static System.Collections.Generic.Dictionary<string, string> ReadMetadata()
        {
            // Fresh case-insensitive table per call. Its default is "true", and its phase is
            // Phase.User, while every other setting in this namespace uses Phase.Machine.
            return new System.Collections.Generic.Dictionary<string, string>(System.StringComparer.OrdinalIgnoreCase) { { @"ObrotroCategory", @"VirtualDesktopAgent\HDX3DPro" }, { @"default", @"true" }, { @"sv", @"P=XD,5.2,5.6" }, { @"NamePrefix", @"ProGraphics" }, { @"Template.Parameter.phase", @"$gpfx:Phase.User" }, { @"Template.Parameter.path", @"HDX3DProPolicies" }, { @"Template.Parameter.name", @"EnableLossless" }, { @"Template.EditUI", @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny" }, { @"Template.InternalName", @"EnableLossless" } };
        }
    }

    /// <summary>
    /// Setting that pairs a StateDefault with a value of the CPUUsageProcessPriorityClass
    /// enumeration; Validate checks nothing.
    /// </summary>
    [DataContract]
    [System.ComponentModel.Description("ObrotroGpfxSetting")]
    public sealed class CPUUsageExcludedProcessPriority
    {
        /// <summary>
        /// Store for State and Value; "Value" is absent until the first assignment.
        /// </summary>
        private readonly Dictionary<string, object> _properties;
        /// <summary>
        /// Seeds nothing, so Value reads its fallback and State throws until set.
        /// </summary>
        public CPUUsageExcludedProcessPriority()
        {
            _properties = new Dictionary<string, object>();
        }

        /// <summary>Gets or sets State</summary>
        [DataMember]
        public Obrotro.GroupPolicy.GpfxObjects.StateDefault State
        {
            // Throws KeyNotFoundException if read before assignment.
            get { return (Obrotro.GroupPolicy.GpfxObjects.StateDefault)_properties["State"]; }
            set { _properties["State"] = value; }
        }

        /// <summary>Gets or sets the value for the parameter.</summary>
        [DataMember]
        [Description("SettingParameter")]
        public CPUUsageProcessPriorityClass Value
        {
            get
            {
                // Falls back to BelowNormalOrLow while nothing is stored, the same name as both
                // the "default" and "InitialValue" entries in ReadMetadata.
                return _properties.ContainsKey("Value") ? (CPUUsageProcessPriorityClass)_properties["Value"] : CPUUsageProcessPriorityClass.BelowNormalOrLow;
            }
            set
            {
                // Stores any value of the enumeration type without a check, including numbers that
                // match no named member.
                _properties["Value"] = value;
            }
        }

        /// <summary>Validates the values that are within this object.</summary>
        public void Validate()
        {
        }

        /// <summary>Returns assembly's metadata for editors</summary>
        public static System.Collections.Generic.Dictionary<string, string> ReadMetadata()
        {
            // Fresh case-insensitive table per call. enumerationType names the value's type;
            // DisabledValue holds Disabled; DependsOn names CPUUsage; and RelatedSettings lists
            // five setting names separated by semicolons. Template.EditUI names the SimpleNumeric
            // editor view, while EditUI holds ToggledEnumeration.
            return new System.Collections.Generic.Dictionary<string, string>(System.StringComparer.OrdinalIgnoreCase) { { @"ObrotroCategory", @"LoadManagement" }, { @"enumerationType", @"CPUUsageProcessPriorityClass" }, { @"default", @"BelowNormalOrLow" }, { @"InitialValue", @"BelowNormalOrLow" }, { @"DisabledValue", @"Disabled" }, { @"sv", @"P=XD,7.0,*,M;" }, { @"EditUI", @"ToggledEnumeration" }, { @"RelatedSettings", @"MaximumNumberOfSessions;CPUUsage;DiskUsage;MemoryUsage;MemoryUsageBaseLoad" }, { @"DependsOn", @"CPUUsage" }, { @"NamePrefix", @"LoadManagement" }, { @"Template.Parameter.phase", @"$gpfx:Phase.Machine" }, { @"Template.Parameter.path", @"LoadManagement" }, { @"Template.Parameter.name", @"CPUUsageExcludedProcessPriority" }, { @"Template.EditUI", @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric" }, { @"Template.InternalName", @"CPUUsageExcludedProcessPriority" } };
        }
    }

    /// <summary>
    /// Toggle setting whose State, typed State, is the parameter itself; it has no value and
    /// Validate checks nothing.
    /// </summary>
    [DataContract]
    [System.ComponentModel.Description("ObrotroGpfxSetting")]
    public sealed class EnhancedCompatibility
    {
        /// <summary>
        /// Holds only the "State" entry once it is assigned.
        /// </summary>
        private readonly Dictionary<string, object> _properties;
        /// <summary>
        /// Starts empty; State must be set before it is read.
        /// </summary>
        public EnhancedCompatibility()
        {
            _properties = new Dictionary<string, object>();
        }

        /// <summary>Gets or sets the value for the parameter.</summary>
        [DataMember]
        [Description("SettingParameter")]
        public Obrotro.GroupPolicy.GpfxObjects.State State
        {
            // Unboxes the stored State; throws KeyNotFoundException if nothing was stored.
            get { return (Obrotro.GroupPolicy.GpfxObjects.State)_properties["State"]; }
            set { _properties["State"] = value; }
        }

        /// <summary>Validates the values that are within this object.</summary>
        public void Validate()
        {
        }

        /// <summary>Returns assembly's metadata for editors</summary>
        public static System.Collections.Generic.Dictionary<string, string> ReadMetadata()
        {
            // Fresh case-insensitive table per call with default "false". ExternalName keeps the
            // class name, while the template name and internal name entries use
            // EnableEnhancedCompatibility, so lookups by either name must use the matching key.
            return new System.Collections.Generic.Dictionary<string, string>(System.StringComparer.OrdinalIgnoreCase) { { @"ObrotroCategory", @"VirtualIP" }, { @"default", @"false" }, { @"UI_EnabledDisabled", string.Empty }, { @"ExternalName", @"EnhancedCompatibility" }, { @"sv", @"P=XA" }, { @"NamePrefix", @"VirtualIP" }, { @"Template.Parameter.phase", @"$gpfx:Phase.Machine" }, { @"Template.Parameter.path", @"VirtualIP" }, { @"Template.Parameter.name", @"EnableEnhancedCompatibility" }, { @"Template.EditUI", @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny" }, { @"Template.InternalName", @"EnableEnhancedCompatibility" } };
        }
    }

    /// <summary>
    /// Multi-string VirtualIP setting built like AppVServers: the list comes from the constructor
    /// and Validate accepts anything.
    /// </summary>
    [DataContract]
    [System.ComponentModel.Description("ObrotroGpfxSetting")]
    public sealed class EnhancedCompatibilityPrograms
    {
        /// <summary>
        /// Store for State and the constructor-supplied list.
        /// </summary>
        private readonly Dictionary<string, object> _properties;
        /// <summary>
        /// Keeps the caller's collection by reference; a null argument is stored as null.
        /// </summary>
        public EnhancedCompatibilityPrograms(Collection<string> initialValues)
        {
            _properties = new Dictionary<string, object>();
            _properties["Values"] = initialValues;
        }

        /// <summary>Gets or sets State</summary>
        [DataMember]
        public Obrotro.GroupPolicy.GpfxObjects.StateDefault State
        {
            // Not set at construction; assign before reading.
            get { return (Obrotro.GroupPolicy.GpfxObjects.StateDefault)_properties["State"]; }
            set { _properties["State"] = value; }
        }

        /// <summary>Gets the multi-string value for the parameter.</summary>
        [DataMember]
        [Description("SettingParameter")]
        public Collection<string> Values
        {
            get
            {
                // Returns the stored reference, so edits to the result change the setting.
                return _properties.ContainsKey("Values") ? (Collection<string>)_properties["Values"] : new Collection<string>();
            }
        }

        /// <summary>Validates the values that are within this object.</summary>
        public void Validate()
        {
        }

        /// <summary>Returns assembly's metadata for editors</summary>
        public static System.Collections.Generic.Dictionary<string, string> ReadMetadata()
        {
            // ExternalName keeps the class name, while the template name entries use
            // EnhancedCompatibilityProgramsList.
            return new System.Collections.Generic.Dictionary<string, string>(System.StringComparer.OrdinalIgnoreCase) { { @"ObrotroCategory", @"VirtualIP" }, { @"default", @"" }, { @"EditUI", @"SimpleMultilineString" }, { @"ExternalName", @"EnhancedCompatibilityPrograms" }, { @"sv", @"P=XA" }, { @"NamePrefix", @"VirtualIP" }, { @"Template.Parameter.phase", @"$gpfx:Phase.Machine" }, { @"Template.Parameter.path", @"VirtualIP" }, { @"Template.Parameter.name", @"EnhancedCompatibilityProgramsList" }, { @"Template.EditUI", @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleMultiString" }, { @"Template.InternalName", @"EnhancedCompatibilityProgramsList" } };
        }
    }

    /// <summary>
    /// VirtualIP toggle shaped like EnhancedCompatibility: State, typed State, is the only
    /// property.
    /// </summary>
    [DataContract]
    [System.ComponentModel.Description("ObrotroGpfxSetting")]
    public sealed class VirtualLoopbackSupport
    {
        /// <summary>
        /// Holds only "State" after assignment.
        /// </summary>
        private readonly Dictionary<string, object> _properties;
        /// <summary>
        /// Seeds nothing, so State throws until it is set.
        /// </summary>
        public VirtualLoopbackSupport()
        {
            _properties = new Dictionary<string, object>();
        }

        /// <summary>Gets or sets the value for the parameter.</summary>
        [DataMember]
        [Description("SettingParameter")]
        public Obrotro.GroupPolicy.GpfxObjects.State State
        {
            // Unboxes the stored State value.
            get { return (Obrotro.GroupPolicy.GpfxObjects.State)_properties["State"]; }
            set { _properties["State"] = value; }
        }

        /// <summary>Validates the values that are within this object.</summary>
        public void Validate()
        {
        }

        /// <summary>Returns assembly's metadata for editors</summary>
        public static System.Collections.Generic.Dictionary<string, string> ReadMetadata()
        {
            // Fresh case-insensitive table per call with default "false". Its sv entry holds two
            // semicolon-separated parts where EnhancedCompatibility's holds one, and its template
            // names use EnableVirtualLoopbackSupport.
            return new System.Collections.Generic.Dictionary<string, string>(System.StringComparer.OrdinalIgnoreCase) { { @"ObrotroCategory", @"VirtualIP" }, { @"default", @"false" }, { @"UI_EnabledDisabled", string.Empty }, { @"ExternalName", @"VirtualLoopbackSupport" }, { @"sv", @"P=XA;P=XD,7.6,*,M" }, { @"NamePrefix", @"VirtualIP" }, { @"Template.Parameter.phase", @"$gpfx:Phase.Machine" }, { @"Template.Parameter.path", @"VirtualIP" }, { @"Template.Parameter.name", @"EnableVirtualLoopbackSupport" }, { @"Template.EditUI", @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny" }, { @"Template.InternalName", @"EnableVirtualLoopbackSupport" } };
        }
    }

    /// <summary>
    /// Multi-string VirtualIP setting paired with VirtualLoopbackSupport in naming; list supplied
    /// at construction, no validation.
    /// </summary>
    [DataContract]
    [System.ComponentModel.Description("ObrotroGpfxSetting")]
    public sealed class VirtualLoopbackPrograms
    {
        /// <summary>
        /// Store for State and Values.
        /// </summary>
        private readonly Dictionary<string, object> _properties;
        /// <summary>
        /// Stores the collection by reference, so the caller's later edits show through Values.
        /// </summary>
        public VirtualLoopbackPrograms(Collection<string> initialValues)
        {
            _properties = new Dictionary<string, object>();
            _properties["Values"] = initialValues;
        }

        /// <summary>Gets or sets State</summary>
        [DataMember]
        public Obrotro.GroupPolicy.GpfxObjects.StateDefault State
        {
            // Must be assigned before it is read.
            get { return (Obrotro.GroupPolicy.GpfxObjects.StateDefault)_properties["State"]; }
            set { _properties["State"] = value; }
        }

        /// <summary>Gets the multi-string value for the parameter.</summary>
        [DataMember]
        [Description("SettingParameter")]
        public Collection<string> Values
        {
            get
            {
                // Returns the shared list, not a copy.
                return _properties.ContainsKey("Values") ? (Collection<string>)_properties["Values"] : new Collection<string>();
            }
        }

        /// <summary>Validates the values that are within this object.</summary>
        public void Validate()
        {
        }

        /// <summary>Returns assembly's metadata for editors</summary>
        public static System.Collections.Generic.Dictionary<string, string> ReadMetadata()
        {
            // Same sv entry as VirtualLoopbackSupport; the template names use
            // VirtualLoopbackProgramsList while ExternalName keeps the class name.
            return new System.Collections.Generic.Dictionary<string, string>(System.StringComparer.OrdinalIgnoreCase) { { @"ObrotroCategory", @"VirtualIP" }, { @"default", @"" }, { @"EditUI", @"SimpleMultilineString" }, { @"ExternalName", @"VirtualLoopbackPrograms" }, { @"sv", @"P=XA;P=XD,7.6,*,M" }, { @"NamePrefix", @"VirtualIP" }, { @"Template.Parameter.phase", @"$gpfx:Phase.Machine" }, { @"Template.Parameter.path", @"VirtualIP" }, { @"Template.Parameter.name", @"VirtualLoopbackProgramsList" }, { @"Template.EditUI", @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleMultiString" }, { @"Template.InternalName", @"VirtualLoopbackProgramsList" } };
        }
    }

    /// <summary>
    /// VirtualIP toggle with State as its only property; Validate checks nothing.
    /// </summary>
    [DataContract]
    [System.ComponentModel.Description("ObrotroGpfxSetting")]
    public sealed class FilterAdapterAddresses
    {
        /// <summary>
        /// Holds only "State" once assigned.
        /// </summary>
        private readonly Dictionary<string, object> _properties;
        /// <summary>
        /// Starts empty; reading State first throws KeyNotFoundException.
        /// </summary>
        public FilterAdapterAddresses()
        {
            _properties = new Dictionary<string, object>();
        }

        /// <summary>Gets or sets the value for the parameter.</summary>
        [DataMember]
        [Description("SettingParameter")]
        public Obrotro.GroupPolicy.GpfxObjects.State State
        {
            // Unboxes the stored State value.
            get { return (Obrotro.GroupPolicy.GpfxObjects.State)_properties["State"]; }
            set { _properties["State"] = value; }
        }

        /// <summary>Validates the values that are within this object.</summary>
        public void Validate()
        {
        }

        /// <summary>Returns assembly's metadata for editors</summary>
        public static System.Collections.Generic.Dictionary<string, string> ReadMetadata()
        {
            // Fresh case-insensitive table per call with default "false". Unlike the other
            // VirtualIP toggles it has no ExternalName entry, and its template names match the
            // class name.
            return new System.Collections.Generic.Dictionary<string, string>(System.StringComparer.OrdinalIgnoreCase) { { @"ObrotroCategory", @"VirtualIP" }, { @"default", @"false" }, { @"UI_EnabledDisabled", string.Empty }, { @"sv", @"P=XA" }, { @"NamePrefix", @"VirtualIP" }, { @"Template.Parameter.phase", @"$gpfx:Phase.Machine" }, { @"Template.Parameter.path", @"VirtualIP" }, { @"Template.Parameter.name", @"FilterAdapterAddresses" }, { @"Template.EditUI", @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny" }, { @"Template.InternalName", @"FilterAdapterAddresses" } };
        }
    }
}
