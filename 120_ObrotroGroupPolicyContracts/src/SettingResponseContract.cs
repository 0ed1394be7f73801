/*
 * Returns a setting's name and its current value as a string.
 */
using System.Runtime.Serialization;

namespace Obrotro.GroupPolicy.Contracts
{
    [DataContract]
    public class SettingResponseContract
    {
        [DataMember]
        public string SettingName {get; set; }
        [DataMember]
        public string CurrentValue {get; set; }
    }
}
