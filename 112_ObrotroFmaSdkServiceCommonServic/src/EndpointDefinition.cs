/*
 * Holds the strings that describe one service endpoint: address, contract, interface type, binding
 * and binding configuration.
 */
namespace Obrotro.Fma.Sdk.ServiceCommon.ServiceDiscovery
{
    public class EndpointDefinition
    {
        public EndpointDefinition()
        {
        }

        /// <summary>
        /// Copies each of the five properties from other, so the new definition can be changed
        /// without touching the source; a null other throws NullReferenceException.
        /// </summary>
        public EndpointDefinition(EndpointDefinition other)
        {
            this.EndpointAddress = other.EndpointAddress;
            this.EndpointContract = other.EndpointContract;
            this.InterfaceType = other.InterfaceType;
            this.Binding = other.Binding;
            this.BindingConfiguration = other.BindingConfiguration;
        }

        public string EndpointAddress { get; set; }

        public string EndpointContract { get; set; }

        public string InterfaceType { get; set; }

        public string Binding { get; set; }

        public string BindingConfiguration { get; set; }
    }
}
