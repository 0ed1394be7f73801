using System.ComponentModel;
using System.Runtime.Serialization;

namespace Obrotro.GroupPolicy.GpfxObjects.VdaMiscellanea
{
    /// <summary>
    /// Sets the file server (repository) used to store personal vDisk data.
    /// </summary>
    [Description(@"ObrotroGpfxSetting")]
    [DataContract]
    public sealed class UplRepositoryPath
    {
        /// <summary>
        /// Holds "State" and "Value". Both are absent until assigned; only Value has a fallback
        /// when unset.
        /// </summary>
        readonly System.Collections.Generic.Dictionary<string, object> _properties;

        /// <summary>
        /// Sets the file server (repository) used to store personal vDisk data.
        /// </summary>
        public UplRepositoryPath() 
        {
            // Nothing is seeded here. State must be set before it is read, and Value reports its
            // fallback path until it is assigned.
            _properties = new System.Collections.Generic.Dictionary<string, object>();
        }

        /// <summary>
        /// Sets the file server (repository) used to store personal vDisk data.
        /// </summary>
        [DataMember]
        public StateDefault State
        {
            // Throws KeyNotFoundException until State has been assigned. Validate() reads State,
            // so it has the same precondition.
            get { return (StateDefault)_properties["State"]; }
            set { _properties["State"] = value; }
        }
        /// <summary>
        /// Sets the file server (repository) used to store personal vDisk data.
        /// </summary>
        [Description(@"SettingParameter")]
        [DataMember]
        public string Value
        {
            // This fallback is returned without passing through the setter, so it is not checked
            // by IsUplRepositoryPathValid when it is read.
            get { if(!_properties.ContainsKey("Value")) return @"\\server\share\path"; return (string)_properties["Value"]; }
            set 
            { 
                // The check runs before the value is stored. A rejected path leaves the previous
                // Value, or the fallback, in place.
                if(!Validators.IsUplRepositoryPathValid(value))
                { 
                    throw new System.InvalidOperationException(Obrotro.GroupPolicy.GpfxObjects.Resources.VdaMiscellanea.UplRepositoryPath_ValidationMessage);                    
                }
                _properties["Value"] = value; 
            }
        }
        /// <summary>
        /// This method is used to validate whether individual property values stored
        /// in this setting are valid.
        /// </summary>
        public void Validate()
        {
            // Only an enabled setting has its path checked, so a disabled or unconfigured setting
            // may hold any value. Value also covers the unassigned fallback.
            if(State == StateDefault.Enabled && !Validators.IsUplRepositoryPathValid(Value))
            { 
                throw new System.InvalidOperationException(Obrotro.GroupPolicy.GpfxObjects.Resources.VdaMiscellanea.UplRepositoryPath_ValidationMessage);                
            }
        }
        /// <summary>
        /// This method validates the value passed for the setting.
        /// </summary>
        public static void Validate(System.String inputValue)
        {
            if(!Validators.IsUplRepositoryPathValid(inputValue)) { 
                // Same rule as the Value setter, for checking input that has not been stored. The
                // message is looked up by resource name rather than through the typed accessor.
                throw new System.InvalidOperationException(Obrotro.GroupPolicy.GpfxObjects.Resources.VdaMiscellanea.ResourceManager.GetString("UplRepositoryPath_ValidationMessage"));
            }
        }

        /// <summary>
        /// This method is used to dynamically get the metadata dictionary for this setting.
        /// </summary>
        public static System.Collections.Generic.Dictionary<string, string> ReadMetadata()
        {
            // ValidationExpression is true when the value is invalid, which matches the negated
            // check in the setter. #ValueToValidate# stands for the property named by
            // ValueToValidate.
            return new System.Collections.Generic.Dictionary<string, string>(System.StringComparer.OrdinalIgnoreCase) { {@"ObrotroCategory", @"UplConfiguration"}
            , {@"default", @"\\server\share\path"}
            , {@"sv", @"P=XD,7.22,*,S;"}
            , {@"ValueToValidate", @"Value"}
            , {@"ValidationExpression", @"!Validators.IsUplRepositoryPathValid(#ValueToValidate#)"}
            , {@"ValidationMessage", @"Resources.VdaMiscellanea.UplRepositoryPath_ValidationMessage"}
            , {@"Template.Parameter.phase", @"$gpfx:Phase.Machine"}
            , {@"Template.Parameter.path", @"UserPersonalizationLayerConfig"}
            , {@"Template.Parameter.name", @"RepositoryPath"}
            , {@"Template.EditUI", @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleString"}
            , {@"Template.InternalName", @"UplRepositoryPath"} };
        }
    }
}
