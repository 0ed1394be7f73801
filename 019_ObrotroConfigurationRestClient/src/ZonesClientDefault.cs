namespace Obrotro.Configuration.Rest.Client
{
    using System = global::System;

    /// <summary>
    /// Base class for all Zones clients
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("NSwag", "1.0.0.0")]
    public abstract partial class ZonesClientDefault : ConfigurationClientBase,
        IZonesClient
    {
        public ZonesClientDefault(ConfigurationClientConfiguration configuration, System.Net.Http.IHttpClientFactory factory)
            : base(configuration, factory)
        {
        }

        public ZonesClientDefault(ConfigurationClientConfiguration configuration)
            : base(configuration)
        {
        }
    }
}
