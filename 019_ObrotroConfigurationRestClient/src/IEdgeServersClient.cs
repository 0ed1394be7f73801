using System.Collections.Generic;

namespace Obrotro.Configuration.Rest.Client
{
    
    /// <summary>&lt;p xmlns="http://www.w3.org/1999/xhtml"&gt;Common commands for working with objects in the Configuration Service.&lt;/p&gt;</summary>
    [System.CodeDom.Compiler.GeneratedCode("NSwag", "1.0.0.0")]
    public interface IEdgeServersClient
    {
        /// <returns>operation completed successfully</returns>
        /// <exception cref="AuthenticationException">forbidden</exception>
        /// <exception cref="AuthorizationException">Unauthorized</exception>
        /// <exception cref="UpdatePendingException">Data no longer consistent</exception>
        /// <exception cref="ServerErrorException">Internal Server Error</exception>
        /// <exception cref="InternalException">Internal server error</exception>
        ICollection<string> GetCapabilities(string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null);
        
        /// <returns>operation completed successfully</returns>
        /// <exception cref="AuthenticationException">forbidden</exception>
        /// <exception cref="AuthorizationException">Unauthorized</exception>
        /// <exception cref="UpdatePendingException">Data no longer consistent</exception>
        /// <exception cref="ServerErrorException">Internal Server Error</exception>
        /// <exception cref="InternalException">Internal server error</exception>
        System.Threading.Tasks.Task<ICollection<string>> GetCapabilitiesAsync(string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null, System.Threading.CancellationToken cancellationToken = default);

        /// <returns>operation completed successfully</returns>
        /// <exception cref="AuthenticationException">forbidden</exception>
        /// <exception cref="AuthorizationException">Unauthorized</exception>
        /// <exception cref="NotFoundException">not found</exception>
        /// <exception cref="UpdatePendingException">Data no longer consistent</exception>
        /// <exception cref="ServerErrorException">Internal Server Error</exception>
        /// <exception cref="InternalException">Internal server error</exception>
        ICollection<EdgeServer> GetEdgeServers(string x_XD_VirtualSiteIdHeader, int? skip = default(int?), int? limit = default(int?), string obrotro_TransactionId = null);
        
        /// <returns>operation completed successfully</returns>
        /// <exception cref="AuthenticationException">forbidden</exception>
        /// <exception cref="AuthorizationException">Unauthorized</exception>
        /// <exception cref="NotFoundException">not found</exception>
        /// <exception cref="UpdatePendingException">Data no longer consistent</exception>
        /// <exception cref="ServerErrorException">Internal Server Error</exception>
        /// <exception cref="InternalException">Internal server error</exception>
        System.Threading.Tasks.Task<ICollection<EdgeServer>> GetEdgeServersAsync(string x_XD_VirtualSiteIdHeader, int? skip = default(int?), int? limit = default(int?), string obrotro_TransactionId = null, System.Threading.CancellationToken cancellationToken = default);

        /// <returns>operation completed successfully</returns>
        /// <exception cref="BadRequestException">The properties specified are not valid for an instance of this service.</exception>
        /// <exception cref="AuthenticationException">forbidden</exception>
        /// <exception cref="AuthorizationException">Unauthorized</exception>
        /// <exception cref="NotFoundException">not found</exception>
        /// <exception cref="ConflictException">EdgeServer conflict.</exception>
        /// <exception cref="UpdatePendingException">Data no longer consistent</exception>
        /// <exception cref="ServerErrorException">The server encountered an internal error and was unable to complete the request.</exception>
        /// <exception cref="InternalException">Internal server error</exception>
        ICollection<UpdatedEdgeServersResponse> BatchUpdateEdgeServers(System.Collections.Generic.IEnumerable<UpdateEdgeServerById> edgeServers, string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null);
        
        /// <returns>operation completed successfully</returns>
        /// <exception cref="BadRequestException">The properties specified are not valid for an instance of this service.</exception>
        /// <exception cref="AuthenticationException">forbidden</exception>
        /// <exception cref="AuthorizationException">Unauthorized</exception>
        /// <exception cref="NotFoundException">not found</exception>
        /// <exception cref="ConflictException">EdgeServer conflict.</exception>
        /// <exception cref="UpdatePendingException">Data no longer consistent</exception>
        /// <exception cref="ServerErrorException">The server encountered an internal error and was unable to complete the request.</exception>
        /// <exception cref="InternalException">Internal server error</exception>
        System.Threading.Tasks.Task<ICollection<UpdatedEdgeServersResponse>> BatchUpdateEdgeServersAsync(System.Collections.Generic.IEnumerable<UpdateEdgeServerById> edgeServers, string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null, System.Threading.CancellationToken cancellationToken = default);

        /// <returns>operation completed successfully</returns>
        /// <exception cref="BadRequestException">The properties specified are not valid for an instance of this service.</exception>
        /// <exception cref="AuthenticationException">forbidden</exception>
        /// <exception cref="AuthorizationException">Unauthorized</exception>
        /// <exception cref="NotFoundException">not found</exception>
        /// <exception cref="ConflictException">EdgeServer conflict.</exception>
        /// <exception cref="UpdatePendingException">Data no longer consistent</exception>
        /// <exception cref="ServerErrorException">The server encountered an internal error and was unable to complete the request.</exception>
        /// <exception cref="InternalException">Internal server error</exception>
        EdgeServer NewEdgeServer(NewEdgeServer edgeServer, string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null);
        
        /// <returns>operation completed successfully</returns>
        /// <exception cref="BadRequestException">The properties specified are not valid for an instance of this service.</exception>
        /// <exception cref="AuthenticationException">forbidden</exception>
        /// <exception cref="AuthorizationException">Unauthorized</exception>
        /// <exception cref="NotFoundException">not found</exception>
        /// <exception cref="ConflictException">EdgeServer conflict.</exception>
        /// <exception cref="UpdatePendingException">Data no longer consistent</exception>
        /// <exception cref="ServerErrorException">The server encountered an internal error and was unable to complete the request.</exception>
        /// <exception cref="InternalException">Internal server error</exception>
        System.Threading.Tasks.Task<EdgeServer> NewEdgeServerAsync(NewEdgeServer edgeServer, string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null, System.Threading.CancellationToken cancellationToken = default);

        /// <returns>operation completed successfully</returns>
        /// <exception cref="AuthenticationException">forbidden</exception>
        /// <exception cref="AuthorizationException">Unauthorized</exception>
        /// <exception cref="NotFoundException">not found</exception>
        /// <exception cref="ConflictException">EdgeServer conflict.</exception>
        /// <exception cref="UpdatePendingException">Data no longer consistent</exception>
        /// <exception cref="ServerErrorException">Internal Server Error</exception>
        /// <exception cref="InternalException">Internal server error</exception>
        ICollection<EdgeServer> RemoveEdgeServers(System.Collections.Generic.IEnumerable<string> ids, Type type, string x_XD_VirtualSiteIdHeader, System.Guid? loggingId = default(System.Guid?), string obrotro_TransactionId = null);
        
        /// <returns>operation completed successfully</returns>
        /// <exception cref="AuthenticationException">forbidden</exception>
        /// <exception cref="AuthorizationException">Unauthorized</exception>
        /// <exception cref="NotFoundException">not found</exception>
        /// <exception cref="ConflictException">EdgeServer conflict.</exception>
        /// <exception cref="UpdatePendingException">Data no longer consistent</exception>
        /// <exception cref="ServerErrorException">Internal Server Error</exception>
        /// <exception cref="InternalException">Internal server error</exception>
        System.Threading.Tasks.Task<ICollection<EdgeServer>> RemoveEdgeServersAsync(System.Collections.Generic.IEnumerable<string> ids, Type type, string x_XD_VirtualSiteIdHeader, System.Guid? loggingId = default(System.Guid?), string obrotro_TransactionId = null, System.Threading.CancellationToken cancellationToken = default);

        /// <returns>operation completed successfully</returns>
        /// <exception cref="AuthenticationException">forbidden</exception>
        /// <exception cref="AuthorizationException">Unauthorized</exception>
        /// <exception cref="NotFoundException">not found</exception>
        /// <exception cref="UpdatePendingException">Data no longer consistent</exception>
        /// <exception cref="ServerErrorException">Internal Server Error</exception>
        /// <exception cref="InternalException">Internal server error</exception>
        EdgeServer GetEdgeServer(string id, Type2 type, string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null);
        
        /// <returns>operation completed successfully</returns>
        /// <exception cref="AuthenticationException">forbidden</exception>
        /// <exception cref="AuthorizationException">Unauthorized</exception>
        /// <exception cref="NotFoundException">not found</exception>
        /// <exception cref="UpdatePendingException">Data no longer consistent</exception>
        /// <exception cref="ServerErrorException">Internal Server Error</exception>
        /// <exception cref="InternalException">Internal server error</exception>
        System.Threading.Tasks.Task<EdgeServer> GetEdgeServerAsync(string id, Type2 type, string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null, System.Threading.CancellationToken cancellationToken = default);

        /// <returns>operation completed successfully</returns>
        /// <exception cref="BadRequestException">The properties specified are not valid for an instance of this service.</exception>
        /// <exception cref="AuthenticationException">forbidden</exception>
        /// <exception cref="AuthorizationException">Unauthorized</exception>
        /// <exception cref="NotFoundException">not found</exception>
        /// <exception cref="UpdatePendingException">Data no longer consistent</exception>
        /// <exception cref="ServerErrorException">The server encountered an internal error and was unable to complete the request.</exception>
        /// <exception cref="InternalException">Internal server error</exception>
        EdgeServer UpdateEdgeServer(string id, Type3 type, UpdateEdgeServer edgeServer, string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null);
        
        /// <returns>operation completed successfully</returns>
        /// <exception cref="BadRequestException">The properties specified are not valid for an instance of this service.</exception>
        /// <exception cref="AuthenticationException">forbidden</exception>
        /// <exception cref="AuthorizationException">Unauthorized</exception>
        /// <exception cref="NotFoundException">not found</exception>
        /// <exception cref="UpdatePendingException">Data no longer consistent</exception>
        /// <exception cref="ServerErrorException">The server encountered an internal error and was unable to complete the request.</exception>
        /// <exception cref="InternalException">Internal server error</exception>
        System.Threading.Tasks.Task<EdgeServer> UpdateEdgeServerAsync(string id, Type3 type, UpdateEdgeServer edgeServer, string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null, System.Threading.CancellationToken cancellationToken = default);

        /// <returns>operation completed successfully</returns>
        /// <exception cref="AuthenticationException">forbidden</exception>
        /// <exception cref="AuthorizationException">Unauthorized</exception>
        /// <exception cref="NotFoundException">not found</exception>
        /// <exception cref="ConflictException">EdgeServer conflict.</exception>
        /// <exception cref="UpdatePendingException">Data no longer consistent</exception>
        /// <exception cref="ServerErrorException">Internal Server Error</exception>
        /// <exception cref="InternalException">Internal server error</exception>
        EdgeServer RemoveEdgeServer(string id, Type4 type, string x_XD_VirtualSiteIdHeader, System.Guid? loggingId = default(System.Guid?), string obrotro_TransactionId = null);
        
        /// <returns>operation completed successfully</returns>
        /// <exception cref="AuthenticationException">forbidden</exception>
        /// <exception cref="AuthorizationException">Unauthorized</exception>
        /// <exception cref="NotFoundException">not found</exception>
        /// <exception cref="ConflictException">EdgeServer conflict.</exception>
        /// <exception cref="UpdatePendingException">Data no longer consistent</exception>
        /// <exception cref="ServerErrorException">Internal Server Error</exception>
        /// <exception cref="InternalException">Internal server error</exception>
        System.Threading.Tasks.Task<EdgeServer> RemoveEdgeServerAsync(string id, Type4 type, string x_XD_VirtualSiteIdHeader, System.Guid? loggingId = default(System.Guid?), string obrotro_TransactionId = null, System.Threading.CancellationToken cancellationToken = default);

        /// <returns>operation completed successfully</returns>
        /// <exception cref="AuthenticationException">forbidden</exception>
        /// <exception cref="AuthorizationException">Unauthorized</exception>
        /// <exception cref="ServerErrorException">The server encountered an internal error and was unable to complete the request.</exception>
        /// <exception cref="InternalException">Internal server error</exception>
        bool ResetEdgeServers(string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null);
        
        /// <returns>operation completed successfully</returns>
        /// <exception cref="AuthenticationException">forbidden</exception>
        /// <exception cref="AuthorizationException">Unauthorized</exception>
        /// <exception cref="ServerErrorException">The server encountered an internal error and was unable to complete the request.</exception>
        /// <exception cref="InternalException">Internal server error</exception>
        System.Threading.Tasks.Task<bool> ResetEdgeServersAsync(string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null, System.Threading.CancellationToken cancellationToken = default);

        /// <returns>operation completed successfully</returns>
        /// <exception cref="BadRequestException">The properties specified are not valid for an instance of this service.</exception>
        /// <exception cref="AuthenticationException">forbidden</exception>
        /// <exception cref="AuthorizationException">Unauthorized</exception>
        /// <exception cref="NotFoundException">not found</exception>
        /// <exception cref="UpdatePendingException">Data no longer consistent</exception>
        /// <exception cref="ServerErrorException">The server encountered an internal error and was unable to complete the request.</exception>
        /// <exception cref="InternalException">Internal server error</exception>
        object UpdateEdgeServerLegacy(EdgeServerModel edgeServer, string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null);
        
        /// <returns>operation completed successfully</returns>
        /// <exception cref="BadRequestException">The properties specified are not valid for an instance of this service.</exception>
        /// <exception cref="AuthenticationException">forbidden</exception>
        /// <exception cref="AuthorizationException">Unauthorized</exception>
        /// <exception cref="NotFoundException">not found</exception>
        /// <exception cref="UpdatePendingException">Data no longer consistent</exception>
        /// <exception cref="ServerErrorException">The server encountered an internal error and was unable to complete the request.</exception>
        /// <exception cref="InternalException">Internal server error</exception>
        System.Threading.Tasks.Task<object> UpdateEdgeServerLegacyAsync(EdgeServerModel edgeServer, string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null, System.Threading.CancellationToken cancellationToken = default);

        /// <returns>operation completed successfully</returns>
        /// <exception cref="BadRequestException">The properties specified are not valid for an instance of this service.</exception>
        /// <exception cref="AuthenticationException">forbidden</exception>
        /// <exception cref="AuthorizationException">Unauthorized</exception>
        /// <exception cref="NotFoundException">not found</exception>
        /// <exception cref="UpdatePendingException">Data no longer consistent</exception>
        /// <exception cref="ServerErrorException">Internal Server Error</exception>
        /// <exception cref="InternalException">Internal server error</exception>
        System.Collections.Generic.IDictionary<string, string> SetEdgeServerMetadata(string id, Type5 type, System.Collections.Generic.IDictionary<string, string> metadata, string x_XD_VirtualSiteIdHeader, System.Guid? loggingId = default(System.Guid?), string obrotro_TransactionId = null);
        
        /// <returns>operation completed successfully</returns>
        /// <exception cref="BadRequestException">The properties specified are not valid for an instance of this service.</exception>
        /// <exception cref="AuthenticationException">forbidden</exception>
        /// <exception cref="AuthorizationException">Unauthorized</exception>
        /// <exception cref="NotFoundException">not found</exception>
        /// <exception cref="UpdatePendingException">Data no longer consistent</exception>
        /// <exception cref="ServerErrorException">Internal Server Error</exception>
        /// <exception cref="InternalException">Internal server error</exception>
        System.Threading.Tasks.Task<System.Collections.Generic.IDictionary<string, string>> SetEdgeServerMetadataAsync(string id, Type5 type, System.Collections.Generic.IDictionary<string, string> metadata, string x_XD_VirtualSiteIdHeader, System.Guid? loggingId = default(System.Guid?), string obrotro_TransactionId = null, System.Threading.CancellationToken cancellationToken = default);

        /// <returns>operation completed successfully</returns>
        /// <exception cref="AuthenticationException">forbidden</exception>
        /// <exception cref="AuthorizationException">Unauthorized</exception>
        /// <exception cref="NotFoundException">not found</exception>
        /// <exception cref="ConflictException">EdgeServer conflict.</exception>
        /// <exception cref="ServerErrorException">The server encountered an internal error and was unable to complete the request.</exception>
        /// <exception cref="InternalException">Internal server error</exception>
        bool RemoveEdgeServerMetadata(string id, Type6 type, System.Collections.Generic.IEnumerable<string> metadata, string x_XD_VirtualSiteIdHeader, System.Guid? loggingId = default(System.Guid?), string obrotro_TransactionId = null);
        
        /// <returns>operation completed successfully</returns>
        /// <exception cref="AuthenticationException">forbidden</exception>
        /// <exception cref="AuthorizationException">Unauthorized</exception>
        /// <exception cref="NotFoundException">not found</exception>
        /// <exception cref="ConflictException">EdgeServer conflict.</exception>
        /// <exception cref="ServerErrorException">The server encountered an internal error and was unable to complete the request.</exception>
        /// <exception cref="InternalException">Internal server error</exception>
        System.Threading.Tasks.Task<bool> RemoveEdgeServerMetadataAsync(string id, Type6 type, System.Collections.Generic.IEnumerable<string> metadata, string x_XD_VirtualSiteIdHeader, System.Guid? loggingId = default(System.Guid?), string obrotro_TransactionId = null, System.Threading.CancellationToken cancellationToken = default);

        /// <returns>operation completed successfully</returns>
        /// <exception cref="BadRequestException">The properties specified are not valid for an instance of this service.</exception>
        /// <exception cref="AuthenticationException">forbidden</exception>
        /// <exception cref="AuthorizationException">Unauthorized</exception>
        /// <exception cref="NotFoundException">not found</exception>
        /// <exception cref="ConflictException">EdgeServer conflict.</exception>
        /// <exception cref="UpdatePendingException">Data no longer consistent</exception>
        /// <exception cref="ServerErrorException">The server encountered an internal error and was unable to complete the request.</exception>
        /// <exception cref="InternalException">Internal server error</exception>
        EdgeServer RenameEdgeServer(string id, Type7 type, string newName, string x_XD_VirtualSiteIdHeader, System.Guid? loggingId = default(System.Guid?), string obrotro_TransactionId = null);
        
        /// <returns>operation completed successfully</returns>
        /// <exception cref="BadRequestException">The properties specified are not valid for an instance of this service.</exception>
        /// <exception cref="AuthenticationException">forbidden</exception>
        /// <exception cref="AuthorizationException">Unauthorized</exception>
        /// <exception cref="NotFoundException">not found</exception>
        /// <exception cref="ConflictException">EdgeServer conflict.</exception>
        /// <exception cref="UpdatePendingException">Data no longer consistent</exception>
        /// <exception cref="ServerErrorException">The server encountered an internal error and was unable to complete the request.</exception>
        /// <exception cref="InternalException">Internal server error</exception>
        System.Threading.Tasks.Task<EdgeServer> RenameEdgeServerAsync(string id, Type7 type, string newName, string x_XD_VirtualSiteIdHeader, System.Guid? loggingId = default(System.Guid?), string obrotro_TransactionId = null, System.Threading.CancellationToken cancellationToken = default);
    }
}
