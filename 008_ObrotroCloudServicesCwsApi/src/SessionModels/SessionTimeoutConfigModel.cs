namespace Obrotro.CloudServices.Cws.Api.SessionModels
{
    /// <summary>
    /// How long a cloud service's sessions last before they time out.
    /// </summary>
    public sealed class SessionTimeoutConfigModel
    {
        public string ServiceName { get; set; }

        public int TimeoutMinutes { get; set; }
    }
}
