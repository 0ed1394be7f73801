namespace Obrotro.Host.Sdk
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Diagnostics;
    using System.Linq;
    using System.Runtime.Serialization;

    using Obrotro.Fma.Sdk.CommonCmdlets;

    /// <summary>
    /// Represents HSD ConfigurationObjectCapability data
    /// </summary>
    [DebuggerStepThrough]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "ConfigurationObjectCapability", Namespace = "http://schemas.datacontract.org/2004/07/Obrotro.Host.DataModel")]
    public class ConfigurationObjectCapability
    {
        /// <summary>
        /// Gets or sets the object type.
        /// </summary>
        [DataMember]
        public NodeType ObjectType { get; set; }

        /// <summary>
        /// Gets or sets the type capabilities.
        /// </summary>
        [DataMember]
        public string[] TypeCapabilities { get; set; }

        /// <inheritdoc/>
        public override string ToString()
        {
            var sb = new System.Text.StringBuilder(this.ObjectType.ToString());
            sb.Append(" = ");
            if (this.TypeCapabilities == null)
            {
                sb.Append("null");
            }
            else
            {
                sb.Append('{');
                var maxCaps = Math.Min(this.TypeCapabilities.Length, 4);
                sb.Append(string.Join(", ", this.TypeCapabilities, 0, maxCaps));
                if (this.TypeCapabilities.Length > 4)
                {
                    sb.Append("...");
                }

                sb.Append('}');
            }

            return sb.ToString();
        }
    }

    /// <summary>
    /// Represents GPU Types
    /// </summary>
    [DebuggerStepThrough]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "GpuType", Namespace = "http://schemas.datacontract.org/2004/07/Obrotro.Host.DataModel")]
    public class GpuType
    {
        /// <summary>
        /// Gets or sets the GPU type id.
        /// </summary>
        [DataMember]
        public string GpuTypeId { get; set; }

        /// <summary>
        /// Gets or sets the GPU type path.
        /// </summary>
        [DataMember]
        public string GpuTypePath { get; set; }

        /// <inheritdoc/>
        public override string ToString()
        {
            return this.GpuTypePath;
        }
    }

    /// <summary>
    /// Represents complex hosting unit
    /// </summary>
    [DebuggerStepThrough]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "HostingUnit", Namespace = "http://schemas.datacontract.org/2004/07/Obrotro.Host.DataModel")]
    public class HostingUnit
    {
        /// <summary>
        /// Gets or sets the hosting unit name.
        /// </summary>
        [DataMember]
        public string HostingUnitName { get; set; }

        /// <summary>
        /// Gets or sets the hosting unit uid.
        /// </summary>
        [DataMember]
        public Guid HostingUnitUid { get; set; }

        /// <summary>
        /// Gets or sets the hypervisor connection.
        /// </summary>
        [DataMember]
        public HypervisorConnection HypervisorConnection { get; set; }

        /// <summary>
        /// Gets or sets the metadata.
        /// </summary>
        [DataMember]
        public Metadata[] Metadata { get; set; }

        /// <summary>
        /// Gets or sets the metadata map.
        /// </summary>
        [DataMember]
        public Dictionary<string, string> MetadataMap { get; set; }

        /// <summary>
        /// Gets or sets the network id.
        /// </summary>
        [DataMember]
        public string NetworkId { get; set; }

        /// <summary>
        /// Gets or sets the network path.
        /// </summary>
        [DataMember]
        public string NetworkPath { get; set; }

        /// <summary>
        /// Gets or sets the permitted networks.
        /// </summary>
        [DataMember]
        public Network[] PermittedNetworks { get; set; }

        /// <summary>
        /// Gets or sets the root id.
        /// </summary>
        [DataMember]
        public string RootId { get; set; }

        /// <summary>
        /// Gets or sets the root path.
        /// </summary>
        [DataMember]
        public string RootPath { get; set; }

        /// <summary>
        /// Gets or sets the storage.
        /// </summary>
        [DataMember]
        public Storage[] Storage { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether VM tagging is enabled.
        /// </summary>
        [DataMember]
        public bool VMTaggingEnabled { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether local storage caching is used.
        /// </summary>
        [DataMember(Order = 12)]
        public bool UseLocalStorageCaching { get; set; }

        /// <summary>
        /// Gets or sets the personal vDisk storage.
        /// </summary>
        [DataMember(Order = 13)]
        public Storage[] PersonalvDiskStorage { get; set; }

        /// <summary>
        /// Gets or sets the GPU types.
        /// </summary>
        [DataMember(Order = 14)]
        public GpuType[] GpuType { get; set; }

        /// <summary>
        /// Gets or sets the availability zones.
        /// </summary>
        [DataMember(Order = 15)]
        public AvailabilityZone[] AvailabilityZones { get; set; }

        /// <summary>
        /// Gets or sets the additional storage.
        /// </summary>
        [DataMember(Order = 16)]
        public AdditionalStorage[] AdditionalStorage { get; set; }

        /// <summary>
        /// Gets or sets the custom properties.
        /// </summary>
        [DataMember(Order = 17)]
        public string CustomProperties { get; set; }

        /// <summary>
        /// Gets or sets the full path.
        /// </summary>
        [DataMember(Order = 18)]
        public string FullPath { get; set; }

        /// <summary>
        /// Retrieves a HostingUnit by it's unique name.
        /// </summary>
        /// <param name="hostingUnit">
        /// The requested hosting unit.
        /// </param>
        /// <param name="name">
        /// The search name.
        /// </param>
        /// <param name="service">
        /// The WCF service providing the data.
        /// </param>
        /// <returns> 
        /// The hosting unit.
        /// </returns>
        public static ReturnRecord GetHostingUnitByName(out HostingUnit hostingUnit, string name, ISdkHostingUnitService service) 
        {
            return service.GetHostingUnitExtendedByName(out hostingUnit, name);
        }

        /// <summary>
        /// Retrieves a HostingUnit by it's unique id.
        /// </summary>
        /// <param name="hostingUnit">
        /// The requested hosting unit.
        /// </param>
        /// <param name="id">
        /// The search id.
        /// </param>
        /// <param name="service">
        /// The WCF service providing the data.
        /// </param>
        /// <returns> 
        /// The hosting unit.
        /// </returns>
        public static ReturnRecord GetHostingUnitByUid(out HostingUnit hostingUnit, Guid id, ISdkHostingUnitService service)
        {
            return service.GetHostingUnitExtendedByUid(out hostingUnit, id);
        }

        /// <inheritdoc/>
        public override string ToString()
        {
            return this.HostingUnitName;
        }

        /// <summary>
        /// This is a special method that prepares a copy of the object for display via Powershell
        /// </summary>
        internal HostingUnit PrepareConnectionTypeForDisplay()
        {
            return new HostingUnit() 
                       {
                           AvailabilityZones = this.AvailabilityZones?.ToArray(),
                           GpuType = this.GpuType,
                           HostingUnitName = this.HostingUnitName,
                           HostingUnitUid = this.HostingUnitUid,
                           HypervisorConnection = this.HypervisorConnection?.PrepareConnectionTypeForDisplay(),
                           Metadata = this.Metadata?.ToArray(),
                           MetadataMap = this.MetadataMap?.ToDictionary(kv => kv.Key, kv => kv.Value),
                           NetworkId = this.NetworkId,
                           NetworkPath = this.NetworkPath,
                           PermittedNetworks = this.PermittedNetworks?.ToArray(),
                           PersonalvDiskStorage = this.PersonalvDiskStorage?.ToArray(),
                           RootId = this.RootId,
                           RootPath = this.RootPath,
                           Storage = this.Storage?.ToArray(),
                           UseLocalStorageCaching = this.UseLocalStorageCaching,
                           VMTaggingEnabled = this.VMTaggingEnabled,
                           AdditionalStorage = this.AdditionalStorage,
                           CustomProperties = this.CustomProperties,
                           FullPath = this.FullPath
                       };
        }
    }

    /// <summary>
    /// Represents complex hypervisor connection
    /// </summary>
    [DebuggerStepThrough]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "HypervisorConnection", Namespace = "http://schemas.datacontract.org/2004/07/Obrotro.Host.DataModel")]
    public class HypervisorConnection
    {
        /// <summary>
        /// The underlying ConnectionType value that was retrieved from HSD. The ConnectionType property is forced to Unsupported when it's value is a string that we do not recognise.
        /// </summary>
        private ConnectionType? underlyingValue;

        /// <summary>
        /// Gets the known/supported hypervisors defined by the enum
        /// </summary>
        public static readonly ICollection<string> KnownHypervisors = 
            new ReadOnlyCollection<string>(
                (from ConnectionType t in Enum.GetValues(typeof(ConnectionType))
                where t != ConnectionType.Unsupported
                select t.ToString()).ToArray());

        /// <summary>
        /// Gets or sets the connection type.
        /// </summary>
        [DataMember]
        public ConnectionType ConnectionType { get; set; }

        /// <summary>
        /// Gets or sets the hypervisor addresses.
        /// </summary>
        [DataMember]
        public string[] HypervisorAddress { get; set; }

        /// <summary>
        /// Gets or sets the hypervisor connection name.
        /// </summary>
        [DataMember]
        public string HypervisorConnectionName { get; set; }

        /// <summary>
        /// Gets or sets the hypervisor connection uid.
        /// </summary>
        [DataMember]
        public Guid HypervisorConnectionUid { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the connection is in maintenance mode.
        /// </summary>
        [DataMember]
        public bool MaintenanceMode { get; set; }

        /// <summary>
        /// Gets or sets the metadata.
        /// </summary>
        [DataMember]
        public Metadata[] Metadata { get; set; }

        /// <summary>
        /// Gets or sets the metadata map.
        /// </summary>
        [DataMember]
        public Dictionary<string, string> MetadataMap { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the connection is persistent.
        /// </summary>
        [DataMember]
        public bool Persistent { get; set; }

        /// <summary>
        /// Gets or sets the plugin id.
        /// </summary>
        [DataMember]
        public string PluginId { get; set; }

        /// <summary>
        /// Gets or sets the revision.
        /// </summary>
        [DataMember]
        public Guid Revision { get; set; }

        /// <summary>
        /// Gets or sets the SSL thumbprints.
        /// </summary>
        [DataMember]
        public string[] SslThumbprints { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether local storage caching is supported.
        /// </summary>
        [DataMember]
        public bool SupportsLocalStorageCaching { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether PVS VMs are supported.
        /// </summary>
        [DataMember]
        public bool SupportsPvsVMs { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the connection is unentitled.
        /// </summary>
        [DataMember]
        public bool Unentitled { get; set; }

        /// <summary>
        /// Gets or sets the user name.
        /// </summary>
        [DataMember]
        public string UserName { get; set; }

        /// <summary>
        /// Gets or sets the scopes.
        /// </summary>
        [DataMember(EmitDefaultValue = false, Order = 15)]
        public ScopeReference[] Scopes { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether cloud infrastructure is used.
        /// </summary>
        [DataMember(Order = 16)]
        public bool UsesCloudInfrastructure { get; set; }

        /// <summary>
        /// Gets or sets the connection type name.
        /// </summary>
        [DataMember(Order = 17)]
        public string ConnectionTypeName { get; set; }

        /// <summary>
        /// Gets or sets the custom properties.
        /// </summary>
        [DataMember(Order = 18)]
        public string CustomProperties { get; set; }

        /// <summary>
        /// Gets or sets the full path.
        /// </summary>
        [DataMember(Order = 19)]
        public string FullPath { get; set; }

        /// <summary>
        /// Gets or sets the capabilities.
        /// </summary>
        [DataMember(Order = 20)]
        public string[] Capabilities { get; set; }

        /// <summary>
        /// Gets or sets the configuration object capabilities.
        /// </summary>
        [DataMember(Order = 21)]
        public ConfigurationObjectCapability[] ConfigurationObjectCapabilities { get; set; }

        /// <summary>
        /// Gets or sets the zone name.
        /// </summary>
        [DataMember(Order = 22)]
        public string ZoneName { get; set; }

        /// <summary>
        /// Gets or sets the zone uid.
        /// </summary>
        [DataMember(Order = 23)]
        public Guid ZoneUid { get; set; }

        /// <summary>
        /// Retrieves a HypervisorConnection by it's unique name.
        /// </summary>
        /// <param name="connection">
        /// The requested connection object.
        /// </param>
        /// <param name="name">
        /// The search name.
        /// </param>
        /// <param name="service">
        /// The WCF service providing the data.
        /// </param>
        /// <returns> 
        /// The connection object.
        /// </returns>
        public static ReturnRecord GetHypervisorConnectionByName(out HypervisorConnection connection, string name, ISdkHostingUnitService service) 
        {
            return service.GetHypervisorExtendedConnectionByName(out connection, name);
        }

        /// <summary>
        /// Retrieves a HypervisorConnection by it's unique id.
        /// </summary>
        /// <param name="connection">
        /// The requested connection object.
        /// </param>
        /// <param name="id">
        /// The search id.
        /// </param>
        /// <param name="service">
        /// The WCF service providing the data.
        /// </param>
        /// <returns> 
        /// The connection object.
        /// </returns>
        public static ReturnRecord GetHypervisorConnectionByUid(out HypervisorConnection connection, Guid id, ISdkHostingUnitService service) 
        {
            return service.GetHypervisorExtendedConnectionByUid(out connection, id);
        }

        /// <inheritdoc/>
        public override string ToString()
        {
            return this.HypervisorConnectionName;
        }

        /// <summary>
        /// This is an initiliser method for the connection type and type name properties
        /// </summary>
        internal void InitialiseConnectionType(ConnectionType rawType)
        {
            this.underlyingValue = rawType;
            this.ConnectionTypeName = rawType.ToString();
            this.ConnectionType = rawType <= ConnectionType.Unsupported ? rawType : ConnectionType.Unsupported;
        }

        /// <summary>
        /// This is a special method that prepares a copy of the object for display via Powershell
        /// </summary>
        internal HypervisorConnection PrepareConnectionTypeForDisplay() 
        {
            HypervisorConnection connection = new HypervisorConnection()
                                                  {
                                                      ConnectionType = this.ConnectionType,
                                                      ConnectionTypeName = this.ConnectionTypeName,
                                                      FullPath = this.FullPath,
                                                      HypervisorAddress = this.HypervisorAddress?.ToArray(),
                                                      HypervisorConnectionName = this.HypervisorConnectionName,
                                                      HypervisorConnectionUid = this.HypervisorConnectionUid,
                                                      MaintenanceMode = this.MaintenanceMode,
                                                      Unentitled = this.Unentitled,
                                                      Metadata = this.Metadata?.ToArray(),
                                                      MetadataMap = this.MetadataMap,
                                                      Persistent = this.Persistent,
                                                      PluginId = this.PluginId,
                                                      Revision = this.Revision,
                                                      Scopes = this.Scopes?.ToArray(),
                                                      SupportsLocalStorageCaching = this.SupportsLocalStorageCaching,
                                                      SupportsPvsVMs = this.SupportsPvsVMs,
                                                      UserName = this.UserName,
                                                      UsesCloudInfrastructure = this.UsesCloudInfrastructure,
                                                      SslThumbprints = this.SslThumbprints?.ToArray(),
                                                      CustomProperties = this.CustomProperties,
                                                      ConfigurationObjectCapabilities = this.ConfigurationObjectCapabilities?.ToArray(),
                                                      Capabilities = this.Capabilities?.ToArray(),
                                                      ZoneUid = this.ZoneUid,
                                                      ZoneName = this.ZoneName
                                                  };

            if (string.IsNullOrEmpty(this.ConnectionTypeName))
            {
                connection.ConnectionTypeName = this.ConnectionType.ToString();
                return connection;
            }
            
            if (this.underlyingValue.HasValue)
            {
                connection.ConnectionType = this.underlyingValue.Value;
                return connection;
            }

            try
            {
                connection.ConnectionType = (ConnectionType)Enum.Parse(typeof(ConnectionType), this.ConnectionTypeName);
            }
            catch (ArgumentException)
            {
                connection.ConnectionType = ConnectionType.Unsupported;
            }
            
            return connection;
        }
    }
}
