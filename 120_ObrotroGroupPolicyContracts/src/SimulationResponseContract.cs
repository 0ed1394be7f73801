/*
 * Holds the outcome of a simulation: applied settings and policies, losing settings and policies,
 * filter evidence and a user flag. Each nested record identifies its policy through the shared
 * PolicyIdentity, which pairs a policy-set Guid, a policy Guid and a name, instead of bare
 * strings. Each nested class is its own data contract, so only DataMember properties are
 * serialized.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Obrotro.GroupPolicy.Contracts
{
    [DataContract]
    public class SimulationResponseContract
    {
        /// <summary>
        /// PolicyIdentity is used by every other nested class, so changing its members changes all
        /// of them on the wire.
        /// </summary>
        [DataContract]
        public class PolicyIdentity
        {
            [DataMember]
            public Guid   PolicySetGuid { get; set; }
            [DataMember]
            public Guid   PolicyGuid { get; set; }
            [DataMember] 
            public string PolicyName { get; set; }
        }

        [DataContract]
        public class AppliedSetting
        {
            [DataMember]
            public string SettingName  { get; set; }
            [DataMember]
            public string SettingValue { get; set; }
            [DataMember]
            public PolicyIdentity PolicyIdentity { get; set; }
        }

        [DataContract]
        public class AppliedPolicy
        {
            [DataMember]
            public PolicyIdentity PolicyIdentity { get; set; }
            [DataMember]
            public Dictionary<string, string[]> Reasons { get; set; }
        }

        [DataContract]
        public class LosingSetting
        {
            [DataMember]
            public PolicyIdentity PolicyIdentity { get; set; }
            [DataMember] 
            public string         SettingName { get; set; }
        }

        [DataContract]
        public class WonOverBy
        {
            [DataMember]
            public string SettingName { get; set; }
            [DataMember]
            public PolicyIdentity WinningPolicy { get; set; }
        }

        /// <summary>
        /// Unlike ModelingResultContract.LosingPolicy, this one also carries Reasons, a dictionary
        /// from a key to several strings.
        /// </summary>
        [DataContract]
        public class LosingPolicy
        {
            [DataMember]
            public PolicyIdentity       PolicyIdentity { get; set; }
            [DataMember]
            public Dictionary<string, string[]> Reasons { get; set; }
            [DataMember]
            public int    Priority   { get; set; }
            /// <summary>
            /// Each WonOverBy pairs a setting name with the full identity of the policy that won
            /// it.
            /// </summary>
            [DataMember]
            public WonOverBy[] Settings { get; set; }
        }

        // User Information
        [DataMember]
        public bool IsUserRsop { get; set; }

        /// <summary>
        /// FilterEvidence maps strings to strings and stays null when not set.
        /// </summary>
        [DataMember]
        public Dictionary<string, string> FilterEvidence { get; set; }

        [DataMember]
        public AppliedSetting[] AppliedSettings { get; set; }

        [DataMember]
        public AppliedPolicy[] AppliedPolicies { get; set; }

        [DataMember]
        public LosingSetting[] LosingSettings { get; set; }

        [DataMember]
        public LosingPolicy[] LosingPolicies { get; set; }
    }
}
