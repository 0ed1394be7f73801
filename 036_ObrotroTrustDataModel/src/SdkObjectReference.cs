/*
 * References an object either by unique id or by name. Assigning a Name that parses as a Guid
 * stores that Guid in UniqueId and clears the name. AsString reads back whichever one is set.
 */
using System;
using System.Runtime.Serialization;

namespace Obrotro.Trust.DataModel
{
    [DataContract]
    public class SdkObjectReference
    {
        [DataMember(EmitDefaultValue = false)]
        public Object UniqueId { get; set; }
        private String name;
        [DataMember(EmitDefaultValue = false)]
        public String Name
        {
            get
            {
                return name;
            }
            set
            {
                Guid guid;
                if (Guid.TryParse(value, out guid))
                {
                    UniqueId = guid;
                    name = null;
                }
                else
                {
                    name = value;
                }
            }
        }
        public String AsString
        {
            get
            {
                // UniqueId wins, so a non-Guid name set after an id was assigned is hidden,
                // because assigning Name never clears UniqueId.
                if (UniqueId == null)
                {
                    return Name;
                }
                return UniqueId.ToString();
            }
        }
    }
}
