/*
 * Data contract describing one object inside a scope: the scope's id and name, and the object's
 * kind, id, name and description. ScopeId is nullable, so an object may have no scope id.
 */
using System;
using System.Runtime.Serialization;

namespace Obrotro.ADIdentity.DataModel
{
    [DataContract(Name = "ScopedObject", Namespace = "http://schemas.datacontract.org/2004/07/Obrotro.AdIdentity.DataModel")]
    public class ScopedObject
    {
        [DataMember]
        public Guid? ScopeId { get; set; }

        [DataMember]
        public string ScopeName { get; set; }

        [DataMember]
        public ScopedObjectType ObjectType { get; set; }

        [DataMember]
        public string ObjectId { get; set; }

        [DataMember]
        public string ObjectName { get; set; }

        [DataMember]
        public string Description { get; set; }
    }
}
