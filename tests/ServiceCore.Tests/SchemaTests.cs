/*
 * Checks how SqlBuilder links an SDK component's schema fragments into a service component's SQL
 * Server creation script. It reaches the private static LinkComponentSchemas through reflection.
 * The first test traces where tables land, the text replacement, synonyms, grants and schema
 * order. The second checks which arguments are rejected, and the third links the probe DAL's
 * packaged SDK schema into a minimal service.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Obrotro.Fma.Sdk.Dal;
using Xunit;

namespace ServiceCore.Tests
{
    public class SchemaTests
    {
        // The script builder's entry points are private; the tests call them as the schema tools do.
        private static string Link(DatabaseType dbType, params ComponentSchema[] components)
        {
            // Invoke wraps anything the target throws in TargetInvocationException, so the inner
            // exception is rethrown and Assert.Throws<ArgumentException> sees the real type.
            try
            {
                // GetMethod returns null when the name or binding flags don't match, so a renamed
                // method surfaces as a NullReferenceException here rather than as a failed
                // assertion.
                return (string)typeof(SqlBuilder).GetMethod("LinkComponentSchemas", BindingFlags.NonPublic | BindingFlags.Static)
                    .Invoke(null, new object[] { dbType, components });
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
        }

        /// <summary>
        /// A null tag becomes an empty tag list, not null; the other SchemaFragment arguments are
        /// left null, and the last one is an empty list.
        /// </summary>
        private static SchemaFragment Fragment(string schema, string tag, string prefix, string role, string tablesSql, params string[] execute) =>
            new SchemaFragment(schema, tag == null ? new List<string>() : new List<string> { tag }, prefix, role, null, null, tablesSql, null, null,
                new List<string>(execute), new List<string>());

        [Fact]
        public void Creation_script_is_built_from_service_and_sdk_fragments()
        {
            // The SDK has an untagged fragment with a table and the executable GetProbe, plus a
            // fragment tagged "log" with only a table; {Schema} is the placeholder the linker
            // fills in.
            var sdk = new ComponentSchema("Probe", ComponentType.Sdk, null, new List<SchemaFragment>
            {
                Fragment("Unset", null, null, null, "create table {Schema}.Probe (Id int);", "GetProbe"),
                Fragment("Unset", "log", null, null, "create table {Schema}.Log (Id int);"),
            }, null);
            // The service's untagged fragment sets the root schema SvcSchema, synonym prefix svc_
            // and role SvcUser, and LogSchema serves the "log" tag; the dictionary rewrites
            // "int);" to "bigint);" in the linked SDK tables.
            var service = new ComponentSchema("Svc", ComponentType.Service, new List<ComponentSchema> { sdk }, new List<SchemaFragment>
            {
                Fragment("SvcSchema", null, "svc_", "SvcUser", "create table SvcSchema.Item (Id int);", "GetItem"),
                Fragment("LogSchema", "log", null, "LogUser", null),
            }, new Dictionary<string, string> { ["int);"] = "bigint);" });

            // The SDK is passed alongside the service that lists it as a dependency.
            var script = Link(DatabaseType.SqlServer, sdk, service);

            Assert.Contains("create role [SvcUser];", script);
            Assert.Contains("create schema SvcSchema;", script);
            Assert.Contains("create schema LogSchema;", script);
            // Untagged sdk fragments land in the root schema, tagged ones in the service schema with that tag.
            Assert.Contains("create table SvcSchema.Probe (Id bigint);", script);
            Assert.Contains("create table LogSchema.Log (Id bigint);", script);
            // A synonym is the prefix plus the procedure name, pointing at the procedure in the
            // root schema; statements use CRLF and a four-space indent, so the expected text must
            // match exactly.
            Assert.Contains("create synonym SvcSchema.svc_GetProbe\r\n    for SvcSchema.GetProbe;", script);
            Assert.Contains("grant execute on object::SvcSchema.GetItem\r\n    to SvcUser;", script);
            // SvcSchema, listed first among the service's fragments, is created before LogSchema.
            Assert.True(script.IndexOf("create schema SvcSchema;") < script.IndexOf("create schema LogSchema;"));
        }

        [Fact]
        public void Creation_script_needs_sql_server_and_a_service_component()
        {
            // An SDK component with no fragments and no dependencies.
            var sdk = new ComponentSchema("Probe", ComponentType.Sdk, null, new List<SchemaFragment>(), null);

            // Linking with no service component is rejected.
            Assert.Throws<ArgumentException>(() => Link(DatabaseType.SqlServer, sdk));
            // A value outside the declared DatabaseType members is rejected too.
            Assert.Throws<ArgumentException>(() => Link((DatabaseType)99, sdk));
            // The ComponentSchema constructor itself refuses to give an SDK component
            // dependencies.
            Assert.Throws<ArgumentException>(() => new ComponentSchema("Bad", ComponentType.Sdk, new List<ComponentSchema> { sdk }, null, null));
        }

        [Fact]
        public void Probe_schema_resource_links_into_a_service_script()
        {
            // LoadSdkSchema returns the probe DAL's packaged schema for SQL Server; Single
            // requires it to hold exactly one component.
            var sdk = Obrotro.Fma.Sdk.Dal.Probe.SchemaProbeDal.LoadSdkSchema(DatabaseType.SqlServer).Single();
            // The service fragment has no table SQL, so all procedures asserted below come from
            // the SDK schema, placed in SvcSchema.
            var service = new ComponentSchema("Svc", ComponentType.Service, new List<ComponentSchema> { sdk },
                new List<SchemaFragment> { Fragment("SvcSchema", null, "svc_", "SvcUser", null) }, null);

            var script = Link(DatabaseType.SqlServer, sdk, service);

            Assert.Equal(ComponentType.Sdk, sdk.ComponentType);
            Assert.Contains("create procedure SvcSchema.GetSchemaState\r\n    @IsVirgin bit output,", script);
            Assert.Contains("create synonym SvcSchema.svc_GetSchemaVersion\r\n    for SvcSchema.GetSchemaVersion;", script);
            Assert.Contains("grant execute on object::SvcSchema.GetReadCommittedSnapshot\r\n    to SvcUser;", script);
        }
    }
}
