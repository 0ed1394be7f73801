/*
 * Names one enumeration member with its integer value and display text.
 */
using System.Runtime.Serialization;

namespace Obrotro.GroupPolicy.Contracts
{
    [DataContract]
    public class EnumerationMemberContract
    {
        /// <summary>
        /// Writing the three-argument constructor removes the implicit parameterless one, so this
        /// line restores it for code that sets properties after construction.
        /// </summary>
        public EnumerationMemberContract() {}

        public EnumerationMemberContract(string officialName, int memberValue, string displayName)
        {
            Name = officialName;
            Value = memberValue;
            DisplayName = displayName;
        }
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public int Value { get; set; }
        [DataMember]
        public string DisplayName { get; set; }
    }
}
