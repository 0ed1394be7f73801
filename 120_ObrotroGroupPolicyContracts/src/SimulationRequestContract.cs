/*
 * Collects the inputs of a simulation: computer name, user SID and group SIDs, client address and
 * name, delivery group, organizational unit, tags, and gateway and WAN flags. Tags are Guids here,
 * while ModelingRequestContract carries its delivery group tags as strings.
 */
using System;
using System.Runtime.Serialization;

namespace Obrotro.GroupPolicy.Contracts
{
    [DataContract]
    public class SimulationRequestContract
    {
        // Computer specific information.
        [DataMember]
        public string ComputerName { get; set; }
        // User specific information.
        [DataMember]
        public string UserSid { get; set; }
        /// <summary>
        /// GroupSids stays null when a sender omits it.
        /// </summary>
        [DataMember]
        public string[] GroupSids { get; set; }
        // Client specific information.
        [DataMember]
        public string ClientIpAddress { get; set; }
        [DataMember]
        public string ClientName { get; set; }
        // Delivery group specific information.
        [DataMember]
        public Guid DeliveryGroupGuid { get; set; }
        /// <summary>
        /// DeliveryGroupType is a string beside the Guid-typed DeliveryGroupGuid, which cannot be
        /// null.
        /// </summary>
        [DataMember]
        public string DeliveryGroupType { get; set; }
        // Organizational Unit
        [DataMember]
        public string OrganizationalUnit { get; set; }
        // Tag guids
        [DataMember]
        public Guid[] Tags { get; set; }

        // Gateways
        [DataMember]
        public bool IsUsingAccessGateway { get; set; }
        /// <summary>
        /// AccessGatewayFarm and AccessGatewayTags are kept even when IsUsingAccessGateway is
        /// false; nothing here clears them.
        /// </summary>
        [DataMember]
        public string AccessGatewayFarm { get; set; }
        [DataMember]
        public string[] AccessGatewayTags { get; set; } 

        // Wan Optimizations
        [DataMember]
        public bool IsUsingWanScaler { get; set; }
    }
}
