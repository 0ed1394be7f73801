/*
 * Models an enabled/disabled policy setting typed with the State enumeration and stored in a
 * private property dictionary. A static ReadMetadata gives its descriptive strings. Its
 * RelatedSettings entry lists "EnableRAVE" and "UseDefaultBufferSize", which is also this
 * setting's own template name.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ComponentModel;
using Obrotro.GroupPolicy.GpfxObjects.Resources;

namespace Obrotro.GroupPolicy.GpfxObjects.MultiMedia
{
    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class MultimediaAccelerationUseDefaultBufferSize
    {
        /// <summary>
        /// Boxed values are kept by property name and cast back on read.
        /// </summary>
        private readonly Dictionary<string, object> _properties;

        public MultimediaAccelerationUseDefaultBufferSize() { _properties = new Dictionary<string, object>(); }

        [Description("SettingParameter")]
        [DataMember]
        public State State
        {
            // Although the metadata "default" is "false", the getter supplies nothing, so an unset
            // State throws KeyNotFoundException.
            get { return (State)_properties["State"]; }
            set { _properties["State"] = value; }
        }

        public void Validate()
        {
        }

        public static Dictionary<string, string> ReadMetadata()
        {
            // A new ordinal, case-insensitive dictionary is built on each call;
            // "UI_EnabledDisabled" is stored with an empty string as its value.
            var __localMetadata = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            __localMetadata["ObrotroCategory"] = "ICA\\Multimedia";
            __localMetadata["default"] = "false";
            __localMetadata["UI_EnabledDisabled"] = string.Empty;
            __localMetadata["ExternalName"] = "MultimediaAccelerationUseDefaultBufferSize";
            __localMetadata["sv"] = "P=XA;P=XD,5.0,5.6";
            __localMetadata["RelatedSettings"] = "EnableRAVE;UseDefaultBufferSize";
            __localMetadata["NamePrefix"] = "MultimediaPolicies";
            __localMetadata["Template.Parameter.phase"] = "$gpfx:Phase.Machine";
            __localMetadata["Template.Parameter.path"] = "MultimediaPolicies";
            __localMetadata["Template.Parameter.name"] = "UseDefaultBufferSize";
            __localMetadata["Template.EditUI"] = "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleAllowDeny";
            __localMetadata["Template.InternalName"] = "UseDefaultBufferSize";

            return __localMetadata;
        }
    }
}
