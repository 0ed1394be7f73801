namespace Obrotro.Fma.Sdk.InterServiceManager.SharedTypes
{
    using System;
    using System.Runtime.Serialization;
    using Obrotro.Fma.Sdk.InterServiceManager;
    using Obrotro.Fma.Sdk.Utilities;

    /// <summary>
    /// Serialized with the default data contract namespace, unlike EdgeServer and Metadata. Members
    /// marked EmitDefaultValue = false are left out of the payload when they are null, so receivers
    /// must treat a missing member as null.
    /// </summary>
    [DataContract]
    public class Zone
    {
        /// <summary>
        /// Gets or sets the UID.
        /// </summary>
        /// <value>
        /// The UID.
        /// </value>
        [DataMember]
        public Guid Uid { get; set; }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is primary.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is primary; otherwise, <c>false</c>.
        /// </value>
        [DataMember]
        public bool IsPrimary { get; set; }

        /// <summary>
        /// Gets or sets the controller SIDs.
        /// </summary>
        /// <value>
        /// The controller SIDs.
        /// </value>
        [DataMember]
        public string[] ControllerSids { get; set; }

        /// <summary>
        /// Gets or sets the controller names.
        /// </summary>
        /// <value>
        /// The controller names.
        /// </value>
        /// <remarks>
        /// This value will only be used to update the on-premise zone.
        /// </remarks>
        [DataMember(EmitDefaultValue = false)]
        public string[] ControllerNames { get; set; }

        /// <summary>
        /// Gets or sets the external UID.
        /// </summary>
        /// <value>
        /// The external UID.
        /// </value>
        /// <remarks>
        /// This value will only be set for on-premise zones.
        /// </remarks>
        [DataMember(EmitDefaultValue = false)]
        public Guid? ExternalUid { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [enable hybrid connectivity for resource leases].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [enable hybrid connectivity for resource leases]; otherwise, <c>false</c>.
        /// </value>
        [DataMember]
        public bool EnableHybridConnectivityForResourceLeases { get; set; }


        /// <summary>
        /// Gets or sets a value indicating whether [enable VDA connectivity for resource leases].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [enable VDA connectivity for resource leases]; otherwise, <c>false</c>.
        /// </value>
        [DataMember]
        public bool EnableVdaConnectivityForResourceLeases { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this zone is healthy.
        /// </summary>
        /// <value>
        /// <c>true</c> if this zone is healthy; otherwise, <c>false</c>.
        /// </value>
        [DataMember]
        public bool IsHealthy { get; set; }

        /// <summary>
        /// Gets or sets when the last state change happen.
        /// </summary>
        /// <value>
        /// The last state change time.
        /// </value>
        [DataMember(EmitDefaultValue = false)]
        public DateTime? LastStateChangeTimeInUtc { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether the Zone contains any Healthy Edge Servers
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public bool? HasValidEdgeServers { get; set; }
    }
}
