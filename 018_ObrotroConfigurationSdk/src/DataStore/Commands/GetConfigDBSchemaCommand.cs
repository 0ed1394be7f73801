/*
 * Builds the script that creates a new Configuration Database schema by asking the service proxy
 * for it, and can add a shared zone reference to that script. When ZoneUid is set,
 * ValidateParameters only accepts the Instance script type and checks through a separate
 * ConfigurationContractClient that the zone exists. ProcessDataStore later inserts the same uid
 * into the returned script before writing it out.
 */
using Obrotro.Fma.Sdk.CommonCmdlets;
namespace Obrotro.Configuration.Sdk.DataStore.Commands
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Management.Automation;
    using Obrotro.Fma.Sdk.CommonCmdlets;

    /// <summary>
    ///     Returns the TSQL commands used to create the schema for a new Configuration Database based on the supplied parameters.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "ConfigDBSchema")]
    [OutputType(typeof (string))]
    public class GetConfigDBSchemaCommand : GetDBSchemaCommand
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GetConfigDBSchemaCommand"/> class.
        /// </summary>
        public GetConfigDBSchemaCommand()
            : base(Constants.Instance)
        {
        }
        
        /// <summary>
        ///     Specify the shared Zone Uid to use in the Change Completion Script.
        /// </summary>
        [Parameter]
        public Guid? ZoneUid
        {
            get;
            set;
        }

        /// <summary>
        /// Only one of two proxy calls is made. GetSchemas is used when DatabaseRights is blank or
        /// whitespace and AzureDatabase is not set. Otherwise GetDBSchemaUsingConfiguration is
        /// used, with a SchemaConfiguration that carries the same values plus those two settings.
        /// </summary>
        protected override ReturnRecord ProcessDataStore(string dataStore = null)
        {
            string script;
            ReturnRecord rec;

            if (string.IsNullOrWhiteSpace(this.DatabaseRights) && !this.AzureDatabase.IsPresent)
            {
                rec = Proxy.GetSchemas(out script, this.DatabaseName, this.ServiceGroupName, this.ScriptType.Value.ToString(), this.LocalDatabase.IsPresent, this.Sid, dataStore);
            }
            else
            {
                SchemaConfiguration configuration = new SchemaConfiguration
                {
                    DatabaseName = this.DatabaseName,
                    ServiceGroupName = this.ServiceGroupName,
                    ScriptType = this.ScriptType.Value.ToString(),
                    LocalDatabase = this.LocalDatabase.IsPresent,
                    Sid = this.Sid,
                    DataStore = dataStore,
                    DatabaseRights = this.DatabaseRights,
                    AzureDatabase = this.AzureDatabase.IsPresent
                };

                rec = Proxy.GetDBSchemaUsingConfiguration(out script, configuration);
            }
            
            // The script is only changed and written to output on success; the ReturnRecord is
            // returned in both cases.
            if (rec.IsSuccess)
            {
                // Update the script with a valid sharedzone reference if specified.
                script = this.ProcessZoneUid(script);
                
                this.WriteObject(script);
            }

            return rec;
        }

        protected override string ValidateParameters()
        {
            // Without a ZoneUid, no zone checks run and only the base validation applies.
            if (this.ZoneUid.HasValue)
            {
                if (this.ScriptType != ScriptTypes.Instance)
                {
                    return string.Format(CultureInfo.InvariantCulture, "The ZoneUid can only be specified for script type Instance");
                }
                else
                {
                    // The client is built from the same admin connection, authentication, tracing
                    // and virtual site settings as this cmdlet, so the zone lookup reaches the
                    // same service.
                    ConfigurationContractClient zoneSvc = new ConfigurationContractClient(
                        this.AdminAddress,
                        Constants.Instance.EndpointAddress,
                        this.AdminBinding,
                        this.BearerTokenAuthType,
                        this.BearerToken,
                        this.AdminClientIP,
                        this.TraceParent,
                        this.TraceState,
                        this.Log,
                        this.VirtualSiteId,
                        null,
                        null);

                    int count;
                    dynamic[] zones;
                    // The lookup filters on Uid and asks only for the Uid property. Validation
                    // fails unless the call succeeds and returns exactly one zone.
                    ReturnRecord ret = zoneSvc.CommonGet(out count, out zones, "GetZone", new Dictionary<string, object>() { { "Uid", this.ZoneUid } }, null, new string[] { "Uid" }, 0, 1, false);
                    if (!ret.IsSuccess || zones == null || zones.Length != 1)
                    {
                        return string.Format(CultureInfo.InvariantCulture, "The specified zone {0} could not be found", this.ZoneUid);
                    }
                }
            }

            return base.ValidateParameters();
        }

        private string ProcessZoneUid(string schema)
        {
            int index;

            if (this.ZoneUid.HasValue)
            {
                // An index of 0 is skipped along with no match (-1), so only text found after the
                // start of the script is changed.
                index = schema.IndexOf("= ConfigurationSchema.AddService", StringComparison.OrdinalIgnoreCase);
                if (index > 0)
                {
                    int closeStatement = schema.IndexOf(";", index, StringComparison.OrdinalIgnoreCase);
                    // The new argument goes just before the semicolon that ends the AddService
                    // statement. For example, "x = ConfigurationSchema.AddService @A = 1;" becomes
                    // "x = ConfigurationSchema.AddService @A = 1, @ZoneUid = '<guid>';".
                    schema = schema.Insert(closeStatement, string.Format(CultureInfo.InvariantCulture, ", @ZoneUid = '{0}'", this.ZoneUid.Value));
                }
            }
                        
            return schema;
        }
    }
}
