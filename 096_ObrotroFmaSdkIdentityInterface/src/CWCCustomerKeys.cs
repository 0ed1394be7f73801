/*
 * Serializable record that holds a customer id, service name, instance id and signing key
 * together.
 */
using System;

namespace Obrotro.Fma.Sdk.Identity.Interface
{
    [Serializable]
    public class CWCCustomerKeys
    {
        public string CustomerId { get; set; }
        public string ServiceName { get; set; }
        public string InstanceId { get; set; }
        public string SigningKey { get; set; }
    }
}
