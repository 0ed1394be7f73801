#pragma warning disable  // Disable all warnings

namespace Obrotro.Configuration.Rest.Client
{
	using System = global::System;

	/// <summary>
	/// Service Protocol
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCode("NSwag", "1.0.0.0")]
	public partial interface IFmaServiceClient
	{
		/// <summary>
		/// Identify the REST API service by returning a ServiceStatusInfo class.
		/// </summary>
		/// <param name="obrotro_TransactionId">Optional header for logging, correlation etc.</param>
		/// <returns>The operation was successful.</returns>
		/// <exception cref="ServiceException">A server side error occurred.</exception>
		ServiceStatusInfo GetServiceStatus(string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null);
	
		/// <summary>
		/// Identify the REST API service by returning a ServiceStatusInfo class.
		/// </summary>
		/// <param name="obrotro_TransactionId">Optional header for logging, correlation etc.</param>
		/// <returns>The operation was successful.</returns>
		/// <exception cref="ServiceException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<ServiceStatusInfo> GetServiceStatusAsync(string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null, System.Threading.CancellationToken cancellationToken = default);
	
		/// <summary>
		/// Returns a list of service capabilities. Each item in the list represents a True-False functionality supported by the Http Rest service. The 2 chars represent RevYear(Calendar Year), the 3'rd char represent RevNumber (A-Z, RevMonth = A) and 4-6 are alphabets that represents the functionality. The keywords must be separated by a colon, prefix/suffix with a Square brace.&#xA;Example:&#xA; [,2010SCB,2010SHD,2010GPD,...,...,,2012OPD]
		/// </summary>
		/// <param name="obrotro_TransactionId">Optional header for logging, correlation etc.</param>
		/// <returns>The operation was successful.</returns>
		/// <exception cref="ServiceException">A server side error occurred.</exception>
		System.Collections.Generic.ICollection<string> GetServiceCapabilities(string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null);
	
		/// <summary>
		/// Returns a list of service capabilities. Each item in the list represents a True-False functionality supported by the Http Rest service. The 2 chars represent RevYear(Calendar Year), the 3'rd char represent RevNumber (A-Z, RevMonth = A) and 4-6 are alphabets that represents the functionality. The keywords must be separated by a colon, prefix/suffix with a Square brace.&#xA;Example:&#xA; [,2010SCB,2010SHD,2010GPD,...,...,,2012OPD]
		/// </summary>
		/// <param name="obrotro_TransactionId">Optional header for logging, correlation etc.</param>
		/// <returns>The operation was successful.</returns>
		/// <exception cref="ServiceException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<System.Collections.Generic.ICollection<string>> GetServiceCapabilitiesAsync(string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null, System.Threading.CancellationToken cancellationToken = default);
	
		/// <summary>
		/// Get database connection details.
		/// </summary>
		/// <param name="obrotro_TransactionId">Optional header for logging, correlation etc.</param>
		/// <returns>Datastore Configuration.</returns>
		/// <exception cref="ServiceException">A server side error occurred.</exception>
		System.Collections.Generic.ICollection<DataStoreConfiguration> GetDBConnection(string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null);
	
		/// <summary>
		/// Get database connection details.
		/// </summary>
		/// <param name="obrotro_TransactionId">Optional header for logging, correlation etc.</param>
		/// <returns>Datastore Configuration.</returns>
		/// <exception cref="ServiceException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<System.Collections.Generic.ICollection<DataStoreConfiguration>> GetDBConnectionAsync(string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null, System.Threading.CancellationToken cancellationToken = default);
	
		/// <summary>
		/// Test database connection for existence.
		/// </summary>
		/// <param name="obrotro_TransactionId">Optional header for logging, correlation etc.</param>
		/// <returns>The operation was successful.</returns>
		/// <exception cref="ServiceException">A server side error occurred.</exception>
		ServiceStatusInfo TestDBConnection(TestDBConnection databaseConnection, string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null);
	
		/// <summary>
		/// Test database connection for existence.
		/// </summary>
		/// <param name="obrotro_TransactionId">Optional header for logging, correlation etc.</param>
		/// <returns>The operation was successful.</returns>
		/// <exception cref="ServiceException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<ServiceStatusInfo> TestDBConnectionAsync(TestDBConnection databaseConnection, string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null, System.Threading.CancellationToken cancellationToken = default);
	
		/// <summary>
		/// Return the sql script that is being used to create schema.
		/// </summary>
		/// <param name="obrotro_TransactionId">Optional header for logging, correlation etc.</param>
		/// <returns>Schema file content.</returns>
		/// <exception cref="ServiceException">A server side error occurred.</exception>
		string GetSchemas(string databaseName, string scriptType, string x_XD_VirtualSiteIdHeader, string serviceGroupName = null, string sid = null, string dataStore = null, string databaseRights = null, bool? localDatabase = null, bool? azureDatabase = null, string obrotro_TransactionId = null);
	
		/// <summary>
		/// Return the sql script that is being used to create schema.
		/// </summary>
		/// <param name="obrotro_TransactionId">Optional header for logging, correlation etc.</param>
		/// <returns>Schema file content.</returns>
		/// <exception cref="ServiceException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<string> GetSchemasAsync(string databaseName, string scriptType, string x_XD_VirtualSiteIdHeader, string serviceGroupName = null, string sid = null, string dataStore = null, string databaseRights = null, bool? localDatabase = null, bool? azureDatabase = null, string obrotro_TransactionId = null, System.Threading.CancellationToken cancellationToken = default);
	
		/// <summary>
		/// Return the sql script that is being used to upgrade database schema.
		/// </summary>
		/// <param name="obrotro_TransactionId">Optional header for logging, correlation etc.</param>
		/// <returns>Upgrade Schema file content.</returns>
		/// <exception cref="ServiceException">A server side error occurred.</exception>
		UpgradeSchemaResponse GetUpgradeSchema(string databaseName, string targetVersion, string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null);
	
		/// <summary>
		/// Return the sql script that is being used to upgrade database schema.
		/// </summary>
		/// <param name="obrotro_TransactionId">Optional header for logging, correlation etc.</param>
		/// <returns>Upgrade Schema file content.</returns>
		/// <exception cref="ServiceException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<UpgradeSchemaResponse> GetUpgradeSchemaAsync(string databaseName, string targetVersion, string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null, System.Threading.CancellationToken cancellationToken = default);
	
		/// <summary>
		/// Get list of upgrade/downgrade schema versions.
		/// </summary>
		/// <param name="obrotro_TransactionId">Optional header for logging, correlation etc.</param>
		/// <returns>List of schema versions.</returns>
		/// <exception cref="ServiceException">A server side error occurred.</exception>
		System.Collections.Generic.ICollection<Version> GetUpgradeSchemaVersions(bool upgrade, bool downgrade, string x_XD_VirtualSiteIdHeader, string dataStore = null, string obrotro_TransactionId = null);
	
		/// <summary>
		/// Get list of upgrade/downgrade schema versions.
		/// </summary>
		/// <param name="obrotro_TransactionId">Optional header for logging, correlation etc.</param>
		/// <returns>List of schema versions.</returns>
		/// <exception cref="ServiceException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<System.Collections.Generic.ICollection<Version>> GetUpgradeSchemaVersionsAsync(bool upgrade, bool downgrade, string x_XD_VirtualSiteIdHeader, string dataStore = null, string obrotro_TransactionId = null, System.Threading.CancellationToken cancellationToken = default);
	
		/// <summary>
		/// Gets information about all persistent .NET services (including those that implement virtual Services, if any) as a list of Service model instances.
		/// </summary>
		/// <param name="obrotro_TransactionId">Optional header for logging, correlation etc.</param>
		/// <returns>Services retrieved successfully.</returns>
		/// <exception cref="ServiceException">A server side error occurred.</exception>
		System.Collections.Generic.ICollection<Service> GetService(string x_XD_VirtualSiteIdHeader, int? skip = null, int? limit = null, string obrotro_TransactionId = null);
	
		/// <summary>
		/// Gets information about all persistent .NET services (including those that implement virtual Services, if any) as a list of Service model instances.
		/// </summary>
		/// <param name="obrotro_TransactionId">Optional header for logging, correlation etc.</param>
		/// <returns>Services retrieved successfully.</returns>
		/// <exception cref="ServiceException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<System.Collections.Generic.ICollection<Service>> GetServiceAsync(string x_XD_VirtualSiteIdHeader, int? skip = null, int? limit = null, string obrotro_TransactionId = null, System.Threading.CancellationToken cancellationToken = default);
	
		/// <summary>
		/// Gets a list of active service instances.
		/// </summary>
		/// <param name="obrotro_TransactionId">Optional header for logging, correlation etc.</param>
		/// <returns>Services retrieved successfully.</returns>
		/// <exception cref="ServiceException">A server side error occurred.</exception>
		System.Collections.Generic.ICollection<ServiceInstance> GetServiceInstances(string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null);
	
		/// <summary>
		/// Gets a list of active service instances.
		/// </summary>
		/// <param name="obrotro_TransactionId">Optional header for logging, correlation etc.</param>
		/// <returns>Services retrieved successfully.</returns>
		/// <exception cref="ServiceException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<System.Collections.Generic.ICollection<ServiceInstance>> GetServiceInstancesAsync(string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null, System.Threading.CancellationToken cancellationToken = default);
	
		/// <summary>
		/// Gets information about a service instance.
		/// </summary>
		/// <param name="obrotro_TransactionId">Optional header for logging, correlation etc.</param>
		/// <returns>SetServiceMetadata retrieved successfully.</returns>
		/// <exception cref="ServiceException">A server side error occurred.</exception>
		System.Collections.Generic.IDictionary<string, string> SetServiceMetadata(SetServiceMetadata serviceMetadata, string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null);
	
		/// <summary>
		/// Gets information about a service instance.
		/// </summary>
		/// <param name="obrotro_TransactionId">Optional header for logging, correlation etc.</param>
		/// <returns>SetServiceMetadata retrieved successfully.</returns>
		/// <exception cref="ServiceException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<System.Collections.Generic.IDictionary<string, string>> SetServiceMetadataAsync(SetServiceMetadata serviceMetadata, string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null, System.Threading.CancellationToken cancellationToken = default);
	
		/// <summary>
		/// Removes given keys in metadata for a service instance.
		/// </summary>
		/// <param name="obrotro_TransactionId">Optional header for logging, correlation etc.</param>
		/// <returns>Operation completed successfully</returns>
		/// <exception cref="ServiceException">A server side error occurred.</exception>
		bool RemoveServiceMetadata(RemoveServiceMetadata serviceMetadata, string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null);
	
		/// <summary>
		/// Removes given keys in metadata for a service instance.
		/// </summary>
		/// <param name="obrotro_TransactionId">Optional header for logging, correlation etc.</param>
		/// <returns>Operation completed successfully</returns>
		/// <exception cref="ServiceException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<bool> RemoveServiceMetadataAsync(RemoveServiceMetadata serviceMetadata, string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null, System.Threading.CancellationToken cancellationToken = default);
	
	}
	
	/// <summary>
	/// Licensing Protocol
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCode("NSwag", "1.0.0.0")]
	public partial interface ILicensingClient
	{
	
		/// <summary>
		/// get licensing information.
		/// </summary>
		/// <param name="obrotro_TransactionId">Optional header for logging, correlation etc.</param>
		/// <returns>The operation was successful.</returns>
		/// <exception cref="ServiceException">A server side error occurred.</exception>
		LicenseInfo GetLicensing(string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null);
	
		/// <summary>
		/// get licensing information.
		/// </summary>
		/// <param name="obrotro_TransactionId">Optional header for logging, correlation etc.</param>
		/// <returns>The operation was successful.</returns>
		/// <exception cref="ServiceException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<LicenseInfo> GetLicensingAsync(string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null, System.Threading.CancellationToken cancellationToken = default);
	
	}
	
	/// <summary>
	/// Products Protocol
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCode("NSwag", "1.0.0.0")]
	public partial interface IProductsClient
	{
	
		/// <summary>
		/// get products information.
		/// </summary>
		/// <param name="obrotro_TransactionId">Optional header for logging, correlation etc.</param>
		/// <returns>List of products.</returns>
		/// <exception cref="ServiceException">A server side error occurred.</exception>
		System.Collections.Generic.IDictionary<string, object> GetProducts(string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null);
	
		/// <summary>
		/// get products information.
		/// </summary>
		/// <param name="obrotro_TransactionId">Optional header for logging, correlation etc.</param>
		/// <returns>List of products.</returns>
		/// <exception cref="ServiceException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<System.Collections.Generic.IDictionary<string, object>> GetProductsAsync(string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null, System.Threading.CancellationToken cancellationToken = default);
	
		/// <summary>
		/// get specific product information.
		/// </summary>
		/// <returns>Product Instance of a given id</returns>
		/// <exception cref="ServiceException">A server side error occurred.</exception>
		System.Collections.Generic.ICollection<string> GetProductEditions(string id, string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null);
	
		/// <summary>
		/// get specific product information.
		/// </summary>
		/// <returns>Product Instance of a given id</returns>
		/// <exception cref="ServiceException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<System.Collections.Generic.ICollection<string>> GetProductEditionsAsync(string id, string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null, System.Threading.CancellationToken cancellationToken = default);
	
		/// <summary>
		/// get specific product information.
		/// </summary>
		/// <returns>Product Instance of a given id</returns>
		/// <exception cref="ServiceException">A server side error occurred.</exception>
		System.Collections.Generic.ICollection<string> GetProductFeatures(string id, string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null);
	
		/// <summary>
		/// get specific product information.
		/// </summary>
		/// <returns>Product Instance of a given id</returns>
		/// <exception cref="ServiceException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<System.Collections.Generic.ICollection<string>> GetProductFeaturesAsync(string id, string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null, System.Threading.CancellationToken cancellationToken = default);
	
		/// <summary>
		/// get specific product information.
		/// </summary>
		/// <returns>Product Instance of a given id</returns>
		/// <exception cref="ServiceException">A server side error occurred.</exception>
		System.Collections.Generic.ICollection<string> GetProductLicensingModes(string id, string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null);
	
		/// <summary>
		/// get specific product information.
		/// </summary>
		/// <returns>Product Instance of a given id</returns>
		/// <exception cref="ServiceException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<System.Collections.Generic.ICollection<string>> GetProductLicensingModesAsync(string id, string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null, System.Threading.CancellationToken cancellationToken = default);
	
		/// <summary>
		/// get specific product information.
		/// </summary>
		/// <returns>Product Instance of a given id</returns>
		/// <exception cref="ServiceException">A server side error occurred.</exception>
		System.Collections.Generic.ICollection<string> GetProductEditionFeatures(string id, string edition, string x_XD_VirtualSiteIdHeader, string licensingModel = null, bool? saasEnabled = null, string obrotro_TransactionId = null);
	
		/// <summary>
		/// get specific product information.
		/// </summary>
		/// <returns>Product Instance of a given id</returns>
		/// <exception cref="ServiceException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<System.Collections.Generic.ICollection<string>> GetProductEditionFeaturesAsync(string id, string edition, string x_XD_VirtualSiteIdHeader, string licensingModel = null, bool? saasEnabled = null, string obrotro_TransactionId = null, System.Threading.CancellationToken cancellationToken = default);
	
		/// <summary>
		/// get specific product information.
		/// </summary>
		/// <returns>Product Instance of a given id</returns>
		/// <exception cref="ServiceException">A server side error occurred.</exception>
		System.Collections.Generic.ICollection<string> GetProductVersions(string id, string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null);
	
		/// <summary>
		/// get specific product information.
		/// </summary>
		/// <returns>Product Instance of a given id</returns>
		/// <exception cref="ServiceException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<System.Collections.Generic.ICollection<string>> GetProductVersionsAsync(string id, string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null, System.Threading.CancellationToken cancellationToken = default);
	
		/// <summary>
		/// get specific product information.
		/// </summary>
		/// <returns>Product Instance of a given id</returns>
		/// <exception cref="ServiceException">A server side error occurred.</exception>
		System.Collections.Generic.ICollection<string> GetValidProductAndModels(string id, string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null);
	
		/// <summary>
		/// get specific product information.
		/// </summary>
		/// <returns>Product Instance of a given id</returns>
		/// <exception cref="ServiceException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<System.Collections.Generic.ICollection<string>> GetValidProductAndModelsAsync(string id, string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null, System.Threading.CancellationToken cancellationToken = default);
	
	}
	
	/// <summary>
	/// Search Protocol
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCode("NSwag", "1.0.0.0")]
	public partial interface ISearchClient
	{
	
		/// <summary>
		/// search
		/// </summary>
		/// <param name="obrotro_TransactionId">Optional header for logging, correlation etc.</param>
		/// <returns>The operation was successful.</returns>
		/// <exception cref="ServiceException">A server side error occurred.</exception>
		SearchResponse Search(SearchData searchData, string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null);
	
		/// <summary>
		/// search
		/// </summary>
		/// <param name="obrotro_TransactionId">Optional header for logging, correlation etc.</param>
		/// <returns>The operation was successful.</returns>
		/// <exception cref="ServiceException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<SearchResponse> SearchAsync(SearchData searchData, string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null, System.Threading.CancellationToken cancellationToken = default);
	
	}
	
	/// <summary>
	/// Service Protocol
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCode("NSwag", "1.0.0.0")]
	public partial interface IServiceClient
	{
	
		/// <summary>
		/// Get Local data associated with the given service instance.
		/// </summary>
		/// <param name="obrotro_TransactionId">Optional header for logging, correlation etc.</param>
		/// <returns>The operation was successful.</returns>
		/// <exception cref="ServiceException">A server side error occurred.</exception>
		LocalData GetServiceLocalData(string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null);
	
		/// <summary>
		/// Get Local data associated with the given service instance.
		/// </summary>
		/// <param name="obrotro_TransactionId">Optional header for logging, correlation etc.</param>
		/// <returns>The operation was successful.</returns>
		/// <exception cref="ServiceException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<LocalData> GetServiceLocalDataAsync(string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null, System.Threading.CancellationToken cancellationToken = default);
	
		/// <summary>
		/// Export configuration settings
		/// </summary>
		/// <param name="obrotro_TransactionId">Optional header for logging, correlation etc.</param>
		/// <returns>configuration settings</returns>
		/// <exception cref="ServiceException">A server side error occurred.</exception>
		string ExportConfigConfiguration(string lastConfigurationChange, string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null);
	
		/// <summary>
		/// Export configuration settings
		/// </summary>
		/// <param name="obrotro_TransactionId">Optional header for logging, correlation etc.</param>
		/// <returns>configuration settings</returns>
		/// <exception cref="ServiceException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<string> ExportConfigConfigurationAsync(string lastConfigurationChange, string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null, System.Threading.CancellationToken cancellationToken = default);
	
		/// <summary>
		/// Get report that enumerates possible misconfigurations
		/// </summary>
		/// <param name="obrotro_TransactionId">Optional header for logging, correlation etc.</param>
		/// <returns>misconfiguration report</returns>
		/// <exception cref="ServiceException">A server side error occurred.</exception>
		string GetConfigMisconfigurationReport(string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null);
	
		/// <summary>
		/// Get report that enumerates possible misconfigurations
		/// </summary>
		/// <param name="obrotro_TransactionId">Optional header for logging, correlation etc.</param>
		/// <returns>misconfiguration report</returns>
		/// <exception cref="ServiceException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<string> GetConfigMisconfigurationReportAsync(string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null, System.Threading.CancellationToken cancellationToken = default);
	
		/// <summary>
		/// Updates the zone within which the specified service is deployed.
		/// </summary>
		/// <param name="obrotro_TransactionId">Optional header for logging, correlation etc.</param>
		/// <returns>The operation was successful.</returns>
		/// <exception cref="ServiceException">A server side error occurred.</exception>
		bool UpdateServiceZone(string id, Type8 type, string zoneId, ZoneType zoneType, string x_XD_VirtualSiteIdHeader, System.Guid? loggingId = null, string obrotro_TransactionId = null);
	
		/// <summary>
		/// Updates the zone within which the specified service is deployed.
		/// </summary>
		/// <param name="obrotro_TransactionId">Optional header for logging, correlation etc.</param>
		/// <returns>The operation was successful.</returns>
		/// <exception cref="ServiceException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<bool> UpdateServiceZoneAsync(string id, Type8 type, string zoneId, ZoneType zoneType, string x_XD_VirtualSiteIdHeader, System.Guid? loggingId = null, string obrotro_TransactionId = null, System.Threading.CancellationToken cancellationToken = default);
	
	}
	
	/// <summary>
	/// ServicesControl Protocol
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCode("NSwag", "1.0.0.0")]
	public partial interface IServiceControlClient
	{
	
		/// <summary>
		/// Gets the Database Suspend State
		/// </summary>
		/// <param name="obrotro_TransactionId">Optional header for logging, correlation etc.</param>
		/// <returns>Operation competed successfully</returns>
		/// <exception cref="ServiceException">A server side error occurred.</exception>
		DBSuspendState GetDBSuspendState(System.Guid virtualSiteId, string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null);
	
		/// <summary>
		/// Gets the Database Suspend State
		/// </summary>
		/// <param name="obrotro_TransactionId">Optional header for logging, correlation etc.</param>
		/// <returns>Operation competed successfully</returns>
		/// <exception cref="ServiceException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<DBSuspendState> GetDBSuspendStateAsync(System.Guid virtualSiteId, string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null, System.Threading.CancellationToken cancellationToken = default);
	
		/// <summary>
		/// The endpoint is to suspend database access. Note that it may throw if database operations don't complete within the given timeout.
		/// </summary>
		/// <param name="obrotro_TransactionId">Optional header for logging, correlation etc.</param>
		/// <returns>Operation competed successfully</returns>
		/// <exception cref="ServiceException">A server side error occurred.</exception>
		int SuspendDBAccess(System.Guid virtualSiteId, string timeout, string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null);
	
		/// <summary>
		/// The endpoint is to suspend database access. Note that it may throw if database operations don't complete within the given timeout.
		/// </summary>
		/// <param name="obrotro_TransactionId">Optional header for logging, correlation etc.</param>
		/// <returns>Operation competed successfully</returns>
		/// <exception cref="ServiceException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<int> SuspendDBAccessAsync(System.Guid virtualSiteId, string timeout, string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null, System.Threading.CancellationToken cancellationToken = default);
	
		/// <summary>
		/// The endpoint is to suspend database access. Note there is no guarantee that the database access will be suspended.
		/// </summary>
		/// <param name="obrotro_TransactionId">Optional header for logging, correlation etc.</param>
		/// <returns>Operation competed successfully</returns>
		/// <exception cref="ServiceException">A server side error occurred.</exception>
		int AsyncSuspendDBAccess(System.Guid virtualSiteId, string timeout, string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null);
	
		/// <summary>
		/// The endpoint is to suspend database access. Note there is no guarantee that the database access will be suspended.
		/// </summary>
		/// <param name="obrotro_TransactionId">Optional header for logging, correlation etc.</param>
		/// <returns>Operation competed successfully</returns>
		/// <exception cref="ServiceException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<int> AsyncSuspendDBAccessAsync(System.Guid virtualSiteId, string timeout, string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null, System.Threading.CancellationToken cancellationToken = default);
	
		/// <summary>
		/// The endpoint is to resume database access.
		/// </summary>
		/// <param name="obrotro_TransactionId">Optional header for logging, correlation etc.</param>
		/// <returns>Operation competed successfully</returns>
		/// <exception cref="ServiceException">A server side error occurred.</exception>
		int ResumeDBAccess(System.Guid virtualSiteId, string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null);
	
		/// <summary>
		/// The endpoint is to resume database access.
		/// </summary>
		/// <param name="obrotro_TransactionId">Optional header for logging, correlation etc.</param>
		/// <returns>Operation competed successfully</returns>
		/// <exception cref="ServiceException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<int> ResumeDBAccessAsync(System.Guid virtualSiteId, string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null, System.Threading.CancellationToken cancellationToken = default);
	
	}
	
	/// <summary>
	/// Site Protocol
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCode("NSwag", "1.0.0.0")]
	public partial interface ISiteClient
	{
	
		/// <summary>
		/// get the Site.
		/// </summary>
		/// <param name="obrotro_TransactionId">Optional header for logging, correlation etc.</param>
		/// <returns>The operation was successful.</returns>
		/// <exception cref="ServiceException">A server side error occurred.</exception>
		Site GetSite(string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null);
	
		/// <summary>
		/// get the Site.
		/// </summary>
		/// <param name="obrotro_TransactionId">Optional header for logging, correlation etc.</param>
		/// <returns>The operation was successful.</returns>
		/// <exception cref="ServiceException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<Site> GetSiteAsync(string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null, System.Threading.CancellationToken cancellationToken = default);
	
		/// <summary>
		/// update the Site.
		/// </summary>
		/// <param name="obrotro_TransactionId">Optional header for logging, correlation etc.</param>
		/// <returns>The operation was successful.</returns>
		/// <exception cref="ServiceException">A server side error occurred.</exception>
		Site UpdateSite(UpdateSite updateSite, string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null);
	
		/// <summary>
		/// update the Site.
		/// </summary>
		/// <param name="obrotro_TransactionId">Optional header for logging, correlation etc.</param>
		/// <returns>The operation was successful.</returns>
		/// <exception cref="ServiceException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<Site> UpdateSiteAsync(UpdateSite updateSite, string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null, System.Threading.CancellationToken cancellationToken = default);
	
		/// <summary>
		/// Gets the Site using the Id.
		/// </summary>
		/// <param name="obrotro_TransactionId">Optional header for logging, correlation etc.</param>
		/// <returns>The operation was successful.</returns>
		/// <exception cref="ServiceException">A server side error occurred.</exception>
		Site GetSiteById(System.Guid id, string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null);
	
		/// <summary>
		/// Gets the Site using the Id.
		/// </summary>
		/// <param name="obrotro_TransactionId">Optional header for logging, correlation etc.</param>
		/// <returns>The operation was successful.</returns>
		/// <exception cref="ServiceException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<Site> GetSiteByIdAsync(System.Guid id, string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null, System.Threading.CancellationToken cancellationToken = default);
	
		/// <summary>
		/// Updates the Site.
		/// </summary>
		/// <param name="obrotro_TransactionId">Optional header for logging, correlation etc.</param>
		/// <returns>The operation was successful.</returns>
		/// <exception cref="ServiceException">A server side error occurred.</exception>
		Site UpdateSiteById(string id, Type9 type, UpdateSite updateSite, string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null);
	
		/// <summary>
		/// Updates the Site.
		/// </summary>
		/// <param name="obrotro_TransactionId">Optional header for logging, correlation etc.</param>
		/// <returns>The operation was successful.</returns>
		/// <exception cref="ServiceException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<Site> UpdateSiteByIdAsync(string id, Type9 type, UpdateSite updateSite, string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null, System.Threading.CancellationToken cancellationToken = default);
	
		/// <summary>
		/// Set specified metadata information of the Site.
		/// </summary>
		/// <param name="obrotro_TransactionId">Optional header for logging, correlation etc.</param>
		/// <returns>The operation was successful.</returns>
		/// <exception cref="ServiceException">A server side error occurred.</exception>
		System.Collections.Generic.IDictionary<string, string> SetSiteMetadata(System.Collections.Generic.IDictionary<string, string> metadata, string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null);
	
		/// <summary>
		/// Set specified metadata information of the Site.
		/// </summary>
		/// <param name="obrotro_TransactionId">Optional header for logging, correlation etc.</param>
		/// <returns>The operation was successful.</returns>
		/// <exception cref="ServiceException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<System.Collections.Generic.IDictionary<string, string>> SetSiteMetadataAsync(System.Collections.Generic.IDictionary<string, string> metadata, string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null, System.Threading.CancellationToken cancellationToken = default);
	
		/// <summary>
		/// Remove specified metadata information of the Site.
		/// </summary>
		/// <param name="obrotro_TransactionId">Optional header for logging, correlation etc.</param>
		/// <returns>The operation was successful.</returns>
		/// <exception cref="ServiceException">A server side error occurred.</exception>
		bool RemoveSiteMetadata(System.Collections.Generic.IEnumerable<string> metadata, string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null);
	
		/// <summary>
		/// Remove specified metadata information of the Site.
		/// </summary>
		/// <param name="obrotro_TransactionId">Optional header for logging, correlation etc.</param>
		/// <returns>The operation was successful.</returns>
		/// <exception cref="ServiceException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<bool> RemoveSiteMetadataAsync(System.Collections.Generic.IEnumerable<string> metadata, string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null, System.Threading.CancellationToken cancellationToken = default);
	
		/// <summary>
		/// Set specified metadata information of the Site.
		/// </summary>
		/// <param name="obrotro_TransactionId">Optional header for logging, correlation etc.</param>
		/// <returns>The operation was successful.</returns>
		/// <exception cref="ServiceException">A server side error occurred.</exception>
		System.Collections.Generic.IDictionary<string, string> SetSiteMetadataById(string id, Type10 type, System.Collections.Generic.IDictionary<string, string> metadata, string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null);
	
		/// <summary>
		/// Set specified metadata information of the Site.
		/// </summary>
		/// <param name="obrotro_TransactionId">Optional header for logging, correlation etc.</param>
		/// <returns>The operation was successful.</returns>
		/// <exception cref="ServiceException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<System.Collections.Generic.IDictionary<string, string>> SetSiteMetadataByIdAsync(string id, Type10 type, System.Collections.Generic.IDictionary<string, string> metadata, string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null, System.Threading.CancellationToken cancellationToken = default);
	
		/// <summary>
		/// Remove specified metadata information of the Site.
		/// </summary>
		/// <param name="obrotro_TransactionId">Optional header for logging, correlation etc.</param>
		/// <returns>The operation was successful.</returns>
		/// <exception cref="ServiceException">A server side error occurred.</exception>
		bool RemoveSiteMetadataById(string id, Type11 type, System.Collections.Generic.IEnumerable<string> metadata, string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null);
	
		/// <summary>
		/// Remove specified metadata information of the Site.
		/// </summary>
		/// <param name="obrotro_TransactionId">Optional header for logging, correlation etc.</param>
		/// <returns>The operation was successful.</returns>
		/// <exception cref="ServiceException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<bool> RemoveSiteMetadataByIdAsync(string id, Type11 type, System.Collections.Generic.IEnumerable<string> metadata, string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null, System.Threading.CancellationToken cancellationToken = default);
	
	}
	
	/// <summary>
	/// Zones Protocol
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCode("NSwag", "1.0.0.0")]
	public partial interface IZonesClient
	{
	
		/// <summary>
		/// get Zones.
		/// </summary>
		/// <param name="obrotro_TransactionId">Optional header for logging, correlation etc.</param>
		/// <returns>Zones retrieved successfully.</returns>
		/// <exception cref="ServiceException">A server side error occurred.</exception>
		System.Collections.Generic.ICollection<Zone> GetZones(string x_XD_VirtualSiteIdHeader, int? skip = null, int? limit = null, string obrotro_TransactionId = null);
	
		/// <summary>
		/// get Zones.
		/// </summary>
		/// <param name="obrotro_TransactionId">Optional header for logging, correlation etc.</param>
		/// <returns>Zones retrieved successfully.</returns>
		/// <exception cref="ServiceException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<System.Collections.Generic.ICollection<Zone>> GetZonesAsync(string x_XD_VirtualSiteIdHeader, int? skip = null, int? limit = null, string obrotro_TransactionId = null, System.Threading.CancellationToken cancellationToken = default);
	
		/// <summary>
		/// batch and Update Zones with specified information.
		/// </summary>
		/// <param name="obrotro_TransactionId">Optional header for logging, correlation etc.</param>
		/// <returns>Zones(s) updated.</returns>
		/// <exception cref="ServiceException">A server side error occurred.</exception>
		System.Collections.Generic.ICollection<UpdatedZonesResponse> BatchUpdateZones(System.Collections.Generic.IEnumerable<UpdateZoneById> zones, string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null);
	
		/// <summary>
		/// batch and Update Zones with specified information.
		/// </summary>
		/// <param name="obrotro_TransactionId">Optional header for logging, correlation etc.</param>
		/// <returns>Zones(s) updated.</returns>
		/// <exception cref="ServiceException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<System.Collections.Generic.ICollection<UpdatedZonesResponse>> BatchUpdateZonesAsync(System.Collections.Generic.IEnumerable<UpdateZoneById> zones, string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null, System.Threading.CancellationToken cancellationToken = default);
	
		/// <summary>
		/// NewZone Zone.
		/// </summary>
		/// <param name="obrotro_TransactionId">Optional header for logging, correlation etc.</param>
		/// <returns>Newly created zone retrieved successfully.</returns>
		/// <exception cref="ServiceException">A server side error occurred.</exception>
		Zone NewZone(NewZone newZone, string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null);
	
		/// <summary>
		/// NewZone Zone.
		/// </summary>
		/// <param name="obrotro_TransactionId">Optional header for logging, correlation etc.</param>
		/// <returns>Newly created zone retrieved successfully.</returns>
		/// <exception cref="ServiceException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<Zone> NewZoneAsync(NewZone newZone, string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null, System.Threading.CancellationToken cancellationToken = default);
	
		/// <summary>
		/// Remove Zones with specified zone id.
		/// </summary>
		/// <param name="obrotro_TransactionId">Optional header for logging, correlation etc.</param>
		/// <returns>Zone(s) removed successfully.</returns>
		/// <exception cref="ServiceException">A server side error occurred.</exception>
		System.Collections.Generic.ICollection<Zone> RemoveZones(System.Collections.Generic.IEnumerable<string> ids, Type12 type, string x_XD_VirtualSiteIdHeader, System.Guid? loggingId = null, string obrotro_TransactionId = null);
	
		/// <summary>
		/// Remove Zones with specified zone id.
		/// </summary>
		/// <param name="obrotro_TransactionId">Optional header for logging, correlation etc.</param>
		/// <returns>Zone(s) removed successfully.</returns>
		/// <exception cref="ServiceException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<System.Collections.Generic.ICollection<Zone>> RemoveZonesAsync(System.Collections.Generic.IEnumerable<string> ids, Type12 type, string x_XD_VirtualSiteIdHeader, System.Guid? loggingId = null, string obrotro_TransactionId = null, System.Threading.CancellationToken cancellationToken = default);
	
		/// <summary>
		/// get (using id or name) Zone.
		/// </summary>
		/// <param name="obrotro_TransactionId">Optional header for logging, correlation etc.</param>
		/// <returns>Zone retrieved successfully.</returns>
		/// <exception cref="ServiceException">A server side error occurred.</exception>
		Zone GetZone(string id, Type13 type, string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null);
	
		/// <summary>
		/// get (using id or name) Zone.
		/// </summary>
		/// <param name="obrotro_TransactionId">Optional header for logging, correlation etc.</param>
		/// <returns>Zone retrieved successfully.</returns>
		/// <exception cref="ServiceException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<Zone> GetZoneAsync(string id, Type13 type, string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null, System.Threading.CancellationToken cancellationToken = default);
	
		/// <summary>
		/// Update (using id or name) Zone with specified information.
		/// </summary>
		/// <param name="obrotro_TransactionId">Optional header for logging, correlation etc.</param>
		/// <returns>Zone updated.</returns>
		/// <exception cref="ServiceException">A server side error occurred.</exception>
		Zone UpdateZone(string id, Type14 type, UpdateZone updateZone, string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null);
	
		/// <summary>
		/// Update (using id or name) Zone with specified information.
		/// </summary>
		/// <param name="obrotro_TransactionId">Optional header for logging, correlation etc.</param>
		/// <returns>Zone updated.</returns>
		/// <exception cref="ServiceException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<Zone> UpdateZoneAsync(string id, Type14 type, UpdateZone updateZone, string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null, System.Threading.CancellationToken cancellationToken = default);
	
		/// <summary>
		/// Remove (using id or name) Zone.
		/// </summary>
		/// <param name="obrotro_TransactionId">Optional header for logging, correlation etc.</param>
		/// <returns>Zone removed successfully.</returns>
		/// <exception cref="ServiceException">A server side error occurred.</exception>
		Zone RemoveZone(string id, Type15 type, string x_XD_VirtualSiteIdHeader, System.Guid? loggingId = null, string obrotro_TransactionId = null);
	
		/// <summary>
		/// Remove (using id or name) Zone.
		/// </summary>
		/// <param name="obrotro_TransactionId">Optional header for logging, correlation etc.</param>
		/// <returns>Zone removed successfully.</returns>
		/// <exception cref="ServiceException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<Zone> RemoveZoneAsync(string id, Type15 type, string x_XD_VirtualSiteIdHeader, System.Guid? loggingId = null, string obrotro_TransactionId = null, System.Threading.CancellationToken cancellationToken = default);
	
		/// <summary>
		/// get (using id or name) Zone's edge servers.
		/// </summary>
		/// <param name="obrotro_TransactionId">Optional header for logging, correlation etc.</param>
		/// <returns>Zone retrieved successfully.</returns>
		/// <exception cref="ServiceException">A server side error occurred.</exception>
		System.Collections.Generic.ICollection<EdgeServer> GetZoneEdgeServers(string id, Type16 type, string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null);
	
		/// <summary>
		/// get (using id or name) Zone's edge servers.
		/// </summary>
		/// <param name="obrotro_TransactionId">Optional header for logging, correlation etc.</param>
		/// <returns>Zone retrieved successfully.</returns>
		/// <exception cref="ServiceException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<System.Collections.Generic.ICollection<EdgeServer>> GetZoneEdgeServersAsync(string id, Type16 type, string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null, System.Threading.CancellationToken cancellationToken = default);
	
		/// <summary>
		/// Set (using id or name) Zone's metadata.
		/// </summary>
		/// <param name="obrotro_TransactionId">Optional header for logging, correlation etc.</param>
		/// <returns>Zone metadata retrieved successfully.</returns>
		/// <exception cref="ServiceException">A server side error occurred.</exception>
		System.Collections.Generic.IDictionary<string, string> SetZoneMetadata(string id, Type17 type, System.Collections.Generic.IDictionary<string, string> metadata, string x_XD_VirtualSiteIdHeader, System.Guid? loggingId = null, string obrotro_TransactionId = null);
	
		/// <summary>
		/// Set (using id or name) Zone's metadata.
		/// </summary>
		/// <param name="obrotro_TransactionId">Optional header for logging, correlation etc.</param>
		/// <returns>Zone metadata retrieved successfully.</returns>
		/// <exception cref="ServiceException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<System.Collections.Generic.IDictionary<string, string>> SetZoneMetadataAsync(string id, Type17 type, System.Collections.Generic.IDictionary<string, string> metadata, string x_XD_VirtualSiteIdHeader, System.Guid? loggingId = null, string obrotro_TransactionId = null, System.Threading.CancellationToken cancellationToken = default);
	
		/// <summary>
		/// Remove (using id or name) Zone's metadata.
		/// </summary>
		/// <param name="obrotro_TransactionId">Optional header for logging, correlation etc.</param>
		/// <returns>Zone metadata retrieved successfully.</returns>
		/// <exception cref="ServiceException">A server side error occurred.</exception>
		bool RemoveZoneMetadata(string id, Type18 type, System.Collections.Generic.IEnumerable<string> metadata, string x_XD_VirtualSiteIdHeader, System.Guid? loggingId = null, string obrotro_TransactionId = null);
	
		/// <summary>
		/// Remove (using id or name) Zone's metadata.
		/// </summary>
		/// <param name="obrotro_TransactionId">Optional header for logging, correlation etc.</param>
		/// <returns>Zone metadata retrieved successfully.</returns>
		/// <exception cref="ServiceException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<bool> RemoveZoneMetadataAsync(string id, Type18 type, System.Collections.Generic.IEnumerable<string> metadata, string x_XD_VirtualSiteIdHeader, System.Guid? loggingId = null, string obrotro_TransactionId = null, System.Threading.CancellationToken cancellationToken = default);
	
		/// <summary>
		/// Rename (using id or name) Zone.
		/// </summary>
		/// <param name="obrotro_TransactionId">Optional header for logging, correlation etc.</param>
		/// <returns>Zone renamed successfully.</returns>
		/// <exception cref="ServiceException">A server side error occurred.</exception>
		Zone RenameZone(string id, Type19 type, string newName, string x_XD_VirtualSiteIdHeader, System.Guid? loggingId = null, string obrotro_TransactionId = null);
	
		/// <summary>
		/// Rename (using id or name) Zone.
		/// </summary>
		/// <param name="obrotro_TransactionId">Optional header for logging, correlation etc.</param>
		/// <returns>Zone renamed successfully.</returns>
		/// <exception cref="ServiceException">A server side error occurred.</exception>
		System.Threading.Tasks.Task<Zone> RenameZoneAsync(string id, Type19 type, string newName, string x_XD_VirtualSiteIdHeader, System.Guid? loggingId = null, string obrotro_TransactionId = null, System.Threading.CancellationToken cancellationToken = default);
	
	}

}

#pragma warning restore  // Enable all warnings
