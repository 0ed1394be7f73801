namespace Obrotro.CloudServices.Trust.Api.Models
{
    /// <summary>A service registered with the trust service: customer, service name and instance.</summary>
    public class RegisteredServiceModel
    {
        public string Customer { get; set; }

        public string Service { get; set; }

        public string Instance { get; set; }
    }
}
