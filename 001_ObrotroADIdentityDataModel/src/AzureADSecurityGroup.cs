namespace Obrotro.ADIdentity.DataModel
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// AzureADSecurityGroup type holds information about Azure AD security groups
    /// </summary>
    [Serializable]
    [DataContract(Name = "AzureADSecurityGroup", Namespace = "http://schemas.datacontract.org/2004/07/Obrotro.AdIdentity.Definitions")]
    public class AzureADSecurityGroup : ADGroup
    {
    }
}
