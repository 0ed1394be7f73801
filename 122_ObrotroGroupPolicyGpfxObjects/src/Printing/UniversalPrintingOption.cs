/*
 * Four data-contract options numbered 0 to 3. The type and two members carry InternalName
 * descriptions, while UpdOnly and FallbackToUpd carry none.
 */
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Obrotro.GroupPolicy.GpfxObjects.Printing
{
    [Description("InternalName=UPDUsageEnum")]
    [DataContract]
    public enum UniversalPrintingOption
    {
        [EnumMember]
        [Description("InternalName=NoUPD")]
        SpecificOnly = 0,
        [EnumMember]
        UpdOnly = 1,
        [EnumMember]
        FallbackToUpd = 2,
        [EnumMember]
        [Description("InternalName=FallbackToStandard")]
        FallbackToSpecific = 3
    }
}
