/*
 * Declares a data-contract enum of known component kinds. Unknown comes first, so it is the
 * default value of an unset field.
 */
using System.Runtime.Serialization;


namespace Obrotro.VdaUpdateService.DataModel
{
    [DataContract] public enum ComponentType {
       [EnumMember] Unknown,
       [EnumMember] VDA,
       [EnumMember] VUS,
       [EnumMember] AppV,
       [EnumMember] McsIo,
       [EnumMember] Mps,
       [EnumMember] RendezvousV2,
       [EnumMember] SupportabilityTools,
       [EnumMember] Upl,
       [EnumMember] Upm,
       [EnumMember] UpmVdaPlugin
    }
}
