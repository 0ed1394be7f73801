using System.Management.Automation;

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Security.Principal;

namespace Obrotro.Fma.Sdk.CommonCmdlets
{
    /// <summary>
    /// The Get-DBSchema cmdlet returns sql script that may be used to set up the database for use by the delivery controller.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, Strings.CommonCmdlets_DBSchema_NounSuffix, DefaultParameterSetName = "DatabaseName")]
    [OutputType(typeof(string))]
    [FmaHelpUri(@"https://sdk-docs.example/Database/Get-DBSchema/")]
    [FmaSdkDescription]
    public abstract class GetDBSchemaCommand : CommonCmdletBase
    {
        #region Constructors

        protected GetDBSchemaCommand(IConstants constants)
            : base(constants)
        {
        }

        #endregion

        #region Parameters

        #region DatabaseName

        /// <summary>
        /// The destination (controller) database name.
        /// </summary>
        [Parameter]
        [ValidateLength(1, 128)]
        public string DatabaseName { get; set; }

        #endregion // DatabaseName

        #region ServiceGroupName

        /// <summary>
        /// Gets or sets the service instance identifier, to produce a script customized for that
        /// instance of the service.
        /// </summary>
        [Parameter]
        [ValidateLength(1, 64)]
        [ValidateCharacters(@"\/;:#.*?=<>|[]()""'")]
        public string ServiceGroupName { get; set; }

        #endregion // ServiceGroupName

        #region ScriptType

        /// <summary>
        /// The DB Schema Script Type
        /// </summary>
        [Parameter]
        public ScriptTypes? ScriptType { get; set; }

        #endregion // ScriptType

        #region LocalDatabase

        /// <summary>
        /// A bool value indicating whether the given database instance
        /// is a local (non-AlwaysOn) database.
        /// </summary>
        [Parameter]
        public SwitchParameter LocalDatabase { get; set; }

        #endregion // LocalDatabase

        #region Sid

        /// <summary>
        /// The AD SID of the domain account being used for this service connection.
        /// </summary>
        [Parameter(ValueFromPipeline = true)]
        public string Sid { get; set; }

        #endregion // Sid

        #region DatabaseRights

        /// <summary>
        /// A CSV of permissions to give to a particular user.
        /// </summary>
        [Parameter]
        public string DatabaseRights { get; set; }

        #endregion DatabaseRights

        #region AzureDatabase

        /// <summary>
        /// A bool value indicating whether the given database instance
        /// is an Azure database created for Database as a Service
        /// </summary>
        [Parameter]
        public SwitchParameter AzureDatabase { get; set; }

        #endregion // AzureDatabase

        #endregion // Parameters

        #region Overrides

        /// <summary>
        /// Records representing required parameters for each SQL Script.
        /// </summary>
        private struct RequiredParameters
        {
            public bool DatabaseName, ServiceGroupName, Sid;
        }

        /// <summary>
        /// Validates that the parameters required for the script type are provided.
        /// </summary>
        protected override string ValidateParameters()
        {
            // ScriptType defaults to Database, so the lookup below always finds an entry.
            if (!ScriptType.HasValue)
            {
                ScriptType = ScriptTypes.Database;
            }

            // The dictionary must hold an entry for every ScriptTypes value, otherwise this lookup
            // throws.
            RequiredParameters requiredParams = requiredParameters[ScriptType];

            // The set of parameters that are required for this script type were not provided
            if (requiredParams.DatabaseName == string.IsNullOrEmpty(DatabaseName) ||
                requiredParams.ServiceGroupName == string.IsNullOrEmpty(ServiceGroupName) ||
                requiredParams.Sid && string.IsNullOrEmpty(Sid))
            {
                // The message names every parameter the script type needs, not only the ones
                // missing; e.g. Evict gives "{ DatabaseName, Sid }".
                string requiredParamList = "{ ";
                requiredParamList += requiredParams.DatabaseName ? "DatabaseName, " : string.Empty;
                requiredParamList += requiredParams.ServiceGroupName ? "ServiceGroupName, " : string.Empty;
                requiredParamList += requiredParams.Sid ? "Sid, " : string.Empty;
                requiredParamList = requiredParamList.TrimEnd(new[] { ',', ' ' });
                requiredParamList += " }";
                return string.Format(CultureInfo.InvariantCulture, "The parameter(s) {0} are required for script type {1}.", requiredParamList, ScriptType);
            }

            // Reached only when the given DatabaseName and ServiceGroupName match the script type
            // exactly and any required Sid is present.
            return base.ValidateParameters();
        }

        #endregion

        protected override ReturnRecord Process()
        {
            return ProcessDataStore();
        }

        #region Private methods
        protected virtual ReturnRecord ProcessDataStore(string dataStore = null)
        {
            ReturnRecord retVal;
            // Without rights or the Azure switch the older GetSchemas call is used; either option
            // sends the full configuration instead.
            if (string.IsNullOrWhiteSpace(DatabaseRights) && !AzureDatabase.IsPresent)
            {
                // ScriptType.Value is safe to read here because ValidateParameters sets a default
                // before processing.
                retVal = Proxy.GetSchemas(out string sql, DatabaseName, ServiceGroupName, ScriptType.Value.ToString(), LocalDatabase.IsPresent, Sid, dataStore);
                if (retVal.IsSuccess)
                {
                    WriteObject(sql);
                }
                return retVal;
            }
            var dbDetails = new SchemaConfiguration
            {
                DatabaseName = DatabaseName,
                ServiceGroupName = ServiceGroupName,
                ScriptType = ScriptType.Value.ToString(),
                LocalDatabase = LocalDatabase.IsPresent,
                Sid = Sid,
                DataStore = dataStore,
                DatabaseRights = DatabaseRights,
                AzureDatabase = AzureDatabase.IsPresent
            };
            retVal = Proxy.GetDBSchemaUsingConfiguration(out string schema, dbDetails);

            if (retVal.IsSuccess)
            {
                WriteObject(schema);
            }

            return retVal;
        }
        #endregion

        // NOTE: this depends on the ScriptTypes enum, do not change order/add unless changing the enum there also
        private readonly IDictionary<ScriptTypes?, RequiredParameters> requiredParameters = new Dictionary<ScriptTypes?, RequiredParameters>
        {
            { ScriptTypes.Database, new RequiredParameters { DatabaseName = true, ServiceGroupName = true, Sid = false } },
            { ScriptTypes.Evict, new RequiredParameters { DatabaseName = true, ServiceGroupName = false, Sid = true } },
            { ScriptTypes.Login, new RequiredParameters { DatabaseName = true, ServiceGroupName = false, Sid = false } },
            { ScriptTypes.Instance, new RequiredParameters { DatabaseName = true, ServiceGroupName = false, Sid = false } }
        };
    }
}
