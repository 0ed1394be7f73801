/*
 * One comparison row: a setting name and category, a default value, IsSetting and IsDifferent
 * flags, and two arrays.
 */
using System.Runtime.Serialization;

namespace Obrotro.GroupPolicy.Contracts
{
    [DataContract]
    public class ComparisonRowContract
    {
        [DataMember]
        public string SettingName { get; set; }
        [DataMember]
        public bool IsSetting { get; set; }
        [DataMember]
        public bool IsDifferent { get; set; }
        /// <summary>
        /// IsInUse and Values are separate arrays, and nothing here makes their lengths match.
        /// </summary>
        [DataMember]
        public bool[] IsInUse { get; set; }
        [DataMember]
        public string[] Values { get; set; }
        [DataMember]
        public string Category { get; set; }
        [DataMember]
        public string DefaultValue { get; set; }
    }
}
