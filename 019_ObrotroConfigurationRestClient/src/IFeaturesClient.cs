namespace Obrotro.Configuration.Rest.Client
{
    
    /// <summary>&lt;p xmlns="http://www.w3.org/1999/xhtml"&gt;Used to inquire about optional features supported by FMA, and allows them to be enabled or disabled.&lt;/p&gt;</summary>
    [System.CodeDom.Compiler.GeneratedCode("NSwag", "1.0.0.0")]
    public interface IFeaturesClient
    {
        /// <returns>operation completed successfully</returns>
        /// <exception cref="AuthenticationException">forbidden</exception>
        /// <exception cref="AuthorizationException">Unauthorized</exception>
        /// <exception cref="ServerErrorException">Internal Server Error</exception>
        /// <exception cref="InternalException">Internal server error</exception>
        Features GetFeatures(string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null);
        
        /// <returns>operation completed successfully</returns>
        /// <exception cref="AuthenticationException">forbidden</exception>
        /// <exception cref="AuthorizationException">Unauthorized</exception>
        /// <exception cref="ServerErrorException">Internal Server Error</exception>
        /// <exception cref="InternalException">Internal server error</exception>
        System.Threading.Tasks.Task<Features> GetFeaturesAsync(string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null, System.Threading.CancellationToken cancellationToken = default);

        /// <returns>operation completed successfully</returns>
        /// <exception cref="AuthenticationException">forbidden</exception>
        /// <exception cref="AuthorizationException">Unauthorized</exception>
        /// <exception cref="ServerErrorException">The server encountered an internal error and was unable to complete the request.</exception>
        /// <exception cref="InternalException">Internal server error</exception>
        bool ResetEnabledFeatures(string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null);
        
        /// <returns>operation completed successfully</returns>
        /// <exception cref="AuthenticationException">forbidden</exception>
        /// <exception cref="AuthorizationException">Unauthorized</exception>
        /// <exception cref="ServerErrorException">The server encountered an internal error and was unable to complete the request.</exception>
        /// <exception cref="InternalException">Internal server error</exception>
        System.Threading.Tasks.Task<bool> ResetEnabledFeaturesAsync(string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null, System.Threading.CancellationToken cancellationToken = default);

        /// <returns>operation completed successfully</returns>
        /// <exception cref="AuthenticationException">forbidden</exception>
        /// <exception cref="AuthorizationException">Unauthorized</exception>
        /// <exception cref="NotFoundException">not found</exception>
        /// <exception cref="ServerErrorException">Internal Server Error</exception>
        /// <exception cref="InternalException">Internal server error</exception>
        Feature GetFeature(string id, string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null);
        
        /// <returns>operation completed successfully</returns>
        /// <exception cref="AuthenticationException">forbidden</exception>
        /// <exception cref="AuthorizationException">Unauthorized</exception>
        /// <exception cref="NotFoundException">not found</exception>
        /// <exception cref="ServerErrorException">Internal Server Error</exception>
        /// <exception cref="InternalException">Internal server error</exception>
        System.Threading.Tasks.Task<Feature> GetFeatureAsync(string id, string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null, System.Threading.CancellationToken cancellationToken = default);

        /// <returns>operation completed successfully</returns>
        /// <exception cref="AuthenticationException">forbidden</exception>
        /// <exception cref="AuthorizationException">Unauthorized</exception>
        /// <exception cref="ServerErrorException">The server encountered an internal error and was unable to complete the request.</exception>
        /// <exception cref="InternalException">Internal server error</exception>
        bool ReportServiceNotIdle(string serviceName, string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null);
        
        /// <returns>operation completed successfully</returns>
        /// <exception cref="AuthenticationException">forbidden</exception>
        /// <exception cref="AuthorizationException">Unauthorized</exception>
        /// <exception cref="ServerErrorException">The server encountered an internal error and was unable to complete the request.</exception>
        /// <exception cref="InternalException">Internal server error</exception>
        System.Threading.Tasks.Task<bool> ReportServiceNotIdleAsync(string serviceName, string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null, System.Threading.CancellationToken cancellationToken = default);
    }
}
