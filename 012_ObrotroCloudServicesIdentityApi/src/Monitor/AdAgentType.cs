namespace Obrotro.CloudServices.Identity.Monitor.Contracts
{
    /// <summary>
    /// How Active Directory requests of a forest are routed: straight to the directory, or through
    /// the customer's virtual network.
    /// </summary>
    public enum AdAgentType
    {
        DirectOnly,
        VNET,
    }
}
