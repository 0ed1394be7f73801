/*
 * Renders a ServiceInstance as a fixed, column-aligned text block and builds an SdkObjectReference
 * for a Service. The two extension methods share no state and can be called in any order.
 */
using System;
using System.Linq;
using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Fma.Sdk.Utilities;

namespace Obrotro.Configuration.Sdk
{
    public static class ExtensionMethods
    {
        /// <summary>
        ///     Get a string representation of this object.
        /// </summary>
        /// <param name="serviceInstance">A service instance</param>
        /// <returns>A string representation of the service instance.</returns>
        public static string AsString(this ServiceInstance serviceInstance)
        {
            // The placeholders start at {1}, so the leading null only fills the unused slot {0}.
            // Lines are joined with CRLF. A null Metadata or MetadataMap prints as an empty
            // string; otherwise each entry prints as "{ {x, y}, ... }", with Metadata writing
            // Value before Property.
            return string.Format(
                    "Address            : {1}"
                + "\r\nBinding            : {2}"
                + "\r\nInterfaceType      : {3}"
                + "\r\nMetadata           : {4}"
                + "\r\nMetadataMap        : {5}"
                + "\r\nServiceAccount     : {6}"
                + "\r\nServiceGroupName   : {7}"
                + "\r\nServiceGroupUid    : {8}"
                + "\r\nServiceInstanceUid : {9}"
                + "\r\nServiceType        : {10}"
                + "\r\nVersion            : {11}"
                , null
                , serviceInstance.Address
                , serviceInstance.Binding
                , serviceInstance.InterfaceType
                , (serviceInstance.Metadata != null ? ("{ " + string.Join(", ", serviceInstance.Metadata.Select(m => "{" + m.Value + ", " + m.Property + "}").ToArray()) + " }") : string.Empty)
                , (serviceInstance.MetadataMap != null ? ("{ " + string.Join(", ", serviceInstance.MetadataMap.Select(kv => "{" + kv.Key + ", " + kv.Value + "}").ToArray()) + " }") : string.Empty)
                , serviceInstance.ServiceAccount
                , serviceInstance.ServiceGroupName
                , serviceInstance.ServiceGroupUid.ToString()
                , serviceInstance.ServiceInstanceUid.ToString()
                , serviceInstance.ServiceType
                , serviceInstance.Version.ToString()
                );
        }
        
        public static SdkObjectReference GenerateSdkObjectReference(this Service service)
        {
            // A Uid of zero counts as unset, so the reference falls back to the machine name. For
            // example, Uid 0 with MachineName "HOST1" yields a name-only reference, while Uid 42
            // yields UniqueId 42 with no name.
            if (service.Uid == 0)
            {
                return new SdkObjectReference {Name=service.MachineName};
            } else
            {
                return new SdkObjectReference {UniqueId=service.Uid};
            }
        }
    }
}
