/*
 * Three data-contract members numbered 0 to 2, serialized by member name because no EnumMember
 * sets a Value.
 */
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Obrotro.GroupPolicy.GpfxObjects.Printing
{
    [Description]
    [DataContract]
	public enum EnableUPSenum
    {
        [EnumMember]
	   	 UpsDisabled = 0,
        [EnumMember]
	   	 UpsEnabledWithFallback = 1,
        [EnumMember]
	   	 UpsOnlyEnabled = 2
    }
}
