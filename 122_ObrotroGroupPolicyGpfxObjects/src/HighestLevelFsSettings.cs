using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.Serialization;

using Obrotro.GroupPolicy.GpfxObjects;
using UIResources = Obrotro.GroupPolicy.GpfxObjects.Resources.UpmSettings;

#pragma warning disable 1591

namespace Obrotro.GroupPolicy.GpfxObjects
{
    #region Classes

    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class ExclusionDefaultDir29
    {
        private readonly Dictionary<string, Object> _properties;

        /// <summary>
        /// Starts with no entries, so State must be assigned before it is read.
        /// </summary>
        public ExclusionDefaultDir29()
        {
            _properties = new Dictionary<string, Object>();
        }

        /// <summary>
        /// Enabled/Disabled
        /// </summary>
        [Description("SettingParameter")]
        [DataMember]
        public State State
        {
            // Reading State before it has been set throws KeyNotFoundException, because the
            // constructor leaves the dictionary empty and the getter does no ContainsKey check.
            get { return (State)_properties["State"]; }
            set { _properties["State"] = value; }
        }

        public void Validate()
        {
        }

        /// <summary>
        /// Used to read metadata from the DLL, because the PSS cmdlet may never see an object instantiated with values, that is, it will never be able to read the metadata attributes defined on properties.
        /// </summary>
        public static Dictionary<String, String> ReadMetadata()
        {
            // The dictionary compares keys with OrdinalIgnoreCase, so a lookup of "DEFAULT" finds
            // "default". Adding two keys that differ only in case would throw ArgumentException
            // when this initializer runs.
            return new Dictionary<String, String>(StringComparer.OrdinalIgnoreCase) {
                { "ObrotroCategory", @"UserProfileManager\FileSystemSettings\DefaultFSExclusions" },
                { "UI_EnabledDisabled", String.Empty },
                { "default", @"false" },
                { "sv", @"P=XA;P=XD;G=UPM" },
                { "Template.Parameter.phase", @"$cpt:Phase.Machine" },
                { "Template.Parameter.path", @"UserProfileManagerHDX\DefaultSyncExclusionListDir" },
                { "Template.Parameter.name", @"ExclusionDefaultDir29" },
                { "Template.Parameter.settingName", @"ExclusionDefaultDir29" },
                { "Template.EditUI", @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny" },
                { "Template.InternalName", @"ExclusionDefaultDir29" },
            };
        }

    } // class ExclusionDefaultDir29

    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class ExclusionDefaultDir30
    {
        private readonly Dictionary<string, Object> _properties;

        public ExclusionDefaultDir30()
        {
            _properties = new Dictionary<string, Object>();
        }

        /// <summary>
        /// Enabled/Disabled
        /// </summary>
        [Description("SettingParameter")]
        [DataMember]
        public State State
        {
            get { return (State)_properties["State"]; }
            set { _properties["State"] = value; }
        }

        public void Validate()
        {
        }

        /// <summary>
        /// Used to read metadata from the DLL, because the PSS cmdlet may never see an object instantiated with values, that is, it will never be able to read the metadata attributes defined on properties.
        /// </summary>
        public static Dictionary<String, String> ReadMetadata()
        {
            // Identical to ExclusionDefaultDir29's metadata except for the name entries; both
            // share the same category and registry path.
            return new Dictionary<String, String>(StringComparer.OrdinalIgnoreCase) {
                { "ObrotroCategory", @"UserProfileManager\FileSystemSettings\DefaultFSExclusions" },
                { "UI_EnabledDisabled", String.Empty },
                { "default", @"false" },
                { "sv", @"P=XA;P=XD;G=UPM" },
                { "Template.Parameter.phase", @"$cpt:Phase.Machine" },
                { "Template.Parameter.path", @"UserProfileManagerHDX\DefaultSyncExclusionListDir" },
                { "Template.Parameter.name", @"ExclusionDefaultDir30" },
                { "Template.Parameter.settingName", @"ExclusionDefaultDir30" },
                { "Template.EditUI", @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny" },
                { "Template.InternalName", @"ExclusionDefaultDir30" },
            };
        }

    } // class ExclusionDefaultDir30

    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class ExclusionListSyncDir_Part
    {
        private readonly Dictionary<string, Object> _properties;

        /// <summary>
        /// The collection passed in is stored as given, so later changes the caller makes to it
        /// show up in Values. A null argument is stored as null, and Values then returns null
        /// rather than an empty collection.
        /// </summary>
        public ExclusionListSyncDir_Part(Collection<String> initialValues)
        {
            _properties = new Dictionary<string, object>();

            _properties[@"Values"] = initialValues;
        }

        /// <summary>
        /// Enabled/Disabled
        /// </summary>
        [DataMember]
        public StateDefault State
        {
            // StateDefault is read with no ContainsKey check, so reading it before it is assigned
            // throws KeyNotFoundException.
            get { return (StateDefault)_properties["State"]; }
            set { _properties["State"] = value; }
        }

        /// <summary>
        /// Values
        /// </summary>
        [Description("SettingParameter")]
        [DataMember]
        public Collection<String> Values
        {
            // The empty-collection fallback is only reached if the "Values" key is absent, which
            // the constructor never allows; because it is a new instance each time, items added to
            // it are discarded.
            get { return _properties.ContainsKey(@"Values") ? (Collection<String>)_properties[@"Values"] : new Collection<String>(); }
        }

        public void Validate()
        {
        }

        /// <summary>
        /// Used to read metadata from the DLL, because the PSS cmdlet may never see an object instantiated with values, that is, it will never be able to read the metadata attributes defined on properties.
        /// </summary>
        public static Dictionary<String, String> ReadMetadata()
        {
            // "Template.Parameter.name" differs from "Template.Parameter.settingName" and
            // "Template.InternalName" here, so the three are separate keys and cannot be derived
            // from one another.
            return new Dictionary<String, String>(StringComparer.OrdinalIgnoreCase) {
                { "ObrotroCategory", @"UserProfileManager\FileSystemSettings\FSExclusions" },
                { "default", @"" },
                { "EditUI", @"ToggledMultilineString" },
                { "DisabledValue", @"" },
                { "sv", @"P=XA;P=XD;G=UPM" },
                { "Template.Parameter.phase", @"$cpt:Phase.Machine" },
                { "Template.Parameter.path", @"UserProfileManagerHDX\SyncExclusionListDir" },
                { "Template.Parameter.name", @"SyncExclusionListDir" },
                { "Template.Parameter.settingName", @"ExclusionListSyncDir" },
                { "Template.EditUI", @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleMultiString" },
                { "Template.InternalName", @"ExclusionListSyncDir_Part" },
            };
        }

    } // class ExclusionListSyncDir_Part

    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class LogonExclusionCheck_Part
    {
        private readonly Dictionary<string, Object> _properties;

        public LogonExclusionCheck_Part()
        {
            _properties = new Dictionary<string, object>();
        }

        /// <summary>
        /// Enabled/Disabled
        /// </summary>
        [DataMember]
        public StateDefault State
        {
            get { return (StateDefault)_properties["State"]; }
            set { _properties["State"] = value; }
        }

        /// <summary>
        /// Values
        /// </summary>
        [Description("SettingParameter")]
        [DataMember]
        public LogonExclusionCheckEnum Value
        {
            // Falls back to LogonExclusionCheckEnum.Disable when unset, matching the "default"
            // entry of "LogonExclusionCheckEnum_Disable" in ReadMetadata.
            get { return _properties.ContainsKey(@"Value") ? (LogonExclusionCheckEnum)_properties[@"Value"] : LogonExclusionCheckEnum.Disable; }
            // No range check: any LogonExclusionCheckEnum value, including an undefined numeric
            // cast, is stored as given.
            set { _properties[@"Value"] = value; }
        }

        public void Validate()
        {
        }

        /// <summary>
        /// Used to read metadata from the DLL, because the PSS cmdlet may never see an object instantiated with values, that is, it will never be able to read the metadata attributes defined on properties.
        /// </summary>
        public static Dictionary<String, String> ReadMetadata()
        {
            // "EditUI" names an enumeration editor while "Template.EditUI" names a numeric view;
            // these are separate keys and are read independently.
            return new Dictionary<String, String>(StringComparer.OrdinalIgnoreCase) {
                { "ObrotroCategory", @"UserProfileManager\FileSystemSettings" },
                { "default", @"LogonExclusionCheckEnum_Disable" },
                { "enumerationType", @"LogonExclusionCheckEnum" },
                { "EditUI", @"SimpleEnumeration" },
                { "sv", @"P=XA;P=XD;G=UPM" },
                { "Template.Parameter.phase", @"$cpt:Phase.Machine" },
                { "Template.Parameter.path", @"UserProfileManagerHDX" },
                { "Template.Parameter.name", @"LogonExclusionCheck" },
                { "Template.Parameter.settingName", @"LogonExclusionCheck" },
                { "Template.EditUI", @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric" },
                { "Template.InternalName", @"LogonExclusionCheck_Part" },
            };
        }

    } // class LogonExclusionCheck_Part

    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class LargeFileHandlingList_Part
    {
        private readonly Dictionary<string, Object> _properties;

        /// <summary>
        /// Stores the caller's collection itself; a null argument makes Values return null.
        /// </summary>
        public LargeFileHandlingList_Part(Collection<String> initialValues)
        {
            _properties = new Dictionary<string, object>();

            _properties[@"Values"] = initialValues;
        }

        /// <summary>
        /// Enabled/Disabled
        /// </summary>
        [DataMember]
        public StateDefault State
        {
            get { return (StateDefault)_properties["State"]; }
            set { _properties["State"] = value; }
        }

        /// <summary>
        /// Values
        /// </summary>
        [Description("SettingParameter")]
        [DataMember]
        public Collection<String> Values
        {
            get { return _properties.ContainsKey(@"Values") ? (Collection<String>)_properties[@"Values"] : new Collection<String>(); }
        }

        public void Validate()
        {
        }

        /// <summary>
        /// Used to read metadata from the DLL, because the PSS cmdlet may never see an object instantiated with values, that is, it will never be able to read the metadata attributes defined on properties.
        /// </summary>
        public static Dictionary<String, String> ReadMetadata()
        {
            return new Dictionary<String, String>(StringComparer.OrdinalIgnoreCase) {
                { "ObrotroCategory", @"UserProfileManager\FileSystemSettings" },
                { "default", @"" },
                { "EditUI", @"ToggledMultilineString" },
                { "DisabledValue", @"" },
                { "sv", @"P=XA;P=XD;G=UPM" },
                { "Template.Parameter.phase", @"$cpt:Phase.Machine" },
                { "Template.Parameter.path", @"UserProfileManagerHDX\LargeFileHandlingList" },
                { "Template.Parameter.name", @"LargeFileHandlingList" },
                { "Template.Parameter.settingName", @"LargeFileHandlingList" },
                { "Template.EditUI", @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleMultiString" },
                { "Template.InternalName", @"LargeFileHandlingList_Part" },
            };
        }

    } // class LargeFileHandlingList_Part

    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class SyncDirList_Part
    {
        private readonly Dictionary<string, Object> _properties;

        /// <summary>
        /// Stores the caller's collection itself; a null argument makes Values return null.
        /// </summary>
        public SyncDirList_Part(Collection<String> initialValues)
        {
            _properties = new Dictionary<string, object>();

            _properties[@"Values"] = initialValues;
        }

        /// <summary>
        /// Enabled/Disabled
        /// </summary>
        [DataMember]
        public StateDefault State
        {
            get { return (StateDefault)_properties["State"]; }
            set { _properties["State"] = value; }
        }

        /// <summary>
        /// Values
        /// </summary>
        [Description("SettingParameter")]
        [DataMember]
        public Collection<String> Values
        {
            get { return _properties.ContainsKey(@"Values") ? (Collection<String>)_properties[@"Values"] : new Collection<String>(); }
        }

        public void Validate()
        {
        }

        /// <summary>
        /// Used to read metadata from the DLL, because the PSS cmdlet may never see an object instantiated with values, that is, it will never be able to read the metadata attributes defined on properties.
        /// </summary>
        public static Dictionary<String, String> ReadMetadata()
        {
            return new Dictionary<String, String>(StringComparer.OrdinalIgnoreCase) {
                { "ObrotroCategory", @"UserProfileManager\FileSystemSettings\FSSynchronization" },
                { "default", @"" },
                { "EditUI", @"ToggledMultilineString" },
                { "DisabledValue", @"" },
                { "sv", @"P=XA;P=XD;G=UPM" },
                { "Template.Parameter.phase", @"$cpt:Phase.Machine" },
                { "Template.Parameter.path", @"UserProfileManagerHDX\SyncDirList" },
                { "Template.Parameter.name", @"SyncDirList" },
                { "Template.Parameter.settingName", @"SyncDirList" },
                { "Template.EditUI", @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleMultiString" },
                { "Template.InternalName", @"SyncDirList_Part" },
            };
        }

    } // class SyncDirList_Part

    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class SyncFileList_Part
    {
        private readonly Dictionary<string, Object> _properties;

        /// <summary>
        /// Stores the caller's collection itself; a null argument makes Values return null.
        /// </summary>
        public SyncFileList_Part(Collection<String> initialValues)
        {
            _properties = new Dictionary<string, object>();

            _properties[@"Values"] = initialValues;
        }

        /// <summary>
        /// Enabled/Disabled
        /// </summary>
        [DataMember]
        public StateDefault State
        {
            get { return (StateDefault)_properties["State"]; }
            set { _properties["State"] = value; }
        }

        /// <summary>
        /// Values
        /// </summary>
        [Description("SettingParameter")]
        [DataMember]
        public Collection<String> Values
        {
            get { return _properties.ContainsKey(@"Values") ? (Collection<String>)_properties[@"Values"] : new Collection<String>(); }
        }

        public void Validate()
        {
        }

        /// <summary>
        /// Used to read metadata from the DLL, because the PSS cmdlet may never see an object instantiated with values, that is, it will never be able to read the metadata attributes defined on properties.
        /// </summary>
        public static Dictionary<String, String> ReadMetadata()
        {
            return new Dictionary<String, String>(StringComparer.OrdinalIgnoreCase) {
                { "ObrotroCategory", @"UserProfileManager\FileSystemSettings\FSSynchronization" },
                { "default", @"" },
                { "EditUI", @"ToggledMultilineString" },
                { "DisabledValue", @"" },
                { "sv", @"P=XA;P=XD;G=UPM" },
                { "Template.Parameter.phase", @"$cpt:Phase.Machine" },
                { "Template.Parameter.path", @"UserProfileManagerHDX\SyncFileList" },
                { "Template.Parameter.name", @"SyncFileList" },
                { "Template.Parameter.settingName", @"SyncFileList" },
                { "Template.EditUI", @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleMultiString" },
                { "Template.InternalName", @"SyncFileList_Part" },
            };
        }

    } // class SyncFileList_Part

    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class MirrorFoldersList_Part
    {
        private readonly Dictionary<string, Object> _properties;

        /// <summary>
        /// Stores the caller's collection itself; a null argument makes Values return null.
        /// </summary>
        public MirrorFoldersList_Part(Collection<String> initialValues)
        {
            _properties = new Dictionary<string, object>();

            _properties[@"Values"] = initialValues;
        }

        /// <summary>
        /// Enabled/Disabled
        /// </summary>
        [DataMember]
        public StateDefault State
        {
            get { return (StateDefault)_properties["State"]; }
            set { _properties["State"] = value; }
        }

        /// <summary>
        /// Values
        /// </summary>
        [Description("SettingParameter")]
        [DataMember]
        public Collection<String> Values
        {
            get { return _properties.ContainsKey(@"Values") ? (Collection<String>)_properties[@"Values"] : new Collection<String>(); }
        }

        public void Validate()
        {
        }

        /// <summary>
        /// Used to read metadata from the DLL, because the PSS cmdlet may never see an object instantiated with values, that is, it will never be able to read the metadata attributes defined on properties.
        /// </summary>
        public static Dictionary<String, String> ReadMetadata()
        {
            return new Dictionary<String, String>(StringComparer.OrdinalIgnoreCase) {
                { "ObrotroCategory", @"UserProfileManager\FileSystemSettings\FSSynchronization" },
                { "default", @"" },
                { "EditUI", @"ToggledMultilineString" },
                { "DisabledValue", @"" },
                { "sv", @"P=XA;P=XD;G=UPM" },
                { "Template.Parameter.phase", @"$cpt:Phase.Machine" },
                { "Template.Parameter.path", @"UserProfileManagerHDX\MirrorFoldersList" },
                { "Template.Parameter.name", @"MirrorFoldersList" },
                { "Template.Parameter.settingName", @"MirrorFoldersList" },
                { "Template.EditUI", @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleMultiString" },
                { "Template.InternalName", @"MirrorFoldersList_Part" },
            };
        }

    } // class MirrorFoldersList_Part

    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class AccelerateFolderMirroring
    {
        private readonly Dictionary<string, Object> _properties;

        public AccelerateFolderMirroring()
        {
            _properties = new Dictionary<string, Object>();
        }

        /// <summary>
        /// Enabled/Disabled
        /// </summary>
        [Description("SettingParameter")]
        [DataMember]
        public State State
        {
            get { return (State)_properties["State"]; }
            set { _properties["State"] = value; }
        }

        public void Validate()
        {
        }

        /// <summary>
        /// Used to read metadata from the DLL, because the PSS cmdlet may never see an object instantiated with values, that is, it will never be able to read the metadata attributes defined on properties.
        /// </summary>
        public static Dictionary<String, String> ReadMetadata()
        {
            return new Dictionary<String, String>(StringComparer.OrdinalIgnoreCase) {
                { "ObrotroCategory", @"UserProfileManager\FileSystemSettings\FSSynchronization" },
                { "UI_EnabledDisabled", String.Empty },
                { "default", @"false" },
                { "sv", @"P=XA;P=XD;G=UPM" },
                { "Template.Parameter.phase", @"$cpt:Phase.Machine" },
                { "Template.Parameter.path", @"UserProfileManagerHDX" },
                { "Template.Parameter.name", @"AccelerateFolderMirroring" },
                { "Template.Parameter.settingName", @"AccelerateFolderMirroring" },
                { "Template.EditUI", @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny" },
                { "Template.InternalName", @"AccelerateFolderMirroring" },
            };
        }

    } // class AccelerateFolderMirroring

    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class PSEnabled
    {
        private readonly Dictionary<string, Object> _properties;

        public PSEnabled()
        {
            _properties = new Dictionary<string, Object>();
        }

        /// <summary>
        /// Enabled/Disabled
        /// </summary>
        [Description("SettingParameter")]
        [DataMember]
        public State State
        {
            get { return (State)_properties["State"]; }
            set { _properties["State"] = value; }
        }

        public void Validate()
        {
        }

        /// <summary>
        /// Used to read metadata from the DLL, because the PSS cmdlet may never see an object instantiated with values, that is, it will never be able to read the metadata attributes defined on properties.
        /// </summary>
        public static Dictionary<String, String> ReadMetadata()
        {
            // The three PS on/off settings that follow share this category and registry path and
            // differ only in their name entries.
            return new Dictionary<String, String>(StringComparer.OrdinalIgnoreCase) {
                { "ObrotroCategory", @"UserProfileManager\PSSettings" },
                { "UI_EnabledDisabled", String.Empty },
                { "default", @"false" },
                { "sv", @"P=XA;P=XD;G=UPM" },
                { "Template.Parameter.phase", @"$cpt:Phase.Machine" },
                { "Template.Parameter.path", @"UserProfileManagerHDX" },
                { "Template.Parameter.name", @"PSEnabled" },
                { "Template.Parameter.settingName", @"PSEnabled" },
                { "Template.EditUI", @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny" },
                { "Template.InternalName", @"PSEnabled" },
            };
        }

    } // class PSEnabled

    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class PSForFoldersEnabled
    {
        private readonly Dictionary<string, Object> _properties;

        public PSForFoldersEnabled()
        {
            _properties = new Dictionary<string, Object>();
        }

        /// <summary>
        /// Enabled/Disabled
        /// </summary>
        [Description("SettingParameter")]
        [DataMember]
        public State State
        {
            get { return (State)_properties["State"]; }
            set { _properties["State"] = value; }
        }

        public void Validate()
        {
        }

        /// <summary>
        /// Used to read metadata from the DLL, because the PSS cmdlet may never see an object instantiated with values, that is, it will never be able to read the metadata attributes defined on properties.
        /// </summary>
        public static Dictionary<String, String> ReadMetadata()
        {
            return new Dictionary<String, String>(StringComparer.OrdinalIgnoreCase) {
                { "ObrotroCategory", @"UserProfileManager\PSSettings" },
                { "UI_EnabledDisabled", String.Empty },
                { "default", @"false" },
                { "sv", @"P=XA;P=XD;G=UPM" },
                { "Template.Parameter.phase", @"$cpt:Phase.Machine" },
                { "Template.Parameter.path", @"UserProfileManagerHDX" },
                { "Template.Parameter.name", @"PSForFoldersEnabled" },
                { "Template.Parameter.settingName", @"PSForFoldersEnabled" },
                { "Template.EditUI", @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny" },
                { "Template.InternalName", @"PSForFoldersEnabled" },
            };
        }

    } // class PSForFoldersEnabled

    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class PSForPendingAreaEnabled
    {
        private readonly Dictionary<string, Object> _properties;

        public PSForPendingAreaEnabled()
        {
            _properties = new Dictionary<string, Object>();
        }

        /// <summary>
        /// Enabled/Disabled
        /// </summary>
        [Description("SettingParameter")]
        [DataMember]
        public State State
        {
            get { return (State)_properties["State"]; }
            set { _properties["State"] = value; }
        }

        public void Validate()
        {
        }

        /// <summary>
        /// Used to read metadata from the DLL, because the PSS cmdlet may never see an object instantiated with values, that is, it will never be able to read the metadata attributes defined on properties.
        /// </summary>
        public static Dictionary<String, String> ReadMetadata()
        {
            return new Dictionary<String, String>(StringComparer.OrdinalIgnoreCase) {
                { "ObrotroCategory", @"UserProfileManager\PSSettings" },
                { "UI_EnabledDisabled", String.Empty },
                { "default", @"false" },
                { "sv", @"P=XA;P=XD;G=UPM" },
                { "Template.Parameter.phase", @"$cpt:Phase.Machine" },
                { "Template.Parameter.path", @"UserProfileManagerHDX" },
                { "Template.Parameter.name", @"PSForPendingAreaEnabled" },
                { "Template.Parameter.settingName", @"PSForPendingAreaEnabled" },
                { "Template.EditUI", @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny" },
                { "Template.InternalName", @"PSForPendingAreaEnabled" },
            };
        }

    } // class PSForPendingAreaEnabled

    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class PSAlwaysCache
    {
        private readonly Dictionary<string, Object> _properties;

        public PSAlwaysCache()
        {
            _properties = new Dictionary<string, Object>();
        }

        /// <summary>
        /// Enabled/Disabled
        /// </summary>
        [Description("SettingParameter")]
        [DataMember]
        public State State
        {
            get { return (State)_properties["State"]; }
            set { _properties["State"] = value; }
        }

        public void Validate()
        {
        }

        /// <summary>
        /// Used to read metadata from the DLL, because the PSS cmdlet may never see an object instantiated with values, that is, it will never be able to read the metadata attributes defined on properties.
        /// </summary>
        public static Dictionary<String, String> ReadMetadata()
        {
            return new Dictionary<String, String>(StringComparer.OrdinalIgnoreCase) {
                { "ObrotroCategory", @"UserProfileManager\PSSettings" },
                { "UI_EnabledDisabled", String.Empty },
                { "default", @"false" },
                { "sv", @"P=XA;P=XD;G=UPM" },
                { "Template.Parameter.phase", @"$cpt:Phase.Machine" },
                { "Template.Parameter.path", @"UserProfileManagerHDX" },
                { "Template.Parameter.name", @"PSAlwaysCache" },
                { "Template.Parameter.settingName", @"PSAlwaysCache" },
                { "Template.EditUI", @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny" },
                { "Template.InternalName", @"PSAlwaysCache" },
            };
        }

    } // class PSAlwaysCache

    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class PSAlwaysCache_Part
    {
        private readonly Dictionary<string, Object> _properties;

        /// <summary>
        /// Starts empty; State throws until assigned, while Value falls back to 0.
        /// </summary>
        public PSAlwaysCache_Part()
        {
            _properties = new Dictionary<string, object>();
        }

        /// <summary>
        /// Enabled/Disabled
        /// </summary>
        [DataMember]
        public StateDefault State
        {
            get { return (StateDefault)_properties["State"]; }
            set { _properties["State"] = value; }
        }

        /// <summary>
        /// Values
        /// </summary>
        [Description("SettingParameter")]
        [DataMember]
        public int Value
        {
            // When no value has been assigned, the getter returns 0 without storing it, matching
            // the "default" entry of "0" in ReadMetadata.
            get { return _properties.ContainsKey(@"Value") ? (int)_properties[@"Value"] : 0; }
            set
            {
                // Range is inclusive at both ends: 0 and 104857600 are accepted, -1 and 104857601
                // throw. The bounds must stay equal to ValidationMin and ValidationMax in
                // ReadMetadata, or the editor would allow a value the setter rejects, or the
                // reverse.
                if (value < 0 || value > 104857600)
                {
                    throw new InvalidOperationException(UIResources.PSAlwaysCache_Part_ValidationMessage);
                }

                // The value is stored only after the range check passes, so a rejected assignment
                // leaves any earlier value in place.
                _properties[@"Value"] = value;
            }
        }

        public void Validate()
        {
        }

        /// <summary>
        /// Takes a value but performs no check; range enforcement for this setting happens only in
        /// the Value setter.
        /// </summary>
        public static void Validate(int inputValue)
        {
        }

        /// <summary>
        /// Used to read metadata from the DLL, because the PSS cmdlet may never see an object instantiated with values, that is, it will never be able to read the metadata attributes defined on properties.
        /// </summary>
        public static Dictionary<String, String> ReadMetadata()
        {
            // "Template.Parameter.name" is PSAlwaysCacheSize, which differs from this class's name
            // and from the separate PSAlwaysCache on/off setting.
            return new Dictionary<String, String>(StringComparer.OrdinalIgnoreCase) {
                { "ObrotroCategory", @"UserProfileManager\PSSettings" },
                { "default", @"0" },
                { "ValidationMin", @"0" },
                { "ValidationMax", @"104857600" },
                { "ValidationMessage", @"Resources.UpmSettings.PSAlwaysCache_Part_ValidationMessage" },
                { "sv", @"P=XA;P=XD;G=UPM" },
                { "Template.Parameter.phase", @"$cpt:Phase.Machine" },
                { "Template.Parameter.path", @"UserProfileManagerHDX" },
                { "Template.Parameter.name", @"PSAlwaysCacheSize" },
                { "Template.Parameter.settingName", @"PSAlwaysCacheSize" },
                { "Template.EditUI", @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric" },
                { "Template.InternalName", @"PSAlwaysCache_Part" },
            };
        }

    } // class PSAlwaysCache_Part

    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class PSPendingLockTimeout
    {
        private readonly Dictionary<string, Object> _properties;

        /// <summary>
        /// Starts empty; State throws until assigned, while Value falls back to 1.
        /// </summary>
        public PSPendingLockTimeout()
        {
            _properties = new Dictionary<string, object>();
        }

        /// <summary>
        /// Enabled/Disabled
        /// </summary>
        [DataMember]
        public StateDefault State
        {
            get { return (StateDefault)_properties["State"]; }
            set { _properties["State"] = value; }
        }

        /// <summary>
        /// Values
        /// </summary>
        [Description("SettingParameter")]
        [DataMember]
        public int Value
        {
            // When no value has been assigned, the getter returns 1, the lowest value the setter
            // accepts and the "default" entry in ReadMetadata; 0 is never returned here, unlike
            // PSAlwaysCache_Part.
            get { return _properties.ContainsKey(@"Value") ? (int)_properties[@"Value"] : 1; }
            set
            {
                // Range is inclusive at both ends: 1 and 366 are accepted, 0 and 367 throw. These
                // bounds mirror ValidationMin and ValidationMax in ReadMetadata and must change
                // together with them.
                if (value < 1 || value > 366)
                {
                    throw new InvalidOperationException(UIResources.PSPendingLockTimeout_ValidationMessage);
                }

                // Stored only after the range check passes, so a rejected assignment leaves any
                // earlier value in place.
                _properties[@"Value"] = value;
            }
        }

        public void Validate()
        {
        }

        /// <summary>
        /// Takes a value but performs no check; range enforcement for this setting happens only in
        /// the Value setter.
        /// </summary>
        public static void Validate(int inputValue)
        {
        }

        /// <summary>
        /// Used to read metadata from the DLL, because the PSS cmdlet may never see an object instantiated with values, that is, it will never be able to read the metadata attributes defined on properties.
        /// </summary>
        public static Dictionary<String, String> ReadMetadata()
        {
            return new Dictionary<String, String>(StringComparer.OrdinalIgnoreCase) {
                { "ObrotroCategory", @"UserProfileManager\PSSettings" },
                { "default", @"1" },
                { "ValidationMin", @"1" },
                { "ValidationMax", @"366" },
                { "ValidationMessage", @"Resources.UpmSettings.PSPendingLockTimeout_ValidationMessage" },
                { "sv", @"P=XA;P=XD;G=UPM" },
                { "Template.Parameter.phase", @"$cpt:Phase.Machine" },
                { "Template.Parameter.path", @"UserProfileManagerHDX" },
                { "Template.Parameter.name", @"PSPendingLockTimeout" },
                { "Template.Parameter.settingName", @"PSPendingLockTimeout" },
                { "Template.EditUI", @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric" },
                { "Template.InternalName", @"PSPendingLockTimeout" },
            };
        }

    } // class PSPendingLockTimeout

    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class PSUserGroups_Part
    {
        private readonly Dictionary<string, Object> _properties;

        /// <summary>
        /// Stores the caller's collection itself; a null argument makes Values return null.
        /// </summary>
        public PSUserGroups_Part(Collection<String> initialValues)
        {
            _properties = new Dictionary<string, object>();

            _properties[@"Values"] = initialValues;
        }

        /// <summary>
        /// Enabled/Disabled
        /// </summary>
        [DataMember]
        public StateDefault State
        {
            get { return (StateDefault)_properties["State"]; }
            set { _properties["State"] = value; }
        }

        /// <summary>
        /// Values
        /// </summary>
        [Description("SettingParameter")]
        [DataMember]
        public Collection<String> Values
        {
            get { return _properties.ContainsKey(@"Values") ? (Collection<String>)_properties[@"Values"] : new Collection<String>(); }
        }

        public void Validate()
        {
        }

        /// <summary>
        /// Used to read metadata from the DLL, because the PSS cmdlet may never see an object instantiated with values, that is, it will never be able to read the metadata attributes defined on properties.
        /// </summary>
        public static Dictionary<String, String> ReadMetadata()
        {
            // "Template.Parameter.name" (PSUserGroupsList) differs from
            // "Template.Parameter.settingName" (PSUserGroups), so the two cannot be assumed equal.
            return new Dictionary<String, String>(StringComparer.OrdinalIgnoreCase) {
                { "ObrotroCategory", @"UserProfileManager\PSSettings" },
                { "default", @"" },
                { "EditUI", @"ToggledMultilineString" },
                { "DisabledValue", @"" },
                { "sv", @"P=XA;P=XD;G=UPM" },
                { "Template.Parameter.phase", @"$cpt:Phase.Machine" },
                { "Template.Parameter.path", @"UserProfileManagerHDX\PSUserGroupsList" },
                { "Template.Parameter.name", @"PSUserGroupsList" },
                { "Template.Parameter.settingName", @"PSUserGroups" },
                { "Template.EditUI", @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleMultiString" },
                { "Template.InternalName", @"PSUserGroups_Part" },
            };
        }

    } // class PSUserGroups_Part

    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class StreamingExclusionList_Part
    {
        private readonly Dictionary<string, Object> _properties;

        /// <summary>
        /// Stores the caller's collection itself; a null argument makes Values return null.
        /// </summary>
        public StreamingExclusionList_Part(Collection<String> initialValues)
        {
            _properties = new Dictionary<string, object>();

            _properties[@"Values"] = initialValues;
        }

        /// <summary>
        /// Enabled/Disabled
        /// </summary>
        [DataMember]
        public StateDefault State
        {
            get { return (StateDefault)_properties["State"]; }
            set { _properties["State"] = value; }
        }

        /// <summary>
        /// Values
        /// </summary>
        [Description("SettingParameter")]
        [DataMember]
        public Collection<String> Values
        {
            get { return _properties.ContainsKey(@"Values") ? (Collection<String>)_properties[@"Values"] : new Collection<String>(); }
        }

        public void Validate()
        {
        }

        /// <summary>
        /// Used to read metadata from the DLL, because the PSS cmdlet may never see an object instantiated with values, that is, it will never be able to read the metadata attributes defined on properties.
        /// </summary>
        public static Dictionary<String, String> ReadMetadata()
        {
            return new Dictionary<String, String>(StringComparer.OrdinalIgnoreCase) {
                { "ObrotroCategory", @"UserProfileManager\PSSettings" },
                { "default", @"" },
                { "EditUI", @"ToggledMultilineString" },
                { "DisabledValue", @"" },
                { "sv", @"P=XA;P=XD;G=UPM" },
                { "Template.Parameter.phase", @"$cpt:Phase.Machine" },
                { "Template.Parameter.path", @"UserProfileManagerHDX\StreamingExclusionList" },
                { "Template.Parameter.name", @"StreamingExclusionList" },
                { "Template.Parameter.settingName", @"StreamingExclusionList" },
                { "Template.EditUI", @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleMultiString" },
                { "Template.InternalName", @"StreamingExclusionList_Part" },
            };
        }

    } // class StreamingExclusionList_Part

    #endregion

} // namespace Obrotro.GroupPolicy.GpfxObjects
