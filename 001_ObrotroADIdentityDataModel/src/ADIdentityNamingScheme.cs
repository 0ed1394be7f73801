/*
 * Data-contract enum of naming-scheme kinds. SecurityGroupMatchRule.ToMatchRuleValue turns Numeric
 * into a [0-9] pattern, and turns any other value, None included, into [A-Z].
 */
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Obrotro.ADIdentity.DataModel
{
    [DataContract(Name = "ADIdentityNamingScheme", Namespace = "http://schemas.datacontract.org/2004/07/Obrotro.AdIdentity.Definitions")]
    [Description("thumbprint=n2yYRsg6G4SuMh88jLxuTdx6kbWFe0tqOUy8cQ/OMUE=")]
    public enum ADIdentityNamingScheme
    {
        [EnumMember]
        None,

        [EnumMember]
        Alphabetic,

        [EnumMember]
        Numeric,
    }
}
