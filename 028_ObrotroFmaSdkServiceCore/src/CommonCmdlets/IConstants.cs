using System;
using System.Collections.Generic;

namespace Obrotro.Fma.Sdk.ServiceCore.CommonCmdlets
{
    /// <summary>
    /// Identity, registration, endpoint and schema details that every service supplies.
    /// </summary>
    public interface IConstants
    {
        /// <summary>
        /// This identifies the actual type of the service instance.
        /// </summary>
        string ServiceType { get; }

        /// <summary>
        /// Identify your service instance. Only one of each type can run on a single
        /// service host. 
        /// Even if your service does not support multiple instances, use this for
        /// a short label of the service display name.
        /// </summary>
        string ServiceInstanceName { get; }

        /// <summary>
        /// The key under which your instance is registered in HKLM
        /// </summary>
        string ServiceRegistryName { get; }

        /// <summary>
        /// The name that will be displayed in the services control manager.
        /// Required for all services.
        /// </summary>
        string ServiceDisplayName { get; }

        /// <summary>
        /// Identifies the set of WCF endpoints that your instance defines and uses
        /// the keyvalue pairs identify the WCF Service interface type and
        /// the WCF endpoint configuraton in the configuration file.
        /// </summary>
        IDictionary<Type, string> WcfEndpoints { get; }

        /// <summary>
        /// Identifies the name of the schema that your instance uses.
        /// </summary>
        string SiteSchemaName { get; }

        /// <summary>
        /// A collection of YAID CSG features that the SDK schema needs.
        /// Intended to keep the Sdk schema's client side
        /// component from having to rely on service version comparisons.
        /// </summary>
        ICollection<string> SdkSchemaFeatures { get; }

        /// <summary>
        /// Defines the schemas you want to upgrade on startup, and their minimum versions
        /// </summary>
        IDictionary<string, ISchemaDefinition> SchemaDefinitions { get; }
    }
}
