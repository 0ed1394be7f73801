// Stand-ins for the cloud's core and customers REST clients, written from their caller (042
// TokenHelper, CustomerProperties). Like TrustClient they talk through 015's ServiceClient to the
// service the base address names (the cloud stand-in on 127.0.0.1 here, whose generic store answers):
//   CoreClient.GetServiceStateAsync(name)      GET {core}/serviceStates/{name}  -> {"State": "Active"}
//   CustomersClient.GetCurrentCustomersAsync()  GET {core}/customers            -> {"Items": [customer...]}
//   CustomersClient.GetCustomerAsync(id, ...)   GET {core}/customers/{id}       -> customer
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Obrotro.CloudServices.Customers.ApiClient.Models.Customers;
using Obrotro.CloudServices.ServiceRuntime.ApiClient;

namespace Obrotro.CloudServices.Core.ApiClient
{
    /// <summary>A service's state for a customer.</summary>
    public enum ServiceState
    {
        Unknown,
        Active,
        Inactive,
        OperationPreparing,
        OperationRestoring,
    }

    public class ServiceStateModel
    {
        public ServiceState State { get; set; }
    }

    public class CoreClient : ServiceClient
    {
        public CoreClient(string serviceUri, HttpMessageHandler handler = null, bool disposeHandler = true)
            : base(serviceUri, handler, disposeHandler)
        {
        }

        public Task<ServiceStateModel> GetServiceStateAsync(string serviceName, CancellationToken cancellationToken = default)
            => GetAsync<ServiceStateModel>(cancellationToken, null, "serviceStates/" + Uri.EscapeDataString(serviceName));
    }
}

namespace Obrotro.CloudServices.Customers.ApiClient
{
    public class CustomersClient : ServiceClient
    {
        public CustomersClient(string serviceUri, HttpMessageHandler handler = null, bool disposeHandler = true)
            : base(serviceUri, handler, disposeHandler)
        {
        }

        /// <summary>Signs its requests with the service key instead of a bearer token.</summary>
        public CustomersClient(Uri serviceUri, ServiceKeyParameters parameters, HttpMessageHandler handler = null, bool disposeHandler = true)
            : base(serviceUri, parameters, handler, disposeHandler)
        {
        }

        /// <summary>The customers the caller (the settings' bearer token) may act for.</summary>
        public Task<CustomersModel> GetCurrentCustomersAsync(RequestSettings settings, CancellationToken cancellationToken = default)
            => GetAsync<CustomersModel>(cancellationToken, settings, "customers");

        public Task<GetCustomerModel> GetCustomerAsync(string customerId, bool includeDetails, CancellationToken cancellationToken = default)
            => GetAsync<GetCustomerModel>(cancellationToken, null, "customers/" + Uri.EscapeDataString(customerId));
    }
}

namespace Obrotro.CloudServices.Customers.ApiClient.Models.Customers
{
    public class GetCustomerModel
    {
        /// <summary>The customer id.</summary>
        public string Name { get; set; }
        public string Nickname { get; set; }
        public string ServiceProfile { get; set; }
    }

    public class CustomersModel
    {
        public List<GetCustomerModel> Items { get; set; } = new List<GetCustomerModel>();
    }
}
