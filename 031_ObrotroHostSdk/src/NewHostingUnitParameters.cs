using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Runtime.Serialization;

#pragma warning disable SA1300 // Wcf migrated types are named according to their wcf counterpart

namespace Obrotro.Host.Sdk
{
    /// <summary>
    /// Parameters used when creating a new hosting unit
    /// </summary>
    [DebuggerStepThrough]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "NewHostingUnitParameters", Namespace = "http://schemas.datacontract.org/2004/07/Obrotro.Host.Definitions")]
    public class NewHostingUnitParameters
    {
        /// <summary>
        /// Gets or sets the details of Additional Storage such as IOPS.
        /// </summary>
        [DataMember]
        public AdditionalStorage[] AdditionalStorage { get; set; }

        /// <summary>
        /// Gets or sets the paths to the availability zones the hosting unit can use.
        /// </summary>
        [DataMember]
        public string[] AvailabilityZonePaths { get; set; }

        /// <summary>
        /// Gets or sets the connection identifier to use in the new hosting unit.
        /// </summary>
        [DataMember]
        public Guid ConnectionId { get; set; }

        /// <summary>
        /// Gets or sets the hypervisor connection name.
        /// </summary>
        [DataMember]
        public string ConnectionName { get; set; }

        /// <summary>
        /// Gets or sets any additional properties used by the hypervisor connection
        /// </summary>
        [DataMember]
        public string CustomProperties { get; set; }

        /// <summary>
        /// Gets or sets the name of the hosting unit.
        /// </summary>
        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the paths to the network to use in the hosting unit.
        /// </summary>
        [DataMember]
        public string[] NetworkPaths { get; set; }

        /// <summary>
        /// Gets or sets the path/s to the PVD storage that the hosting unit should use.
        /// This list could potentially be blank if the hypervisor does not support PVD storage.
        /// </summary>
        [DataMember]
        public string[] PvdStoragePaths { get; set; }

        /// <summary>
        /// Gets or sets the root path of the hosting unit.
        /// </summary>
        [DataMember]
        public string RootPath { get; set; }

        /// <summary>
        /// Gets or sets the path/s to the storage that the hosting unit should use.
        /// </summary>
        [DataMember]
        public string[] StoragePaths { get; set; }

        /// <summary>
        /// Gets or sets the resource path to gpu type.
        /// </summary>
        [DataMember]
        public string[] GpuTypePaths { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether local storage caching is used.
        /// </summary>
        [DataMember]
        public bool UseLocalStorageCaching { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether VM Tagging is enabled
        /// </summary>
        [DataMember]
        public bool VmTaggingEnabled { get; set; }

        /// <summary>
        /// Shallow copy.
        /// </summary>
        /// <returns>A shallow copy of these parameters.</returns>
        public NewHostingUnitParameters ShallowCopy()
        {
            return (NewHostingUnitParameters)this.MemberwiseClone();
        }
    }
}
