/*
 * Holds typed group-policy settings, each class being one setting that keeps its parameter values
 * in a private string-keyed dictionary and exposes them through properties. The dictionary only
 * gets a key once a property is assigned, except that list settings get "Values" in their
 * constructor. Value getters fall back to a default when their key is absent, but State getters
 * index the dictionary directly and throw KeyNotFoundException until State has been set. Each
 * class also has a static ReadMetadata that builds a fresh, case-insensitive map describing the
 * setting's category, default, editor views and template parameters. The two kinds of State type
 * divide the classes into on/off settings and settings that carry a Value.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Obrotro.GroupPolicy.GpfxObjects;

namespace Obrotro.GroupPolicy.GpfxObjects
{
    /// <summary>
    /// On/off setting whose only parameter is State; it has no Value property, so the whole setting
    /// lives in the State entry of the dictionary.
    /// </summary>
    [DataContract()]
    [Description("ObrotroGpfxSetting")]
    public sealed class CPEnable
    {

        /// <summary>
        /// Backing store keyed by property name; an absent key means the property has never been
        /// assigned, which is how a getter tells "unset" from "set".
        /// </summary>
        private readonly Dictionary<string, object> _properties;

        public CPEnable()
        {
            _properties = new Dictionary<string, object>();
        }

        /// <summary>
        /// Enabled-Disabled Policy
        /// </summary>
        [DataMember()]
        [Description("SettingParameter")]
        public State State
        {
            get
            {
                // Dictionary's indexer throws KeyNotFoundException when "State" was never written,
                // so callers must assign State before reading it; unlike the Value getters in this
                // file there is no fallback.
                return (State)(_properties["State"]);
            }
            set
            {
                // Indexer assignment adds the key the first time and overwrites it after that, so
                // the last value set wins.
                _properties["State"] = value;
            }
        }

        public void Validate()
        {
        }


        /// <summary>
        /// A new dictionary is built on every call, so a caller may change the returned map without
        /// affecting later calls or other callers.
        /// </summary>
        public static Dictionary<string, string> ReadMetadata()
        {
            // OrdinalIgnoreCase makes lookups such as "template.editui" match "Template.EditUI";
            // every entry is a string, so "false" here is text, not a bool.
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase){
                {"ObrotroCategory", "UserProfileManager\\CPSettings"},
                {"UI_EnabledDisabled", string.Empty},
                {"default", "false"},
                {"sv", "P=XA;P=XD;G=UPM"},
                {"Template.Parameter.phase", "$cpt:Phase.Machine"},
                {"Template.Parameter.path", "UserProfileManagerHDX"},
                {"Template.Parameter.name", "CPEnabled"},
                {"Template.Parameter.settingName", "CPEnabled"},
                {"Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny"},
                {"Template.InternalName", "CPEnable"}
            };
        }

    }

    /// <summary>
    /// List setting whose Values collection is supplied when it is constructed; State uses
    /// StateDefault rather than the State type of the on/off settings.
    /// </summary>
    [DataContract()]
    [Description("ObrotroGpfxSetting")]
    public sealed class CPUserGroups_Part
    {

        /// <summary>
        /// Holds "Values" from construction onward and "State" once it is assigned.
        /// </summary>
        private readonly Dictionary<string, object> _properties;

        public CPUserGroups_Part(Collection<string> initialValues)
        {
            // The dictionary must exist before the next line writes into it.
            _properties = new Dictionary<string, object>();
            // Stores the caller's collection object itself, so items the caller later adds to that
            // collection appear in Values; passing null makes Values return null, because the key
            // is then present.
            _properties["Values"] = initialValues;
        }

        [DataMember()]
        public StateDefault State
        {
            get
            {
                // Throws KeyNotFoundException until State has been assigned; the stored object is
                // unboxed back to StateDefault.
                return (StateDefault)(_properties["State"]);
            }
            set
            {
                _properties["State"] = value;
            }
        }

        /// <summary>
        /// Comma-delimited list of users and groups that are allowed to enable Obrotro Profile Management. Formatted in Security Descriptor String Format
        /// </summary>
        [DataMember()]
        [Description("SettingParameter")]
        public Collection<string> Values
        {
            // There is no setter, so the contents are changed through the returned collection
            // rather than by replacing it.
            get
            {
                // Only the presence of the key is tested, not whether its value is null.
                if ((!_properties.ContainsKey("Values")))
                {
                    // A new empty collection is made on each call in this branch, so items added
                    // to it are not kept by the setting.
                    return new Collection<string>();
                }

                // Returns the same stored instance each time, so edits made through one read are
                // visible in the next.
                return (Collection<string>)(_properties["Values"]);
            }
        }

        public void Validate()
        {
        }


        /// <summary>
        /// The template path ends in the CPUserGroupList subkey, and the template name
        /// CPUserGroupList differs from the settingName CPUserGroups; both are plain strings a
        /// consumer reads separately.
        /// </summary>
        public static Dictionary<string, string> ReadMetadata()
        {
            // "default" and "DisabledValue" are both empty strings here, and "EditUI" names a
            // toggled multi-line editor alongside the SimpleMultiString template editor view.
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase){
                {"ObrotroCategory", "UserProfileManager\\CPSettings"},
                {"default", ""},
                {"EditUI", "ToggledMultilineString"},
                {"DisabledValue", ""},
                {"sv", "P=XA;P=XD;G=UPM"},
                {"Template.Parameter.phase", "$cpt:Phase.Machine"},
                {"Template.Parameter.path", "UserProfileManagerHDX\\CPUserGroupList"},
                {"Template.Parameter.name", "CPUserGroupList"},
                {"Template.Parameter.settingName", "CPUserGroups"},
                {"Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleMultiString"},
                {"Template.InternalName", "CPUserGroups_Part"}
            };
        }

    }

    /// <summary>
    /// Single-string setting carrying a path in Value next to a StateDefault State.
    /// </summary>
    [DataContract()]
    [Description("ObrotroGpfxSetting")]
    public sealed class CPSchemaPathData
    {

        private readonly Dictionary<string, object> _properties;

        public CPSchemaPathData()
        {
            _properties = new Dictionary<string, object>();
        }

        [DataMember()]
        public StateDefault State
        {
            get
            {
                // Same rule as the other State getters: reading before assignment throws
                // KeyNotFoundException.
                return (StateDefault)(_properties["State"]);
            }
            set
            {
                _properties["State"] = value;
            }
        }

        /// <summary>
        /// Path to the schema definitions folder
        /// </summary>
        [DataMember()]
        [Description("SettingParameter")]
        public string Value
        {
            get
            {
                // An unset Value reads as string.Empty; once the setter has stored null, the key
                // exists and the getter returns null instead.
                if ((!_properties.ContainsKey("Value")))
                {
                    return string.Empty;
                }

                return (string)(_properties["Value"]);
            }
            set
            {
                // The text is stored as given; no path format or existence check happens here.
                _properties["Value"] = value;
            }
        }

        public void Validate()
        {
        }

        public static Dictionary<string, string> ReadMetadata()
        {
            // The "default" entry is an empty string, matching what the Value getter returns when
            // nothing was set.
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase){
                {"ObrotroCategory", "UserProfileManager\\CPSettings"},
                {"default", ""},
                {"EditUI", "ToggledString"},
                {"DisabledValue", ""},
                {"sv", "P=XA;P=XD;G=UPM"},
                {"Template.Parameter.phase", "$cpt:Phase.Machine"},
                {"Template.Parameter.path", "UserProfileManagerHDX"},
                {"Template.Parameter.name", "CPSchemaPath"},
                {"Template.Parameter.settingName", "CPSchemaPath"},
                {"Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleString"},
                {"Template.InternalName", "CPSchemaPathData"}
            };
        }

    }

    /// <summary>
    /// Single-string setting shaped like CPSchemaPathData, with its own template name CPPath.
    /// </summary>
    [DataContract()]
    [Description("ObrotroGpfxSetting")]
    public sealed class CPPathData
    {

        private readonly Dictionary<string, object> _properties;

        public CPPathData()
        {
            _properties = new Dictionary<string, object>();
        }

        [DataMember()]
        public StateDefault State
        {
            get
            {
                // Throws KeyNotFoundException if State was never assigned.
                return (StateDefault)(_properties["State"]);
            }
            set
            {
                _properties["State"] = value;
            }
        }

        /// <summary>
        /// Add path to Officecommon.adml or OfficeMachine.adml
        /// </summary>
        [DataMember()]
        [Description("SettingParameter")]
        public string Value
        {
            get
            {
                // Falls back to string.Empty only when the key is missing, not when a null was
                // stored.
                if ((!_properties.ContainsKey("Value")))
                {
                    return string.Empty;
                }

                return (string)(_properties["Value"]);
            }
            set
            {
                // Stored unchanged; the file names mentioned in the summary are not checked here.
                _properties["Value"] = value;
            }
        }

        public void Validate()
        {
        }


        /// <summary>
        /// Shares its category, phase and template path with the other CP settings above; only the
        /// name, settingName and InternalName entries differ.
        /// </summary>
        public static Dictionary<string, string> ReadMetadata()
        {
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase){
                {"ObrotroCategory", "UserProfileManager\\CPSettings"},
                {"default", ""},
                {"EditUI", "ToggledString"},
                {"DisabledValue", ""},
                {"sv", "P=XA;P=XD;G=UPM"},
                {"Template.Parameter.phase", "$cpt:Phase.Machine"},
                {"Template.Parameter.path", "UserProfileManagerHDX"},
                {"Template.Parameter.name", "CPPath"},
                {"Template.Parameter.settingName", "CPPath"},
                {"Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleString"},
                {"Template.InternalName", "CPPathData"}
            };
        }

    }

    /// <summary>
    /// On/off setting with the same shape as CPEnable; only its metadata names differ.
    /// </summary>
    [DataContract()]
    [Description("ObrotroGpfxSetting")]
    public sealed class CPMigrationFromBaseProfileToCPStore
    {

        private readonly Dictionary<string, object> _properties;

        public CPMigrationFromBaseProfileToCPStore()
        {
            _properties = new Dictionary<string, object>();
        }

        /// <summary>
        /// Enabled-Disabled Policy
        /// </summary>
        [DataMember()]
        [Description("SettingParameter")]
        public State State
        {
            get
            {
                // Reading State before it is set throws KeyNotFoundException.
                return (State)(_properties["State"]);
            }
            set
            {
                _properties["State"] = value;
            }
        }

        public void Validate()
        {
        }


        /// <summary>
        /// "default" is the string "false", the same as the other on/off settings in this category.
        /// </summary>
        public static Dictionary<string, string> ReadMetadata()
        {
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase){
                {"ObrotroCategory", "UserProfileManager\\CPSettings"},
                {"UI_EnabledDisabled", string.Empty},
                {"default", "false"},
                {"sv", "P=XA;P=XD;G=UPM"},
                {"Template.Parameter.phase", "$cpt:Phase.Machine"},
                {"Template.Parameter.path", "UserProfileManagerHDX"},
                {"Template.Parameter.name", "CPMigrationFromBaseProfileToCPStore"},
                {"Template.Parameter.settingName", "CPMigrationFromBaseProfileToCPStore"},
                {"Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny"},
                {"Template.InternalName", "CPMigrationFromBaseProfileToCPStore"}
            };
        }

    }

    /// <summary>
    /// On/off setting placed under the XenAppOptimizationSettings category rather than CPSettings.
    /// </summary>
    [DataContract()]
    [Description("ObrotroGpfxSetting")]
    public sealed class XenAppOptimizationEnabled
    {

        private readonly Dictionary<string, object> _properties;

        public XenAppOptimizationEnabled()
        {
            _properties = new Dictionary<string, object>();
        }

        /// <summary>
        /// Enabled-Disabled Policy
        /// </summary>
        [DataMember()]
        [Description("SettingParameter")]
        public State State
        {
            get
            {
                // As elsewhere, State has no default and throws when read unset.
                return (State)(_properties["State"]);
            }
            set
            {
                _properties["State"] = value;
            }
        }

        public void Validate()
        {
        }


        /// <summary>
        /// Differs from the CP on/off settings only in category and names; the phase, template path
        /// and editor view are the same.
        /// </summary>
        public static Dictionary<string, string> ReadMetadata()
        {
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase){
                {"ObrotroCategory", "UserProfileManager\\XenAppOptimizationSettings"},
                {"UI_EnabledDisabled", string.Empty},
                {"default", "false"},
                {"sv", "P=XA;P=XD;G=UPM"},
                {"Template.Parameter.phase", "$cpt:Phase.Machine"},
                {"Template.Parameter.path", "UserProfileManagerHDX"},
                {"Template.Parameter.name", "XenAppOptimizationEnabled"},
                {"Template.Parameter.settingName", "XenAppOptimizationEnabled"},
                {"Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny"},
                {"Template.InternalName", "XenAppOptimizationEnabled"}
            };
        }

    }

    /// <summary>
    /// Path setting whose Value may contain the $root, $common and $local tokens described below.
    /// </summary>
    [DataContract()]
    [Description("ObrotroGpfxSetting")]
    public sealed class XenAppOptimizationDefinitionPathData
    {

        private readonly Dictionary<string, object> _properties;

        public XenAppOptimizationDefinitionPathData()
        {
            _properties = new Dictionary<string, object>();
        }

        [DataMember()]
        public StateDefault State
        {
            get
            {
                // Throws KeyNotFoundException until State is assigned.
                return (StateDefault)(_properties["State"]);
            }
            set
            {
                _properties["State"] = value;
            }
        }

        /// <summary>
        /// Path to the folder containing the app specific configuration files.
        /// Three environment variable strings, $root, $common and $local, are supported in this path.
        /// If specified UPM takes the app configuration files from the absolute path, for example:
        /// $root\isv; $commmon\isv
        /// </summary>
        [DataMember()]
        [Description("SettingParameter")]
        public string Value
        {
            get
            {
                // An unset path reads as string.Empty.
                if ((!_properties.ContainsKey("Value")))
                {
                    return string.Empty;
                }

                return (string)(_properties["Value"]);
            }
            set
            {
                // The text is kept as typed; nothing in this class expands $root, $common or
                // $local or splits on semicolons.
                _properties["Value"] = value;
            }
        }

        public void Validate()
        {
        }


        /// <summary>
        /// Sits in the same category as XenAppOptimizationEnabled, with a toggled string editor and
        /// an empty disabled value.
        /// </summary>
        public static Dictionary<string, string> ReadMetadata()
        {
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase){
                {"ObrotroCategory", "UserProfileManager\\XenAppOptimizationSettings"},
                {"default", ""},
                {"EditUI", "ToggledString"},
                {"DisabledValue", ""},
                {"sv", "P=XA;P=XD;G=UPM"},
                {"Template.Parameter.phase", "$cpt:Phase.Machine"},
                {"Template.Parameter.path", "UserProfileManagerHDX"},
                {"Template.Parameter.name", "XenAppOptimizationDefinitionPath"},
                {"Template.Parameter.settingName", "XenAppOptimizationDefinitionPath"},
                {"Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleString"},
                {"Template.InternalName", "XenAppOptimizationDefinitionPathData"}
            };
        }

    }

    /// <summary>
    /// List setting for file names, built with its initial Values collection like
    /// CPUserGroups_Part.
    /// </summary>
    [DataContract()]
    [Description("ObrotroGpfxSetting")]
    public sealed class SharedStoreFileInclusionList_Part
    {

        private readonly Dictionary<string, object> _properties;

        public SharedStoreFileInclusionList_Part(Collection<string> initialValues)
        {
            _properties = new Dictionary<string, object>();
            // Stores the passed collection object, not a copy, so later changes by the caller show
            // through Values; null is stored as null.
            _properties["Values"] = initialValues;
        }

        [DataMember()]
        public StateDefault State
        {
            get
            {
                // Reading State before assignment throws KeyNotFoundException.
                return (StateDefault)(_properties["State"]);
            }
            set
            {
                _properties["State"] = value;
            }
        }

        /// <summary>
        /// A list of files to store in shared store, regardless of the file size.
        /// </summary>
        [DataMember()]
        [Description("SettingParameter")]
        public Collection<string> Values
        {
            get
            {
                // Reached only if "Values" is absent; the empty collection returned then is not
                // stored.
                if ((!_properties.ContainsKey("Values")))
                {
                    return new Collection<string>();
                }

                // Returns the stored instance, which may be null if null was passed to the
                // constructor.
                return (Collection<string>)(_properties["Values"]);
            }
        }

        public void Validate()
        {
        }


        /// <summary>
        /// The template path appends the SharedStoreFileInclusionList subkey to
        /// UserProfileManagerHDX, like the CP user group list.
        /// </summary>
        public static Dictionary<string, string> ReadMetadata()
        {
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase){
                {"ObrotroCategory", "UserProfileManager\\FileDeduplicationSettings"},
                {"default", ""},
                {"EditUI", "ToggledMultilineString"},
                {"DisabledValue", ""},
                {"sv", "P=XA;P=XD;G=UPM"},
                {"Template.Parameter.phase", "$cpt:Phase.Machine"},
                {"Template.Parameter.path", "UserProfileManagerHDX\\SharedStoreFileInclusionList"},
                {"Template.Parameter.name", "SharedStoreFileInclusionList"},
                {"Template.Parameter.settingName", "SharedStoreFileInclusionList"},
                {"Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleMultiString"},
                {"Template.InternalName", "SharedStoreFileInclusionList_Part"}
            };
        }

    }

    /// <summary>
    /// Counterpart list setting for files excluded from the shared store; the summary's containment
    /// requirement is not enforced by this class.
    /// </summary>
    [DataContract()]
    [Description("ObrotroGpfxSetting")]
    public sealed class SharedStoreFileExclusionList_Part
    {

        private readonly Dictionary<string, object> _properties;

        public SharedStoreFileExclusionList_Part(Collection<string> initialValues)
        {
            _properties = new Dictionary<string, object>();
            // The caller's collection is kept by reference, so it and Values are the same object.
            _properties["Values"] = initialValues;
        }

        [DataMember()]
        public StateDefault State
        {
            get
            {
                // Throws KeyNotFoundException when State is unset.
                return (StateDefault)(_properties["State"]);
            }
            set
            {
                _properties["State"] = value;
            }
        }

        /// <summary>
        /// A list of files to exclude from shared store. Must also specify out of containment for excluded files.
        /// </summary>
        [DataMember()]
        [Description("SettingParameter")]
        public Collection<string> Values
        {
            get
            {
                if ((!_properties.ContainsKey("Values")))
                {
                    // Returns a fresh empty collection only when the key is missing; items added
                    // to it are lost.
                    return new Collection<string>();
                }

                return (Collection<string>)(_properties["Values"]);
            }
        }

        public void Validate()
        {
        }


        public static Dictionary<string, string> ReadMetadata()
        {
            // Same category and editor views as the inclusion list; the template subkey is
            // SharedStoreFileExclusionList.
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase){
                {"ObrotroCategory", "UserProfileManager\\FileDeduplicationSettings"},
                {"default", ""},
                {"EditUI", "ToggledMultilineString"},
                {"DisabledValue", ""},
                {"sv", "P=XA;P=XD;G=UPM"},
                {"Template.Parameter.phase", "$cpt:Phase.Machine"},
                {"Template.Parameter.path", "UserProfileManagerHDX\\SharedStoreFileExclusionList"},
                {"Template.Parameter.name", "SharedStoreFileExclusionList"},
                {"Template.Parameter.settingName", "SharedStoreFileExclusionList"},
                {"Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleMultiString"},
                {"Template.InternalName", "SharedStoreFileExclusionList_Part"}
            };
        }

    }

    /// <summary>
    /// Numeric setting whose only range check happens in the Value setter.
    /// </summary>
    [DataContract()]
    [Description("ObrotroGpfxSetting")]
    public sealed class SharedStoreProfileContainerFileSizeLimit_Part
    {

        private readonly Dictionary<string, object> _properties;

        public SharedStoreProfileContainerFileSizeLimit_Part()
        {
            _properties = new Dictionary<string, object>();
        }

        [DataMember()]
        public StateDefault State
        {
            get
            {
                // Throws KeyNotFoundException if State was never assigned.
                return (StateDefault)(_properties["State"]);
            }
            set
            {
                _properties["State"] = value;
            }
        }

        /// <summary>
        /// The maximum size of a profile container file to be optimized
        /// </summary>
        [DataMember()]
        [Description("SettingParameter")]
        public int Value
        {
            get
            {
                if ((!_properties.ContainsKey("Value")))
                {
                    // An unset Value reads as 256, the same number as both the "default" and
                    // "ValidationMin" metadata entries.
                    return 256;
                }

                // Unboxes the stored int; only the setter writes this key, so the stored object is
                // always an int.
                return (int)(_properties["Value"]);
            }
            set
            {

                // The range is inclusive: 255 and 1048577 throw, while 256 and 1048576 are stored.
                // The single | evaluates both comparisons, which gives the same result as || for
                // these two ints.
                if (value < 256 | value > 1048576)
                {
                    // The message text comes from the UpmSettings resource; the value is left
                    // unchanged when this throws.
                    throw new InvalidOperationException(Obrotro.GroupPolicy.GpfxObjects.Resources.UpmSettings.SharedStoreProfileContainerFileSizeLimit_Part_ValidationMessage);
                }

                // Reached only for values from 256 to 1048576.
                _properties["Value"] = value;
            }
        }

        public void Validate()
        {
        }

        public static void Validate(int inputValue)
        {
        }

        public static Dictionary<string, string> ReadMetadata()
        {
            // ValidationMin and ValidationMax are strings that must stay in step with the literals
            // in the Value setter, since nothing links the two; ValidationMessage holds the
            // resource name, not the message text.
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase){
                {"ObrotroCategory", "UserProfileManager\\FileDeduplicationSettings"},
                {"default", "256"},
                {"ValidationMin", "256"},
                {"ValidationMax", "1048576"},
                {"ValidationMessage", "Resources.UpmSettings.SharedStoreProfileContainerFileSizeLimit_Part_ValidationMessage"},
                {"sv", "P=XA;P=XD;G=UPM"},
                {"Template.Parameter.phase", "$cpt:Phase.Machine"},
                {"Template.Parameter.path", "UserProfileManagerHDX"},
                {"Template.Parameter.name", "SharedStoreProfileContainerFileSizeLimit"},
                {"Template.Parameter.settingName", "SharedStoreProfileContainerFileSizeLimit"},
                {"Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric"},
                {"Template.InternalName", "SharedStoreProfileContainerFileSizeLimit_Part"}
            };
        }

    }

    /// <summary>
    /// String setting holding access-control rules as one text value.
    /// </summary>
    [DataContract()]
    [Description("ObrotroGpfxSetting")]
    public sealed class AppAccessControl_Part
    {

        private readonly Dictionary<string, object> _properties;

        public AppAccessControl_Part()
        {
            _properties = new Dictionary<string, object>();
        }

        [DataMember()]
        public StateDefault State
        {
            get
            {
                // Reading State before it is set throws KeyNotFoundException.
                return (StateDefault)(_properties["State"]);
            }
            set
            {
                _properties["State"] = value;
            }
        }

        /// <summary>
        /// semicolon separated list of app name and app arguments to be blocked or quarantined.
        /// Basic is X;Y;Z
        /// App Name: substring of app or application name accessed
        /// App arguments: args to be considered as part of the app or application name. Comma separated
        /// If an app name matches and arg matches, the first matching rule's action will be used.
        /// If multiple app names match, the one with the longest app name will be used.
        /// App Name:cmd.exe,App Args:ping;Action=Block;BlockMessageTitle=Custom title;BlockMessageText=Custom text
        /// </summary>
        [DataMember()]
        [Description("SettingParameter")]
        public string Value
        {
            get
            {
                if ((!_properties.ContainsKey("Value")))
                {
                    // No rules configured reads as string.Empty.
                    return string.Empty;
                }

                return (string)(_properties["Value"]);
            }
            set
            {
                // The rule text is stored as given; the grammar and matching order described in
                // the summary are not parsed or enforced here.
                _properties["Value"] = value;
            }
        }

        public void Validate()
        {
        }


        public static Dictionary<string, string> ReadMetadata()
        {
            // The template name and settingName are AppAccessControlRules, while InternalName
            // matches the class name.
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase){
                {"ObrotroCategory", "UserProfileManager\\AppAccessControlSettings"},
                {"default", ""},
                {"EditUI", "ToggledString"},
                {"DisabledValue", ""},
                {"sv", "P=XA;P=XD;G=UPM"},
                {"Template.Parameter.phase", "$cpt:Phase.Machine"},
                {"Template.Parameter.path", "UserProfileManagerHDX"},
                {"Template.Parameter.name", "AppAccessControlRules"},
                {"Template.Parameter.settingName", "AppAccessControlRules"},
                {"Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleString"},
                {"Template.InternalName", "AppAccessControl_Part"}
            };
        }

    }

    /// <summary>
    /// On/off folder redirection setting; like the other on/off classes, State is its only
    /// parameter.
    /// </summary>
    [DataContract()]
    [Description("ObrotroGpfxSetting")]
    public sealed class FRAdminAccess_Part
    {

        private readonly Dictionary<string, object> _properties;

        public FRAdminAccess_Part()
        {
            _properties = new Dictionary<string, object>();
        }

        /// <summary>
        /// Enabled-Disabled Policy
        /// </summary>
        [DataMember()]
        [Description("SettingParameter")]
        public State State
        {
            get
            {
                // Throws KeyNotFoundException until State is assigned.
                return (State)(_properties["State"]);
            }
            set
            {
                _properties["State"] = value;
            }
        }

        public void Validate()
        {
        }

        public static Dictionary<string, string> ReadMetadata()
        {
            // Unlike the settings above, the phase is $cpt:Phase.User and the category is nested
            // under FolderRedirection\FRCommonSettings.
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase){
                {"ObrotroCategory", "UserProfileManager\\FolderRedirection\\FRCommonSettings"},
                {"UI_EnabledDisabled", string.Empty},
                {"default", "false"},
                {"sv", "P=XA;P=XD;G=UPM"},
                {"Template.Parameter.phase", "$cpt:Phase.User"},
                {"Template.Parameter.path", "UserProfileManagerHDX"},
                {"Template.Parameter.name", "FRAdminAccess"},
                {"Template.Parameter.settingName", "FRAdminAccess"},
                {"Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny"},
                {"Template.InternalName", "FRAdminAccess_Part"}
            };
        }

    }

    /// <summary>
    /// On/off setting in the same FRCommonSettings category and User phase as FRAdminAccess_Part.
    /// </summary>
    [DataContract()]
    [Description("ObrotroGpfxSetting")]
    public sealed class FRIncDomainName_Part
    {

        private readonly Dictionary<string, object> _properties;

        public FRIncDomainName_Part()
        {
            _properties = new Dictionary<string, object>();
        }

        /// <summary>
        /// Enabled-Disabled Policy
        /// </summary>
        [DataMember()]
        [Description("SettingParameter")]
        public State State
        {
            get
            {
                // Reading State while unset throws KeyNotFoundException.
                return (State)(_properties["State"]);
            }
            set
            {
                _properties["State"] = value;
            }
        }

        public void Validate()
        {
        }

        public static Dictionary<string, string> ReadMetadata()
        {
            // Differs from FRAdminAccess_Part only in its name, settingName and InternalName
            // entries.
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase){
                {"ObrotroCategory", "UserProfileManager\\FolderRedirection\\FRCommonSettings"},
                {"UI_EnabledDisabled", string.Empty},
                {"default", "false"},
                {"sv", "P=XA;P=XD;G=UPM"},
                {"Template.Parameter.phase", "$cpt:Phase.User"},
                {"Template.Parameter.path", "UserProfileManagerHDX"},
                {"Template.Parameter.name", "FRIncDomainName"},
                {"Template.Parameter.settingName", "FRIncDomainName"},
                {"Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny"},
                {"Template.InternalName", "FRIncDomainName_Part"}
            };
        }

    }

    /// <summary>
    /// Enumeration setting choosing where the Application Data folder is redirected; its path is
    /// held separately in FRAppDataPath_Part, which shares the FRAppData category.
    /// </summary>
    [DataContract()]
    [Description("ObrotroGpfxSetting")]
    public sealed class FRAppData_Part
    {

        private readonly Dictionary<string, object> _properties;

        public FRAppData_Part()
        {
            _properties = new Dictionary<string, object>();
        }

        [DataMember()]
        public StateDefault State
        {
            get
            {
                // Throws KeyNotFoundException if State was never set.
                return (StateDefault)(_properties["State"]);
            }
            set
            {
                _properties["State"] = value;
            }
        }

        /// <summary>
        /// Set location where Application Data folder will be redirected
        /// </summary>
        [DataMember()]
        [Description("SettingParameter")]
        public FRAppDataEnum Value
        {
            get
            {
                if ((!_properties.ContainsKey("Value")))
                {
                    // An unset Value reads as RedirectUncPath, which the metadata "default" entry
                    // spells as the enum type name, an underscore and the member name.
                    return FRAppDataEnum.RedirectUncPath;
                }

                return (FRAppDataEnum)(_properties["Value"]);
            }
            set
            {
                // The setter accepts any FRAppDataEnum value, including an int cast to the enum
                // that names no member; no Enum.IsDefined check is made.
                _properties["Value"] = value;
            }
        }

        public void Validate()
        {
        }

        public static Dictionary<string, string> ReadMetadata()
        {
            // "enumerationType" names FRAppDataEnum as a string, and the template name
            // FRAppDataEnabled differs from the class name.
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase){
                {"ObrotroCategory", "UserProfileManager\\FolderRedirection\\FRAppData"},
                {"default", "FRAppDataEnum_RedirectUncPath"},
                {"enumerationType", "FRAppDataEnum"},
                {"EditUI", "SimpleEnumeration"},
                {"sv", "P=XA;P=XD;G=UPM"},
                {"Template.Parameter.phase", "$cpt:Phase.User"},
                {"Template.Parameter.path", "UserProfileManagerHDX"},
                {"Template.Parameter.name", "FRAppDataEnabled"},
                {"Template.Parameter.settingName", "FRAppDataEnabled"},
                {"Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric"},
                {"Template.InternalName", "FRAppData_Part"}
            };
        }

    }

    /// <summary>
    /// Path companion to FRAppData_Part, holding the AppData target as a string in the same
    /// category.
    /// </summary>
    [DataContract()]
    [Description("ObrotroGpfxSetting")]
    public sealed class FRAppDataPath_Part
    {

        private readonly Dictionary<string, object> _properties;

        public FRAppDataPath_Part()
        {
            _properties = new Dictionary<string, object>();
        }

        [DataMember()]
        public StateDefault State
        {
            get
            {
                // Throws KeyNotFoundException until State is assigned.
                return (StateDefault)(_properties["State"]);
            }
            set
            {
                _properties["State"] = value;
            }
        }

        /// <summary>
        /// Path to AppData folder
        /// </summary>
        [DataMember()]
        [Description("SettingParameter")]
        public string Value
        {
            get
            {
                if ((!_properties.ContainsKey("Value")))
                {
                    // An unset path reads as string.Empty.
                    return string.Empty;
                }

                return (string)(_properties["Value"]);
            }
            set
            {
                // Stored unchanged; whether the path is a UNC path is not checked here.
                _properties["Value"] = value;
            }
        }

        public void Validate()
        {
        }

        public static Dictionary<string, string> ReadMetadata()
        {
            // Uses the toggled string editor with an empty disabled value, like the other path
            // settings.
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase){
                {"ObrotroCategory", "UserProfileManager\\FolderRedirection\\FRAppData"},
                {"default", ""},
                {"EditUI", "ToggledString"},
                {"DisabledValue", ""},
                {"sv", "P=XA;P=XD;G=UPM"},
                {"Template.Parameter.phase", "$cpt:Phase.User"},
                {"Template.Parameter.path", "UserProfileManagerHDX"},
                {"Template.Parameter.name", "FRAppDataPath"},
                {"Template.Parameter.settingName", "FRAppDataPath"},
                {"Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleString"},
                {"Template.InternalName", "FRAppDataPath_Part"}
            };
        }

    }

    /// <summary>
    /// Enumeration setting for the Desktop redirection target, built the same way as FRAppData_Part
    /// with FRDesktopEnum.
    /// </summary>
    [DataContract()]
    [Description("ObrotroGpfxSetting")]
    public sealed class FRDesktop_Part
    {

        private readonly Dictionary<string, object> _properties;

        public FRDesktop_Part()
        {
            _properties = new Dictionary<string, object>();
        }

        [DataMember()]
        public StateDefault State
        {
            get
            {
                // Reading State before assignment throws KeyNotFoundException.
                return (StateDefault)(_properties["State"]);
            }
            set
            {
                _properties["State"] = value;
            }
        }

        /// <summary>
        /// Set location where Desktop folder will be redirected
        /// </summary>
        [DataMember()]
        [Description("SettingParameter")]
        public FRDesktopEnum Value
        {
            get
            {
                if ((!_properties.ContainsKey("Value")))
                {
                    // An unset Value reads as RedirectUncPath, matching
                    // "FRDesktopEnum_RedirectUncPath" in the metadata.
                    return FRDesktopEnum.RedirectUncPath;
                }

                return (FRDesktopEnum)(_properties["Value"]);
            }
            set
            {
                // Any FRDesktopEnum value is stored as given, with no check that it names a
                // defined member.
                _properties["Value"] = value;
            }
        }

        public void Validate()
        {
        }

        public static Dictionary<string, string> ReadMetadata()
        {
            // The category is FolderRedirection\FRDesktop, shared with FRDesktopPath_Part, and the
            // template name is FRDesktopEnabled.
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase){
                {"ObrotroCategory", "UserProfileManager\\FolderRedirection\\FRDesktop"},
                {"default", "FRDesktopEnum_RedirectUncPath"},
                {"enumerationType", "FRDesktopEnum"},
                {"EditUI", "SimpleEnumeration"},
                {"sv", "P=XA;P=XD;G=UPM"},
                {"Template.Parameter.phase", "$cpt:Phase.User"},
                {"Template.Parameter.path", "UserProfileManagerHDX"},
                {"Template.Parameter.name", "FRDesktopEnabled"},
                {"Template.Parameter.settingName", "FRDesktopEnabled"},
                {"Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric"},
                {"Template.InternalName", "FRDesktop_Part"}
            };
        }

    }

    /// <summary>
    /// Path companion to FRDesktop_Part, holding the Desktop target as a string.
    /// </summary>
    [DataContract()]
    [Description("ObrotroGpfxSetting")]
    public sealed class FRDesktopPath_Part
    {

        private readonly Dictionary<string, object> _properties;

        public FRDesktopPath_Part()
        {
            _properties = new Dictionary<string, object>();
        }

        [DataMember()]
        public StateDefault State
        {
            get
            {
                // Throws KeyNotFoundException when State is unset.
                return (StateDefault)(_properties["State"]);
            }
            set
            {
                _properties["State"] = value;
            }
        }

        /// <summary>
        /// Path to Desktop folder
        /// </summary>
        [DataMember()]
        [Description("SettingParameter")]
        public string Value
        {
            get
            {
                if ((!_properties.ContainsKey("Value")))
                {
                    // An unset path reads as string.Empty; a stored null is returned as null.
                    return string.Empty;
                }

                return (string)(_properties["Value"]);
            }
            set
            {
                // The path text is stored as given.
                _properties["Value"] = value;
            }
        }

        public void Validate()
        {
        }

        /// <summary>
        /// Mirrors the FRAppDataPath_Part metadata with FRDesktop names; the phase is
        /// $cpt:Phase.User like the other folder redirection settings.
        /// </summary>
        public static Dictionary<string, string> ReadMetadata()
        {
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase){
                {"ObrotroCategory", "UserProfileManager\\FolderRedirection\\FRDesktop"},
                {"default", ""},
                {"EditUI", "ToggledString"},
                {"DisabledValue", ""},
                {"sv", "P=XA;P=XD;G=UPM"},
                {"Template.Parameter.phase", "$cpt:Phase.User"},
                {"Template.Parameter.path", "UserProfileManagerHDX"},
                {"Template.Parameter.name", "FRDesktopPath"},
                {"Template.Parameter.settingName", "FRDesktopPath"},
                {"Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleString"},
                {"Template.InternalName", "FRDesktopPath_Part"}
            };
        }

    }

}
