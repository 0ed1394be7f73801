/*
 * Data-contract enum of upgrade tracks; NotSet is first and so the default.
 */
using System.Runtime.Serialization;

namespace Obrotro.VdaUpdateService.DataModel
{
    [DataContract]
    public enum UpgradeType {
        [EnumMember] NotSet,
        [EnumMember] LTSR,
        [EnumMember] CR
    }
}
