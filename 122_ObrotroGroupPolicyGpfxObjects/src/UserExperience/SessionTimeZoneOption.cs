/*
 * Two data-contract options, 0 and 1, with an InternalName description on the type;
 * UseServerTimeZone, at 0, is the default value.
 */
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Obrotro.GroupPolicy.GpfxObjects.UserExperience
{
    [Description("InternalName=UseLocalTimeofClientEnum")]
    [DataContract]
    public enum SessionTimeZoneOption
    {
        [EnumMember]
        UseServerTimeZone = 0,
        [EnumMember]
        UseClientTimeZone = 1
    }
}
