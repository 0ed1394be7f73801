namespace Obrotro.CloudServices.DelegatedAdministration.Api.Models.AccessControl
{
    /// <summary>
    /// Numbered implicitly, so Admin is 0, Service is 1 and Connector is 2. Reordering the members
    /// changes these values.
    /// </summary>
    public enum AccessScopeType
    {
        /// <summary>
        /// access daa service.
        /// </summary>
        Admin,

        /// <summary>
        /// access external service.
        /// </summary>
        Service,

        /// <summary>
        /// access connector for service instance.
        /// </summary>
        Connector,

        /// <summary>
        /// Set to int.MaxValue so that adding members never moves it.
        /// </summary>
        Undefined = int.MaxValue
    }
}
