namespace Obrotro.CloudServices.Cws.Api.ManifestModels
{
    /// <summary>
    /// Administrator access scope choices model.
    /// </summary>
    public sealed class AdministratorAccessScopeChoicesModel
    {
        /// <summary>
        /// Name.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Display Name.
        /// </summary>
        public string DisplayName { get; set; }

        /// <summary>
        /// True if able to be checked, false otherwise.
        /// </summary>
        public PolicyProperty<bool> Checkable { get; set; }
    }
}
