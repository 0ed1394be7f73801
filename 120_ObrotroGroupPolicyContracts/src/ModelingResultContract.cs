/*
 * Holds the outcome of a modeling run: which settings applied and from which GPO and policy, which
 * policies applied and why, which settings and policies lost, and the filter evidence. Each nested
 * class is its own data contract, so it serializes only its DataMember properties and can be used
 * as ModelingResultContract.X elsewhere. The top-level arrays and dictionaries are independent
 * members, and nothing in this class links entries across them.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Obrotro.GroupPolicy.Contracts
{
    [DataContract]
    public class ModelingResultContract
    {
        /// <summary>
        /// An applied setting names its winners by GPO and policy strings, not by Guid.
        /// </summary>
        [DataContract]
        public class AppliedSetting
        {
            [DataMember]
            public string SettingName  { get; set; }
            [DataMember]
            public string SettingValue { get; set; }
            [DataMember]
            public string WinningGpo   { get; set; }
            [DataMember]
            public string WinningPolicy { get; set; }
        }

        [DataContract]
        public class AppliedPolicy
        {
            [DataMember]
            public bool IsApplied { get; set; }
            [DataMember]
            public string PolicyName { get; set; }
            [DataMember]
            public string GpoName { get; set; }
            /// <summary>
            /// Reasons maps a key to several strings and Details maps a key to FilterDetail
            /// entries; both stay null when not set.
            /// </summary>
            [DataMember]
            public Dictionary<string, string[]> Reasons { get; set; }
            [DataMember]
            public Dictionary<string, FilterDetail[]> Details { get; set; }
        }

        /// <summary>
        /// LosingSetting and LosingPolicy identify the losing policy by both Guid and name, unlike
        /// AppliedSetting, which uses names only.
        /// </summary>
        [DataContract]
        public class LosingSetting
        {
            [DataMember]
            public Guid   PolicyGuid { get; set; }
            [DataMember] 
            public string PolicyName { get; set; }
            [DataMember]
            public string SettingName { get; set; }
        }

        [DataContract]
        public class WonOverBy
        {
            [DataMember]
            public string SettingName { get; set; }
            [DataMember]
            public string WinningPolicy { get; set; }
        }

        [DataContract]
        public class LosingPolicy
        {
            [DataMember]
            public Guid   PolicyGuid { get; set; }
            [DataMember]
            public string PolicyName { get; set; }
            [DataMember]
            public int    Priority   { get; set; }
            /// <summary>
            /// Each WonOverBy pairs a losing setting's name with the winning policy's name.
            /// </summary>
            [DataMember]
            public WonOverBy[] Settings { get; set; }
        }

        [DataContract]
        public class FilterDetail
        {
            [DataMember]
            public FilterType FilterType { get; set; }
            [DataMember]
            public string     FilterValue { get; set; }
            [DataMember]
            public bool       IsMatched {get; set; }
            [DataMember]
            public string     FilterData { get; set; }
            /// <summary>
            /// IsWithout is nullable, so a detail can leave it as null, which is distinct from
            /// false.
            /// </summary>
            [DataMember]
            public bool?      IsWithout { get; set; }
            [DataMember]
            public string     Gateway { get; set; }
            /// <summary>
            /// Marked DataMember, so Condition is serialized and kept across the service boundary.
            /// </summary>
            [DataMember]
            public string     Condition { get; set; }
        }

        [DataMember]
        public bool IsMachineRsop { get; set; }
        /// <summary>
        /// LastProcessTime is a non-nullable DateTime, so a value that is never set is
        /// DateTime.MinValue.
        /// </summary>
        [DataMember]
        public DateTime LastProcessTime { get; set; }
        [DataMember]
        public AppliedSetting[] AppliedSettings { get; set; }
        [DataMember]
        public AppliedPolicy[] AppliedPolicies { get; set; }
        [DataMember]
        public Dictionary<string, string> FilterEvidence { get; set; }
        [DataMember]
        public LosingSetting[] LosingSettings { get; set; }
        [DataMember]
        public LosingPolicy[] LosingPolicies { get; set; }
    }
}
