/*
 * Serializable reference to an object by identifier and name; with EmitDefaultValue false, a null
 * member is left out of the output.
 */
using System;
using System.Runtime.Serialization;

namespace Obrotro.DelegatedAdmin.DataModel
{
    [DataContract]
    public class SdkObjectReference
    {
        // member variables
        [DataMember(EmitDefaultValue = false)]
        public object UniqueId {get;set;}

        [DataMember(EmitDefaultValue = false)]
        public String Name {get;set;}
    }
}
