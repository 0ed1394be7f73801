namespace Obrotro.Fma.Sdk.CommonCmdlets
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Management.Automation;

    /// <summary>
    /// Validation attribute to convert PSObject to ServiceInstances. Currently, this can convert PSObjects of types {ServiceInstance, ServiceInstance[], PSObject, PSObject[] or any type implementing IEnumerable&lt;PSObject&gt;}
    /// </summary>
    /// <remarks>
    /// This can be extended to support more types, if required.
    /// </remarks>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public sealed class PSObjectToServiceInstanceConverterAttribute : ArgumentTransformationAttribute
    {
        /// <inheritdoc />
        public override object Transform(EngineIntrinsics engineIntrinsics, object inputData)
        {
            // Each of these properties must be present with exactly this runtime type; a Version
            // stored as a long, for example, fails the check.
            var properties = new Dictionary<string, Type>
            {
                { nameof(ServiceInstance.Address), typeof(string) },
                { nameof(ServiceInstance.ServiceGroupUid), typeof(Guid) },
                { nameof(ServiceInstance.ServiceGroupName), typeof(string) },
                { nameof(ServiceInstance.ServiceType), typeof(string) },
                { nameof(ServiceInstance.Binding), typeof(string) },
                { nameof(ServiceInstance.Version), typeof(int) },
                { nameof(ServiceInstance.InterfaceType), typeof(string) }
            };

            // This holds a value only when the input is already a PSObject array; the branches
            // below fill it for other input shapes.
            var psObjects = inputData as PSObject[];

            // If input data is already ServiceInstance[], return as is.
            if (inputData is ServiceInstance[])
            {
                return inputData;
            }

            // If input data is ServiceInstance, return single item array.
            if (inputData is ServiceInstance serviceInstance)
            {
                return new[] { serviceInstance };
            }

            // IF input data is a PSObject, we should just try to convert it into an array of objects.
            if (inputData is PSObject singlePSObject)
            {
                // A single PSObject is treated as a one-element array so that it goes through the
                // same conversion loop.
                psObjects = new[] { singlePSObject };
            }

            if (psObjects == null)
            {
                // If input data is any IEnumerable, we try to convert ToArray, and then check it agains PSObject[].
                // This is to support any implementation of IEnumerabe<PSObject>.
                if (inputData is IEnumerable enumerable)
                {
                    // ToArray() is an expensive operation. But, since we need to check if it is type PSObject[], we have no choice.
                    var items = enumerable.Cast<object>().ToArray();
                    if (items.All(item => item is PSObject))
                    {
                        psObjects = items.Cast<PSObject>().ToArray();
                    }
                }
            }

            if (psObjects != null)
            {
                var serviceInstances = new List<ServiceInstance>();
                foreach (var psObject in psObjects)
                {
                    var psObjectProperties = psObject.Properties;
                    // Match is tested first because the indexer returns null for a missing
                    // property.
                    if (properties.All(property => psObjectProperties.Match(property.Key).Count != 0 && psObjectProperties[property.Key].Value.GetType() == property.Value))
                    {
                        var accountPropertyInfo = psObjectProperties[nameof(ServiceInstance.ServiceAccount)];
                        var accountSidPropertyInfo = psObjectProperties[nameof(ServiceInstance.ServiceAccountSid)];
                        // An object with neither account property is skipped, so it never becomes
                        // an instance.
                        if (accountPropertyInfo != null || accountSidPropertyInfo != null)
                        {
                            var serviceAccount = accountPropertyInfo == null ? string.Empty : accountPropertyInfo.Value?.ToString() ?? string.Empty;
                            var serviceAccountSid = accountSidPropertyInfo == null ? string.Empty : accountSidPropertyInfo.Value?.ToString() ?? string.Empty;
                            var serviceInstanceUid = Guid.Empty;
                            var serviceInstancePropertyInfo = psObjectProperties[nameof(ServiceInstance.ServiceInstanceUid)];
                            if (serviceInstancePropertyInfo != null)
                            {
                                var uidValue = serviceInstancePropertyInfo.Value;
                                // A Uid that is missing or is not a Guid is left as Guid.Empty
                                // rather than causing an error.
                                if (uidValue is Guid uid)
                                {
                                    serviceInstanceUid = uid;
                                }
                            }

                            var metadataInfo = psObjectProperties[nameof(ServiceInstance.Metadata)];
                            var metadata = Array.Empty<Metadata>();
                            if (metadataInfo != null && metadataInfo.Value is Metadata[] metadataArray)
                            {
                                metadata = metadataArray;
                            }

                            serviceInstances.Add(new ServiceInstance
                            {
                                Address = psObjectProperties[nameof(ServiceInstance.Address)].Value.ToString(),
                                Binding = psObjectProperties[nameof(ServiceInstance.Binding)].Value.ToString(),
                                InterfaceType = psObjectProperties[nameof(ServiceInstance.InterfaceType)].Value.ToString(),
                                ServiceAccount = serviceAccount,
                                ServiceAccountSid = serviceAccountSid,
                                ServiceGroupName = psObjectProperties[nameof(ServiceInstance.ServiceGroupName)].Value.ToString(),
                                ServiceGroupUid = (Guid)psObjectProperties[nameof(ServiceInstance.ServiceGroupUid)].Value,
                                ServiceType = psObjectProperties[nameof(ServiceInstance.ServiceType)].Value.ToString(),
                                Version = (int)psObjectProperties[nameof(ServiceInstance.Version)].Value,
                                ServiceInstanceUid = serviceInstanceUid,
                                Metadata = metadata
                            });
                        }
                    }
                }

                // Conversion is all or nothing: if any element was skipped, the original input is
                // returned for normal parameter binding to handle.
                if (serviceInstances.Count == psObjects.Length)
                {
                    return serviceInstances.ToArray();
                }
            }

            return inputData;
        }
    }
}
