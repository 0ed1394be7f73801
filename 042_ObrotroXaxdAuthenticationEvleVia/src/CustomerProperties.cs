using Obrotro.CloudServices.Core.ApiClient;
using Obrotro.CloudServices.Customers.ApiClient.Models.Customers;
using System.Collections.Generic;

namespace Obrotro.Xaxd.Authentication.EvleVia
{
    /// <summary>
    /// Customer service properties.
    /// </summary>
    public sealed class CustomerProperties
    {
        /// <summary>
        /// Inactive and the two operation states count as active along with Active; any state not
        /// in this set makes IsActive false.
        /// </summary>
        private static readonly HashSet<ServiceState> ActiveStates = new() { ServiceState.Inactive, ServiceState.OperationPreparing, ServiceState.Active, ServiceState.OperationRestoring };
        private readonly GetCustomerModel _customer;

        /// <summary>
        /// Creates an instance of <see cref="CustomerProperties" /> from a <see cref="GetCustomerModel" />.
        /// </summary>
        /// <param name="customerModel">The <see cref="GetCustomerModel" />.</param>
        public CustomerProperties(GetCustomerModel customerModel)
        {
            _customer = customerModel;
        }

        /// <summary>
        /// The customer's Name is used as its id.
        /// </summary>
        public string? CustomerId => _customer.Name;

        /// <summary>
        /// Gets the customer nickname with customer id.
        /// </summary>
        public string CustomerDisplayString => $"{_customer.Nickname} ({_customer.Name})";

        /// <summary>
        /// Gets the service profile for the service.
        /// </summary>
        public string? ServiceProfile => _customer.ServiceProfile;

        /// <summary>
        /// Gets the service state for the customer.
        /// </summary>
        public ServiceState ServiceState { get; set; }

        /// <summary>
        /// Gets a value indicating whether the service is active.
        /// </summary>
        public bool IsActive => ActiveStates.Contains(ServiceState);
    }
}
