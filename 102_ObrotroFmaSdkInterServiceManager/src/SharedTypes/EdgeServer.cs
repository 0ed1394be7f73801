namespace Obrotro.Fma.Sdk.InterServiceManager.SharedTypes
{
    using System;
    using System.Globalization;
    using System.Runtime.Serialization;
    using Obrotro.Fma.Sdk.InterServiceManager;
    using Obrotro.Fma.Sdk.Utilities;

    /// <summary>
    /// The contract namespace is part of the wire format. Changing it stops existing peers from
    /// matching serialized EdgeServer data.
    /// </summary>
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/Obrotro.XDInterServiceTypes")]
    public class EdgeServer {
        /// <summary>
        /// Gets or sets edgeserver address which could be name or ipv4 or ipv6
        /// </summary>
        [DataMember]
        public string MachineAddress { get; set; }

        /// <summary>
        ///  uuid that uniquely identifies edgeserver machine account name
        /// </summary>
        [DataMember]
        public Guid Uuid { get; set; }

        ///<summary>
        /// Gets or sets the sid that uniquely identifies edgeserver machine account
        ///</summary>
        [DataMember]
        public string Sid { get; set; }

        /// <summary>
        /// Gets or sets a unique ID for a zone the edge server belongs to.
        /// </summary>
        [DataMember]
        public Guid ZoneUid { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the edge server is healthy.
        /// </summary>
        [DataMember]
        public bool? IsHealthy { get; set; }

        /// <summary>
        /// Traces the this instance.
        /// </summary>
        /// <returns>
        /// This instance
        /// </returns>
        public string Trace()
        {
            // IsHealthy is not part of the trace. Uuid and ZoneUid print as all zeros when they
            // were never set.
            return string.Format(CultureInfo.InvariantCulture, "EdgeServer: MachineAddress:'{0}' Uuid:{1} Sid:{2} ZoneUid:'{3}'", MachineAddress, Uuid, Sid, ZoneUid);
        }
    }
}
