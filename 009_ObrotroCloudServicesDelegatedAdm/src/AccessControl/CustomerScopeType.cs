namespace Obrotro.CloudServices.DelegatedAdministration.Api.Models.AccessControl
{
    /// <summary>
    /// Customer scope type definition
    /// </summary>
    public enum CustomerScopeType
    {
        /// <summary>
        /// customer scope
        /// </summary>
        Customer,

        /// <summary>
        /// service can be shared for child profiles
        /// </summary>
        ServiceProfile,

        /// <summary>
        /// service can be accessed by only by onboarded by the admin, no sharing for child profiles
        /// </summary>
        RootOnlyAdmin,

        /// <summary>
        /// Set to int.MaxValue so that adding members never moves it. The other members stay at 0
        /// to 2.
        /// </summary>
        Undefined = int.MaxValue
    }
}
