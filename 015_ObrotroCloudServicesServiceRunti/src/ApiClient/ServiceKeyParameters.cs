namespace Obrotro.CloudServices.ServiceRuntime.ApiClient
{
    /// <summary>
    /// The calling service's identity: its name, instance and the key its requests are signed with.
    /// </summary>
    public struct ServiceKeyParameters
    {
        public Optional<string> ServiceName { get; set; }

        public Optional<string> InstanceId { get; set; }

        public Optional<string> SigningKey { get; set; }
    }
}
