/*
 * Four data-contract options whose values match two bits in their InternalName descriptions. The
 * value 2 marks Generic on and the value 1 marks AutoCreated on, so 3 (AutoCreatedAndGeneric) has
 * both and 0 has neither.
 */
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Obrotro.GroupPolicy.GpfxObjects.Printing
{
    [Description("InternalName=UniversalPrintingPreviewPreferenceEnum")]
    [DataContract]
    public enum UniversalPrintingPreviewPreferenceOption
    {
        [EnumMember]
        [Description("InternalName=GenericOffAutoCreatedOff")]
        NoPrintPreview = 0,
        [EnumMember]
        [Description("InternalName=GenericOffAutoCreatedOn")]
        AutoCreatedOnly = 1,
        [EnumMember]
        [Description("InternalName=GenericOnAutoCreatedOff")]
        GenericOnly = 2,
        [EnumMember]
        [Description("InternalName=GenericOnAutoCreatedOn")]
        AutoCreatedAndGeneric = 3
    }
}
