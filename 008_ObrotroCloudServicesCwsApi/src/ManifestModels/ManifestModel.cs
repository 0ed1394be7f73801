namespace Obrotro.CloudServices.Cws.Api.ManifestModels
{
    /// <summary>
    /// A service's manifest: its name, availability and the administrator access it offers.
    /// </summary>
    public sealed class ManifestModel
    {
        public string ServiceName { get; set; }

        public string DisplayName { get; set; }

        public ServiceAvailability Availability { get; set; }

        public AdministratorAccessModel AdministratorAccess { get; set; }
    }
}
