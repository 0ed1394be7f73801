/*
 * Collects the inputs of a modeling request: a domain controller, computer and user identities and
 * containers, group SIDs, client address and name, delivery group data, and gateway and WAN flags.
 */
using System.Runtime.Serialization;

namespace Obrotro.GroupPolicy.Contracts
{
    [DataContract]
    public class ModelingRequestContract
    {
        [DataMember]
        public string DomainController { get; set; }
        [DataMember]
        public string ComputerIdentity { get; set; }
        [DataMember]
        public string UserIdentity { get; set; }
        [DataMember]
        public string SiteName { get; set; }
        [DataMember]
        public string Computer { get; set; }
        [DataMember]
        public string ComputerContainer { get; set; }
        [DataMember]
        public string User { get; set; }
        [DataMember]
        public string UserSid { get; set; }
        [DataMember]
        public string DistinguishedName { get; set; }
        /// <summary>
        /// GroupSids, DeliveryGroupTags and AccessGatewayTags are arrays that stay null when a
        /// sender omits them.
        /// </summary>
        [DataMember]
        public string[] GroupSids { get; set; }
        [DataMember]
        public string UserContainer { get; set; }
        [DataMember]
        public string ClientIPAddress { get; set; }
        [DataMember]
        public string ClientName { get; set; }
        [DataMember]
        public string DeliveryGroup { get; set; }
        [DataMember]
        public string DeliveryGroupType { get; set; }
        [DataMember]
        public string[] DeliveryGroupTags { get; set; }
        /// <summary>
        /// The two IsUsing flags are plain bools, so a request that omits them deserializes as
        /// false rather than unknown; AccessGatewayFarm and its tags are separate members.
        /// </summary>
        [DataMember]
        public bool IsUsingAccessGateway { get; set; }
        [DataMember]
        public string AccessGatewayFarm { get; set; }
        [DataMember]
        public string[] AccessGatewayTags { get; set; }
        [DataMember]
        public bool IsUsingWanScaler { get; set; }
    }
}
