namespace Obrotro.Fma.Sdk.Dal.Probe
{
    using System;
    using System.Collections.Generic;

    using Obrotro.Fma.Sdk.Utilities.Service;

    /// <summary>
    /// The database schema object.
    /// </summary>
    public interface ISchemaInfo
    {
        /// <summary>
        /// Gets version.
        /// </summary>
        Version Version { get; }

        /// <summary>
        /// Gets a value indicating whether or not the database schema is virgin.
        /// </summary>
        bool IsVirgin { get; }

        /// <summary>
        /// Gets a value indicating whether or not this schema is partially upgraded.
        /// </summary>
        bool IsPartiallyUpgraded { get; }

        /// <summary>
        /// Gets a value representing the guids of the features supported by the schema.
        /// </summary>
        HashSet<Guid> SchemaFeatureGuids { get; }
    }

    /// <summary>
    /// The interface for the schema probe DAL.
    /// </summary>
    public interface ISchemaProbeDal : IDisposable
    {
        /// <summary>
        /// Gets the schema info stored in the db.
        /// </summary>
        /// <param name="schemaInfo">
        /// The schema info object.
        /// </param>
        /// <param name="updateStaticFeatures">
        /// A value indicating whether or not static data needs to be updated.
        /// </param>
        /// <returns>
        /// The schema status.
        /// </returns>
        SchemaStatus GetSchemaInfo(out ISchemaInfo schemaInfo, bool updateStaticFeatures = true);

        /// <summary>
        /// Gets information about the service and its connectivity to the database.
        /// </summary>
        /// <param name="mandatoryFeatures">
        /// an array of mandatory features that the bot expects on the schema. It is the responsibility of
        /// the schema to check to what extent the requirements are satisfied.
        /// </param>
        /// <param name="optionalFeatures">
        /// an array of optional features that the bot expects on the schema. It is the responsibility of
        /// the schema to check to what extent the requirements are satisfied.
        /// </param>
        /// <param name="serviceVersion">
        /// The version of the running service.
        /// </param>
        /// <param name="updateStaticFeatures">
        /// a value indicating whether or not static features needs to get updated.
        /// </param>
        /// <param name="extraData">
        /// a dictionary that must contain other supplementary results from the schema probe.
        /// </param>
        /// <param name="returnExtraDatabaseData">
        /// when true, the schema probe will capture extra information about the database and
        /// place the information in extraData.
        /// </param>
        /// <returns>
        /// the Probe result.
        /// </returns>
        ServiceStatus ProbeDatabase(
            IReadOnlyCollection<Guid> mandatoryFeatures,
            IReadOnlyCollection<Guid> optionalFeatures,
            Version serviceVersion,
            bool updateStaticFeatures,
            out Dictionary<string, string> extraData,
            bool returnExtraDatabaseData = false);

        /// <summary>
        /// Gets information about the service and its connectivity to the database.
        /// </summary>
        /// <param name="mandatoryFeatures">
        /// an array of mandatory features that the bot expects on the schema. It is the responsibility of
        /// the schema to check to what extent the requirements are satisfied.
        /// </param>
        /// <param name="optionalFeatures">
        /// an array of optional features that the bot expects on the schema. It is the responsibility of
        /// the schema to check to what extent the requirements are satisfied.
        /// </param>
        /// <param name="serviceVersion">
        /// The version of the running service.
        /// </param>
        /// <param name="schemaFeatures">
        /// a reference to a list of features that the schema contained. Since this method always
        /// updates static features, supporting features will always be valid.
        /// </param>
        /// <param name="extraData">
        /// a dictionary that must contain other supplementary results from the schema probe.
        /// </param>
        /// <param name="returnExtraDatabaseData">
        /// when true, the schema probe will capture extra information about the database and
        /// place the information in extraData.
        /// </param>
        /// <returns>
        /// the Probe result.
        /// </returns>
        ServiceStatus ProbeDatabase(
            IReadOnlyCollection<Guid> mandatoryFeatures,
            IReadOnlyCollection<Guid> optionalFeatures,
            Version serviceVersion,
            out Guid[] schemaFeatures,
            out Dictionary<string, string> extraData,
            bool returnExtraDatabaseData = false);

        /// <summary>
        /// Get schema known versions.
        /// </summary>
        /// <param name="reachableOnly">
        /// when true will retrieve reachable versions only.
        /// </param>
        /// <returns>
        /// An array of versions.
        /// </returns>
        Version[] GetSchemaKnownVersions(bool reachableOnly);

        /// <summary>
        /// Gets the schema update script.
        /// </summary>
        /// <param name="serviceName">
        /// the connected service name.
        /// </param>
        /// <param name="dbName">
        /// the database name.
        /// </param>
        /// <param name="finalVersion">
        /// the final Db version. this parameter might be overridden by the dal and set to null.
        /// we dont want the caller to create the script with fallback in case of failure.
        /// </param>
        /// <param name="isAzureDatabase">
        /// set to true if is running in azure mode.
        /// </param>
        /// <returns>
        /// a tuple of the upgrade script text and flags indicating whether the schema is virgin and whether it is partially upgraded.
        /// </returns>
        (string scriptText, bool isVirgin, bool isPartiallyUpgraded) GetSchemaUpdateScript(string serviceName, string dbName, Version finalVersion, bool isAzureDatabase);

        /// <summary>
        /// Discovers and initializes the updates in the path parameter.
        /// </summary>
        /// <param name="path">
        /// the path.
        /// </param>
        /// <param name="targetService">
        /// The target service name.
        /// </param>
        /// <param name="targetDataStore">
        /// The target data store if applicable.
        /// </param>
        /// <param name="saveMissingUpdates">
        /// True to save missing updates.
        /// </param>
        /// <returns>
        /// The update availability state.
        /// </returns>
        bool DiscoverDbUpdates(string path, string targetService, string targetDataStore = null, bool saveMissingUpdates = false);
    }

    /// <summary>
    /// indicates the schema status.
    /// </summary>
    public enum SchemaStatus
    {
        /// <summary>
        /// indicates a valid schema.
        /// </summary>
        OK,

        /// <summary>
        /// indicates a connection failure.
        /// </summary>
        ConnectionFailed,

        /// <summary>
        /// indicates an authentication failure.
        /// </summary>
        AuthenticationFailed,

        /// <summary>
        /// indicates a database not found error.
        /// </summary>
        DatabaseNotFound,

        /// <summary>
        /// indicates a schema probe procedure not found.
        /// </summary>
        ProcedureNotFound,

        /// <summary>
        /// indicates an unknown error.
        /// </summary>
        UnknownError
    }
}
