namespace Obrotro.CloudServices.ServiceRuntime.ApiClient
{
    /// <summary>
    /// A response body together with the session consistency token the service returned with it.
    /// </summary>
    public sealed class ExtendedResponse<T>
    {
        public string SessionConsistencyToken { get; set; }

        public T Response { get; set; }
    }
}
