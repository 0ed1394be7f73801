/*
 * Defines five serializable setting parts for folder redirection of links, searches and saved
 * games, each pairing a State with a Value held in a private string-keyed dictionary. The path
 * parts carry a string Value that reads as empty until it is assigned. The searches and
 * saved-games parts carry an enum Value that reads as RedirectUncPath until it is assigned. State
 * has no such fallback, so it must be assigned before it is read. Each part's static ReadMetadata
 * builds a new case-insensitive copy of the settings listed in its doc comment on every call.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Obrotro.GroupPolicy.GpfxObjects
{
    /// <Name>
    /// FRLinksPath_Part
    /// </Name>
    ///
    /// <ObrotroCategory>
    /// UserProfileManager\FolderRedirection\FRLinks
    /// </ObrotroCategory>
    ///
    /// <settingProperties>
    /// <default></default>
    /// <editUI>ToggledString</editUI>
    /// <disabledValue></disabledValue>
    /// <sv>P=XA;P=XD;G=UPM</sv>
    /// <Template.Parameter.phase>$cpt:Phase.User</Template.Parameter.phase>
    /// <Template.Parameter.path>UserProfileManagerHDX</Template.Parameter.path>
    /// <Template.Parameter.name>FRLinksPath</Template.Parameter.name>
    /// <Template.Parameter.settingName>FRLinksPath</Template.Parameter.settingName>
    /// <Template.EditUI>Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleString</Template.EditUI>
    /// <Template.InternalName>FRLinksPath_Part</Template.InternalName>
    /// </settingProperties>
    ///
    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class FRLinksPath_Part
    {
        /// <summary>
        /// Backs both properties under the keys "State" and "Value". A key is absent until its
        /// setter first runs, and the getters test for that absence.
        /// </summary>
        private readonly Dictionary<String, Object> _properties;

        public FRLinksPath_Part()
        {
            // Starts empty, so a fresh part has neither a State entry nor a Value entry.
            _properties = new Dictionary<String, Object>();
        }
        [DataMember]
        public StateDefault State
        {
            get
            {
                // Indexes without a presence check, so reading State before its setter has run
                // throws KeyNotFoundException instead of returning a default.
                return (StateDefault)_properties["State"];
            }
            set
            {
                _properties["State"] = value;
            }
        }
        [Description("SettingParameter")]
        [DataMember]
        public String Value
        {
            get
            {
                // Falls back when the key is absent, so an unset Value reads as the empty string,
                // matching the empty "default" entry in the metadata.
                if (!_properties.ContainsKey("Value"))
                {
                    return "";
                }
                // A stored null comes back as null here, since only an absent key triggers the
                // fallback above.
                return (String)_properties["Value"];
            }
            set
            {
                // Overwrites any earlier entry, so the last assignment wins.
                _properties["Value"] = value;
            }
        }
        public void Validate()
        {
        }
        public static Dictionary<String, String> ReadMetadata()
        {
            // Builds a new dictionary per call, so a caller may change the result without
            // affecting later calls. The OrdinalIgnoreCase comparer lets a lookup such as "editui"
            // find "EditUI". Initializer entries go through Add, so adding a key that differs from
            // an existing one only by case throws ArgumentException when the method runs.
            return new Dictionary<String, String>(StringComparer.OrdinalIgnoreCase)
            {
                {"ObrotroCategory", "UserProfileManager\\FolderRedirection\\FRLinks"},
                {"default",""},
                {"EditUI","ToggledString"},
                {"DisabledValue",""},
                {"sv","P=XA;P=XD;G=UPM"},
                {"Template.Parameter.phase","$cpt:Phase.User"},
                {"Template.Parameter.path","UserProfileManagerHDX"},
                {"Template.Parameter.name","FRLinksPath"},
                {"Template.Parameter.settingName","FRLinksPath"},
                {"Template.EditUI","Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleString"},
                {"Template.InternalName","FRLinksPath_Part"}
            };
        }
    }

    /// <Name>
    /// FRSearches_Part
    /// </Name>
    ///
    /// <ObrotroCategory>
    /// UserProfileManager\FolderRedirection\FRSearches
    /// </ObrotroCategory>
    ///
    /// <settingProperties>
    /// <default>FRSearchesEnum_RedirectUncPath</default>
    /// <editUI>SimpleEnumeration</editUI>
    /// <enumerationType>FRSearchesEnum</enumerationType>
    /// <sv>P=XA;P=XD;G=UPM</sv>
    /// <Template.Parameter.phase>$cpt:Phase.User</Template.Parameter.phase>
    /// <Template.Parameter.path>UserProfileManagerHDX</Template.Parameter.path>
    /// <Template.Parameter.name>FRSearchesEnabled</Template.Parameter.name>
    /// <Template.Parameter.settingName>FRSearchesEnabled</Template.Parameter.settingName>
    /// <Template.EditUI>Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric</Template.EditUI>
    /// <Template.InternalName>FRSearches_Part</Template.InternalName>
    /// </settingProperties>
    ///
    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class FRSearches_Part
    {
        /// <summary>
        /// Uses the same keyed store as the path parts, except that the "Value" entry holds a boxed
        /// FRSearchesEnum.
        /// </summary>
        private readonly Dictionary<String, Object> _properties;

        public FRSearches_Part()
        {
            _properties = new Dictionary<String, Object>();
        }
        [DataMember]
        public StateDefault State
        {
            get
            {
                // Throws KeyNotFoundException until State has been assigned at least once.
                return (StateDefault)_properties["State"];
            }
            set
            {
                _properties["State"] = value;
            }
        }
        [Description("SettingParameter")]
        [DataMember]
        public FRSearchesEnum Value
        {
            get
            {
                // An absent Value reads as RedirectUncPath, the member that the metadata's
                // "default" entry names as FRSearchesEnum_RedirectUncPath, so the two have to
                // change together.
                if (!_properties.ContainsKey("Value"))
                {
                    return FRSearchesEnum.RedirectUncPath;
                }
                // Unboxes the entry. The dictionary is private and this typed setter is its only
                // writer of "Value", so the stored object is an FRSearchesEnum.
                return (FRSearchesEnum)_properties["Value"];
            }
            set
            {
                _properties["Value"] = value;
            }
        }
        public void Validate()
        {
        }
        public static Dictionary<String, String> ReadMetadata()
        {
            // Unlike the path parts, this list carries an "enumerationType" entry and no
            // "DisabledValue" entry, and it names "FRSearchesEnabled" as both the template
            // parameter name and the setting name.
            return new Dictionary<String, String>(StringComparer.OrdinalIgnoreCase)
            {
                {"ObrotroCategory", "UserProfileManager\\FolderRedirection\\FRSearches"},
                {"default","FRSearchesEnum_RedirectUncPath"},
                {"enumerationType","FRSearchesEnum"},
                {"EditUI","SimpleEnumeration"},
                {"sv","P=XA;P=XD;G=UPM"},
                {"Template.Parameter.phase","$cpt:Phase.User"},
                {"Template.Parameter.path","UserProfileManagerHDX"},
                {"Template.Parameter.name","FRSearchesEnabled"},
                {"Template.Parameter.settingName","FRSearchesEnabled"},
                {"Template.EditUI","Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric"},
                {"Template.InternalName","FRSearches_Part"}
            };
        }
    }

    /// <Name>
    /// FRSearchesPath_Part
    /// </Name>
    ///
    /// <ObrotroCategory>
    /// UserProfileManager\FolderRedirection\FRSearches
    /// </ObrotroCategory>
    ///
    /// <settingProperties>
    /// <default></default>
    /// <editUI>ToggledString</editUI>
    /// <disabledValue></disabledValue>
    /// <sv>P=XA;P=XD;G=UPM</sv>
    /// <Template.Parameter.phase>$cpt:Phase.User</Template.Parameter.phase>
    /// <Template.Parameter.path>UserProfileManagerHDX</Template.Parameter.path>
    /// <Template.Parameter.name>FRSearchesPath</Template.Parameter.name>
    /// <Template.Parameter.settingName>FRSearchesPath</Template.Parameter.settingName>
    /// <Template.EditUI>Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleString</Template.EditUI>
    /// <Template.InternalName>FRSearchesPath_Part</Template.InternalName>
    /// </settingProperties>
    ///
    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class FRSearchesPath_Part
    {
        /// <summary>
        /// Holds the string Value for the FRSearches category, alongside the enum part that shares
        /// that category.
        /// </summary>
        private readonly Dictionary<String, Object> _properties;

        public FRSearchesPath_Part()
        {
            _properties = new Dictionary<String, Object>();
        }
        [DataMember]
        public StateDefault State
        {
            get
            {
                // Same rule as the other parts: assign State before reading it, or this lookup
                // throws KeyNotFoundException.
                return (StateDefault)_properties["State"];
            }
            set
            {
                _properties["State"] = value;
            }
        }
        [Description("SettingParameter")]
        [DataMember]
        public String Value
        {
            get
            {
                // Example: on a new part with State set to some value and Value untouched, Value
                // reads as "" and State returns what was set.
                if (!_properties.ContainsKey("Value"))
                {
                    return "";
                }
                return (String)_properties["Value"];
            }
            set
            {
                _properties["Value"] = value;
            }
        }
        public void Validate()
        {
        }
        public static Dictionary<String, String> ReadMetadata()
        {
            // Shares its "ObrotroCategory" string with FRSearches_Part. The
            // "Template.Parameter.name" and "Template.Parameter.settingName" entries,
            // "FRSearchesPath" here and "FRSearchesEnabled" there, keep the two settings apart.
            return new Dictionary<String, String>(StringComparer.OrdinalIgnoreCase)
            {
                {"ObrotroCategory", "UserProfileManager\\FolderRedirection\\FRSearches"},
                {"default",""},
                {"EditUI","ToggledString"},
                {"DisabledValue",""},
                {"sv","P=XA;P=XD;G=UPM"},
                {"Template.Parameter.phase","$cpt:Phase.User"},
                {"Template.Parameter.path","UserProfileManagerHDX"},
                {"Template.Parameter.name","FRSearchesPath"},
                {"Template.Parameter.settingName","FRSearchesPath"},
                {"Template.EditUI","Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleString"},
                {"Template.InternalName","FRSearchesPath_Part"}
            };
        }
    }

    /// <Name>
    /// FRSavedGames_Part
    /// </Name>
    ///
    /// <ObrotroCategory>
    /// UserProfileManager\FolderRedirection\FRSavedGames
    /// </ObrotroCategory>
    ///
    /// <settingProperties>
    /// <default>FRSavedGamesEnum_RedirectUncPath</default>
    /// <editUI>SimpleEnumeration</editUI>
    /// <enumerationType>FRSavedGamesEnum</enumerationType>
    /// <sv>P=XA;P=XD;G=UPM</sv>
    /// <Template.Parameter.phase>$cpt:Phase.User</Template.Parameter.phase>
    /// <Template.Parameter.path>UserProfileManagerHDX</Template.Parameter.path>
    /// <Template.Parameter.name>FRSavedGamesEnabled</Template.Parameter.name>
    /// <Template.Parameter.settingName>FRSavedGamesEnabled</Template.Parameter.settingName>
    /// <Template.EditUI>Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric</Template.EditUI>
    /// <Template.InternalName>FRSavedGames_Part</Template.InternalName>
    /// </settingProperties>
    ///
    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class FRSavedGames_Part
    {
        /// <summary>
        /// Keyed store for the saved-games enum part, where "Value" holds a boxed FRSavedGamesEnum
        /// once it is set.
        /// </summary>
        private readonly Dictionary<String, Object> _properties;

        public FRSavedGames_Part()
        {
            _properties = new Dictionary<String, Object>();
        }
        [DataMember]
        public StateDefault State
        {
            get
            {
                // Throws KeyNotFoundException if read before the setter has stored a State.
                return (StateDefault)_properties["State"];
            }
            set
            {
                _properties["State"] = value;
            }
        }
        [Description("SettingParameter")]
        [DataMember]
        public FRSavedGamesEnum Value
        {
            get
            {
                // An absent Value reads as RedirectUncPath, which corresponds to the "default"
                // metadata entry FRSavedGamesEnum_RedirectUncPath.
                if (!_properties.ContainsKey("Value"))
                {
                    return FRSavedGamesEnum.RedirectUncPath;
                }
                // Only the typed setter below writes this key, so the unboxing cast matches the
                // stored type.
                return (FRSavedGamesEnum)_properties["Value"];
            }
            set
            {
                _properties["Value"] = value;
            }
        }
        public void Validate()
        {
        }
        public static Dictionary<String, String> ReadMetadata()
        {
            // Follows the enum layout, with "enumerationType" set to FRSavedGamesEnum and
            // "FRSavedGamesEnabled" as the parameter name and setting name. Keys are matched
            // case-insensitively, so "EDITUI" returns "SimpleEnumeration".
            return new Dictionary<String, String>(StringComparer.OrdinalIgnoreCase)
            {
                {"ObrotroCategory", "UserProfileManager\\FolderRedirection\\FRSavedGames"},
                {"default","FRSavedGamesEnum_RedirectUncPath"},
                {"enumerationType","FRSavedGamesEnum"},
                {"EditUI","SimpleEnumeration"},
                {"sv","P=XA;P=XD;G=UPM"},
                {"Template.Parameter.phase","$cpt:Phase.User"},
                {"Template.Parameter.path","UserProfileManagerHDX"},
                {"Template.Parameter.name","FRSavedGamesEnabled"},
                {"Template.Parameter.settingName","FRSavedGamesEnabled"},
                {"Template.EditUI","Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric"},
                {"Template.InternalName","FRSavedGames_Part"}
            };
        }
    }

    /// <Name>
    /// FRSavedGamesPath_Part
    /// </Name>
    ///
    /// <ObrotroCategory>
    /// UserProfileManager\FolderRedirection\FRSavedGames
    /// </ObrotroCategory>
    ///
    /// <settingProperties>
    /// <default></default>
    /// <editUI>ToggledString</editUI>
    /// <disabledValue></disabledValue>
    /// <sv>P=XA;P=XD;G=UPM</sv>
    /// <Template.Parameter.phase>$cpt:Phase.User</Template.Parameter.phase>
    /// <Template.Parameter.path>UserProfileManagerHDX</Template.Parameter.path>
    /// <Template.Parameter.name>FRSavedGamesPath</Template.Parameter.name>
    /// <Template.Parameter.settingName>FRSavedGamesPath</Template.Parameter.settingName>
    /// <Template.EditUI>Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleString</Template.EditUI>
    /// <Template.InternalName>FRSavedGamesPath_Part</Template.InternalName>
    /// </settingProperties>
    ///
    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class FRSavedGamesPath_Part
    {
        /// <summary>
        /// Keyed store for the saved-games path, whose "Value" entry holds a string once it is set.
        /// </summary>
        private readonly Dictionary<String, Object> _properties;

        public FRSavedGamesPath_Part()
        {
            _properties = new Dictionary<String, Object>();
        }
        [DataMember]
        public StateDefault State
        {
            get
            {
                // Reading State before any assignment throws KeyNotFoundException, because this
                // getter has no fallback.
                return (StateDefault)_properties["State"];
            }
            set
            {
                _properties["State"] = value;
            }
        }
        [Description("SettingParameter")]
        [DataMember]
        public String Value
        {
            get
            {
                // An absent key yields "", so a caller cannot tell an unset path from one
                // explicitly set to the empty string.
                if (!_properties.ContainsKey("Value"))
                {
                    return "";
                }
                return (String)_properties["Value"];
            }
            set
            {
                _properties["Value"] = value;
            }
        }
        public void Validate()
        {
        }
        public static Dictionary<String, String> ReadMetadata()
        {
            // Shares its "ObrotroCategory" string with FRSavedGames_Part and is told apart by the
            // "FRSavedGamesPath" parameter name and setting name. Like every other part's
            // metadata, the dictionary is rebuilt on each call.
            return new Dictionary<String, String>(StringComparer.OrdinalIgnoreCase)
            {
                {"ObrotroCategory", "UserProfileManager\\FolderRedirection\\FRSavedGames"},
                {"default",""},
                {"EditUI","ToggledString"},
                {"DisabledValue",""},
                {"sv","P=XA;P=XD;G=UPM"},
                {"Template.Parameter.phase","$cpt:Phase.User"},
                {"Template.Parameter.path","UserProfileManagerHDX"},
                {"Template.Parameter.name","FRSavedGamesPath"},
                {"Template.Parameter.settingName","FRSavedGamesPath"},
                {"Template.EditUI","Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleString"},
                {"Template.InternalName","FRSavedGamesPath_Part"}
            };
        }
    }
}
