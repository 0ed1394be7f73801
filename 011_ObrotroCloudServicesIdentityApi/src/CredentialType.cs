namespace Obrotro.CloudServices.Identity.Api
{
    /// <summary>
    /// How the credentials of an account unlock may be used: sent to the service by name.
    /// </summary>
    public enum CredentialType
    {
        NotDefined,
        DomainControllerOnly,
        GlobalCatalogOnly,
        Any,
        Error,
    }
}
