/*
 * Models a numeric policy setting, a State plus an integer Value kept in a private property
 * dictionary, together with its metadata. The Value setter enforces the range 1 to 10 that
 * ReadMetadata advertises as "ValidationMin" and "ValidationMax". The getter's fallback of 5
 * matches the metadata "default". The bounds and the default therefore appear in two places that
 * must change together.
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
    public sealed class MultimediaAccelerationDefaultBufferSize
    {
        private readonly Dictionary<string, object> _properties;

        public MultimediaAccelerationDefaultBufferSize() { _properties = new Dictionary<string, object>(); }

        [DataMember]
        public StateDefault State
        {
            // State has no fallback, so an unset State throws KeyNotFoundException.
            get { return (StateDefault)_properties["State"]; }
            set { _properties["State"] = value; }
        }

        [Description("SettingParameter")]
        [DataMember]
        public int Value
        {
            get
            {
                // An unset Value reads as 5 without being stored.
                if (!_properties.ContainsKey("Value"))
                    return 5;
                else
                    return (int)_properties["Value"];
            }
            set
            {
                // Both bounds are inclusive: 1 and 10 are stored, while 0 or 11 throw before the
                // dictionary changes, so a failed set keeps the previous value.
                if (value < 1 || value > 10)
                {
                    throw new InvalidOperationException(Resources.MultiMedia.RAVEBufferSize_ValidationMessage);
                }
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
            // Built fresh on every call. "ValidationMessage" holds as text the name of the same
            // resource that the setter throws with.
            var __localMetadata = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            __localMetadata["ObrotroCategory"] = "ICA\\Multimedia";
            __localMetadata["default"] = "5";
            __localMetadata["ValidationMin"] = "1";
            __localMetadata["ValidationMax"] = "10";
            __localMetadata["ValidationMessage"] = "Resources.MultiMedia.RAVEBufferSize_ValidationMessage";
            __localMetadata["ExternalName"] = "MultimediaAccelerationDefaultBufferSize";
            __localMetadata["sv"] = "P=XA;P=XD,5.0,5.6";
            __localMetadata["RelatedSettings"] = "EnableRAVE;UseDefaultBufferSize";
            __localMetadata["NamePrefix"] = "MultimediaPolicies";
            __localMetadata["Template.Parameter.phase"] = "$gpfx:Phase.Machine";
            __localMetadata["Template.Parameter.path"] = "MultimediaPolicies";
            __localMetadata["Template.Parameter.name"] = "RAVEBufferSize";
            __localMetadata["Template.EditUI"] = "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleNumeric";
            __localMetadata["Template.InternalName"] = "RAVEBufferSize";

            return __localMetadata;
        }
    }
}
