/*
 * Data contract pairing a capability name with an optional effective scope. Name serializes before
 * EffectiveScope, and ToString shows only the name.
 */
using System;
using System.Runtime.Serialization;

namespace Obrotro.ADIdentity.DataModel
{
    [Serializable]
    [DataContract (Name = "ServiceAccountCapabilityReference", Namespace = "http://schemas.datacontract.org/2004/07/Obrotro.AdIdentity.Definitions")]
    public class ServiceAccountCapabilityReference
    {
        public ServiceAccountCapabilityReference(string name, string effectiveScope)
        {
            Name = name;
            EffectiveScope = effectiveScope;
        }

        /// <summary>
        /// Same as passing null as the effective scope.
        /// </summary>
        public ServiceAccountCapabilityReference(string name)
        {
            Name = name;
            EffectiveScope = null;
        }

        [DataMember(Order = 1)]
        public string Name { get; set; }

        [DataMember(Order = 2)]
        public string EffectiveScope { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }
}
