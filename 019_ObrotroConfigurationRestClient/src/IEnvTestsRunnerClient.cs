using System.Collections.Generic;

namespace Obrotro.Configuration.Rest.Client
{
    
    /// <summary>&lt;p xmlns="http://www.w3.org/1999/xhtml"&gt;Used to inquire about available environment tests, and run those tests.&lt;/p&gt;</summary>
    [System.CodeDom.Compiler.GeneratedCode("NSwag", "1.0.0.0")]
    public interface IEnvTestsRunnerClient
    {
        /// <returns>operation completed successfully</returns>
        /// <exception cref="AuthenticationException">forbidden</exception>
        /// <exception cref="AuthorizationException">Unauthorized</exception>
        /// <exception cref="ServerErrorException">The server encountered an internal error and was unable to complete the request.</exception>
        ICollection<EnvTestDefinition> GetPublishedTests(string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null);
        
        /// <returns>operation completed successfully</returns>
        /// <exception cref="AuthenticationException">forbidden</exception>
        /// <exception cref="AuthorizationException">Unauthorized</exception>
        /// <exception cref="ServerErrorException">The server encountered an internal error and was unable to complete the request.</exception>
        System.Threading.Tasks.Task<ICollection<EnvTestDefinition>> GetPublishedTestsAsync(string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null, System.Threading.CancellationToken cancellationToken = default);

        /// <returns>operation completed successfully</returns>
        /// <exception cref="AuthenticationException">forbidden</exception>
        /// <exception cref="AuthorizationException">Unauthorized</exception>
        /// <exception cref="ServerErrorException">The server encountered an internal error and was unable to complete the request.</exception>
        ICollection<EnvTestObjectRelatedTestDefinition> GetRelatedPublishedTests(EnvTestPlatformObjectId objectId, string scope, string scopeContext, string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null);
        
        /// <returns>operation completed successfully</returns>
        /// <exception cref="AuthenticationException">forbidden</exception>
        /// <exception cref="AuthorizationException">Unauthorized</exception>
        /// <exception cref="ServerErrorException">The server encountered an internal error and was unable to complete the request.</exception>
        System.Threading.Tasks.Task<ICollection<EnvTestObjectRelatedTestDefinition>> GetRelatedPublishedTestsAsync(EnvTestPlatformObjectId objectId, string scope, string scopeContext, string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null, System.Threading.CancellationToken cancellationToken = default);

        /// <returns>operation completed successfully</returns>
        /// <exception cref="BadRequestException">The properties specified are not valid for an instance of this service.</exception>
        /// <exception cref="AuthenticationException">forbidden</exception>
        /// <exception cref="AuthorizationException">Unauthorized</exception>
        /// <exception cref="NotFoundException">not found</exception>
        /// <exception cref="ServerErrorException">The server encountered an internal error and was unable to complete the request.</exception>
        ICollection<EnvTestComponentResult> RunTest(EnvTestContext context, string testId, string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null);
        
        /// <returns>operation completed successfully</returns>
        /// <exception cref="BadRequestException">The properties specified are not valid for an instance of this service.</exception>
        /// <exception cref="AuthenticationException">forbidden</exception>
        /// <exception cref="AuthorizationException">Unauthorized</exception>
        /// <exception cref="NotFoundException">not found</exception>
        /// <exception cref="ServerErrorException">The server encountered an internal error and was unable to complete the request.</exception>
        System.Threading.Tasks.Task<ICollection<EnvTestComponentResult>> RunTestAsync(EnvTestContext context, string testId, string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null, System.Threading.CancellationToken cancellationToken = default);

        /// <returns>operation completed successfully</returns>
        /// <exception cref="BadRequestException">The properties specified are not valid for an instance of this service.</exception>
        /// <exception cref="AuthenticationException">forbidden</exception>
        /// <exception cref="AuthorizationException">Unauthorized</exception>
        /// <exception cref="NotFoundException">not found</exception>
        /// <exception cref="ServerErrorException">The server encountered an internal error and was unable to complete the request.</exception>
        System.Guid RunAsyncTest(EnvTestContext context, string testId, string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null);
        
        /// <returns>operation completed successfully</returns>
        /// <exception cref="BadRequestException">The properties specified are not valid for an instance of this service.</exception>
        /// <exception cref="AuthenticationException">forbidden</exception>
        /// <exception cref="AuthorizationException">Unauthorized</exception>
        /// <exception cref="NotFoundException">not found</exception>
        /// <exception cref="ServerErrorException">The server encountered an internal error and was unable to complete the request.</exception>
        System.Threading.Tasks.Task<System.Guid> RunAsyncTestAsync(EnvTestContext context, string testId, string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null, System.Threading.CancellationToken cancellationToken = default);

        /// <returns>operation completed successfully</returns>
        /// <exception cref="BadRequestException">The properties specified are not valid for an instance of this service.</exception>
        /// <exception cref="AuthenticationException">forbidden</exception>
        /// <exception cref="AuthorizationException">Unauthorized</exception>
        /// <exception cref="NotFoundException">not found</exception>
        /// <exception cref="ServerErrorException">The server encountered an internal error and was unable to complete the request.</exception>
        Response GetAsyncTestStatus(System.Guid asyncTestId, string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null);
        
        /// <returns>operation completed successfully</returns>
        /// <exception cref="BadRequestException">The properties specified are not valid for an instance of this service.</exception>
        /// <exception cref="AuthenticationException">forbidden</exception>
        /// <exception cref="AuthorizationException">Unauthorized</exception>
        /// <exception cref="NotFoundException">not found</exception>
        /// <exception cref="ServerErrorException">The server encountered an internal error and was unable to complete the request.</exception>
        System.Threading.Tasks.Task<Response> GetAsyncTestStatusAsync(System.Guid asyncTestId, string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null, System.Threading.CancellationToken cancellationToken = default);

        /// <returns>operation completed successfully</returns>
        /// <exception cref="BadRequestException">The properties specified are not valid for an instance of this service.</exception>
        /// <exception cref="AuthenticationException">forbidden</exception>
        /// <exception cref="AuthorizationException">Unauthorized</exception>
        /// <exception cref="ServerErrorException">The server encountered an internal error and was unable to complete the request.</exception>
        ICollection<EnvTestComponentResult> TryGetAsyncTestResults(System.Guid asyncTestId, string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null);
        
        /// <returns>operation completed successfully</returns>
        /// <exception cref="BadRequestException">The properties specified are not valid for an instance of this service.</exception>
        /// <exception cref="AuthenticationException">forbidden</exception>
        /// <exception cref="AuthorizationException">Unauthorized</exception>
        /// <exception cref="NotFoundException">not found</exception>
        /// <exception cref="ServerErrorException">The server encountered an internal error and was unable to complete the request.</exception>
        System.Threading.Tasks.Task<ICollection<EnvTestComponentResult>> TryGetAsyncTestResultsAsync(System.Guid asyncTestId, string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null, System.Threading.CancellationToken cancellationToken = default);

        /// <returns>operation completed successfully</returns>
        /// <exception cref="BadRequestException">The properties specified are not valid for an instance of this service.</exception>
        /// <exception cref="AuthenticationException">forbidden</exception>
        /// <exception cref="AuthorizationException">Unauthorized</exception>
        /// <exception cref="ServerErrorException">The server encountered an internal error and was unable to complete the request.</exception>
        string GetLocalizedString(string testId, string messageId, string cultureName, System.Collections.Generic.IEnumerable<object> replacementObjects, string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null);
        
        /// <returns>operation completed successfully</returns>
        /// <exception cref="BadRequestException">The properties specified are not valid for an instance of this service.</exception>
        /// <exception cref="AuthenticationException">forbidden</exception>
        /// <exception cref="AuthorizationException">Unauthorized</exception>
        /// <exception cref="ServerErrorException">The server encountered an internal error and was unable to complete the request.</exception>
        System.Threading.Tasks.Task<string> GetLocalizedStringAsync(string testId, string messageId, string cultureName, System.Collections.Generic.IEnumerable<object> replacementObjects, string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null, System.Threading.CancellationToken cancellationToken = default);
    }
}
