/*
 * Carries a setting type, its value as a string, and an object TypedValue.
 */
using System.Runtime.Serialization;

namespace Obrotro.GroupPolicy.Contracts
{
    [DataContract]
    public class SettingRequestContract
    {
        [DataMember]
        public string SettingType { get; set; }
        [DataMember]
        public string SettingValue { get; set; }
        /// <summary>
        /// TypedValue is object-typed, so its runtime type must be one the serializer knows.
        /// </summary>
        [DataMember]
        public object TypedValue { get; set; }
    }
}
