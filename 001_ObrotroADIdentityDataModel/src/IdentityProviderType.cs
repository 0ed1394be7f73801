namespace Obrotro.ADIdentity.DataModel
{
    /// <summary>
    /// identity provider type.
    /// </summary>
    public enum IdentityProviderType
    {
        /// <summary>
        /// Active directory.
        /// </summary>
        ActiveDirectory,

        /// <summary>
        /// Azure Active Directory.
        /// </summary>
        AzureAD
    }
}
