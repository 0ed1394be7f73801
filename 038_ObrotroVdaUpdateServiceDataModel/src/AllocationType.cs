/*
 * Declares a data-contract enum of allocation kinds; each member serializes by its name.
 */
using System;
using System.Runtime.Serialization;

namespace Obrotro.VdaUpdateService.DataModel
{
    [DataContract] public enum AllocationType {
       [EnumMember] Static,
       [EnumMember] Permanent,
       [EnumMember] Random
    }
}
