namespace Obrotro.CloudServices.DelegatedAdministration.Api.Models
{
    /// <summary>
    /// Definition of identity provider type
    /// </summary>
    public enum AdministratorIdentityProviderTypes
    {
        /// <summary>
        /// The only defined provider, with value 0.
        /// </summary>
        ObrotroSts,
        /// <summary>
        /// Set to int.MaxValue so that adding members never moves it.
        /// </summary>
        Undefined = int.MaxValue
    }
}
