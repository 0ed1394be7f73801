using System.Net.Http;
using System;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Configuration;

#nullable enable

namespace Obrotro.Configuration.Rest.Client
{
    /// <summary>&lt;p xmlns="http://www.w3.org/1999/xhtml"&gt;Used to inquire about optional features supported by FMA, and allows them to be enabled or disabled.&lt;/p&gt;</summary>
    [System.CodeDom.Compiler.GeneratedCode("NSwag", "1.0.0.0")]
    public interface IFeatureTableClient
    {
        /// <returns>operation completed successfully</returns>
        /// <exception cref="AuthenticationException">forbidden</exception>
        /// <exception cref="AuthorizationException">Unauthorized</exception>
        /// <exception cref="ServerErrorException">Internal Server Error</exception>
        /// <exception cref="InternalException">Internal server error</exception>
        FileResponse GetFeatureTable(string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null);
        
        /// <returns>operation completed successfully</returns>
        /// <exception cref="AuthenticationException">forbidden</exception>
        /// <exception cref="AuthorizationException">Unauthorized</exception>
        /// <exception cref="ServerErrorException">Internal Server Error</exception>
        /// <exception cref="InternalException">Internal server error</exception>
        System.Threading.Tasks.Task<FileResponse> GetFeatureTableAsync(string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null, System.Threading.CancellationToken cancellationToken = default);

        /// <returns>operation completed successfully</returns>
        /// <exception cref="BadRequestException">Bad request.</exception>
        /// <exception cref="AuthenticationException">forbidden</exception>
        /// <exception cref="AuthorizationException">Unauthorized</exception>
        /// <exception cref="NotFoundException">not found</exception>
        /// <exception cref="ConflictException">Site conflict.</exception>
        /// <exception cref="UpdatePendingException">Data no longer consistent</exception>
        /// <exception cref="ServerErrorException">Internal Server Error</exception>
        /// <exception cref="InternalException">Internal server error</exception>
        bool ImportFeatureTable(string x_XD_VirtualSiteIdHeader, FileParameter file, System.Guid? loggingId = default(System.Guid?), string obrotro_TransactionId = null);
        
        /// <returns>operation completed successfully</returns>
        /// <exception cref="BadRequestException">Bad request.</exception>
        /// <exception cref="AuthenticationException">forbidden</exception>
        /// <exception cref="AuthorizationException">Unauthorized</exception>
        /// <exception cref="NotFoundException">not found</exception>
        /// <exception cref="ConflictException">Site conflict.</exception>
        /// <exception cref="UpdatePendingException">Data no longer consistent</exception>
        /// <exception cref="ServerErrorException">Internal Server Error</exception>
        /// <exception cref="InternalException">Internal server error</exception>
        System.Threading.Tasks.Task<bool> ImportFeatureTableAsync(string x_XD_VirtualSiteIdHeader, FileParameter file, System.Guid? loggingId = default(System.Guid?), string obrotro_TransactionId = null, System.Threading.CancellationToken cancellationToken = default);
    }
}
