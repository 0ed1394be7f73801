/*
 * Data-contract enum of how a machine is provisioned: Manual, PVS or MCS.
 */
using System.Runtime.Serialization;

namespace Obrotro.VdaUpdateService.DataModel
{
    [DataContract] public enum ProvisioningType {
       [EnumMember] Manual,
       [EnumMember] PVS,
       [EnumMember] MCS
    }
}
