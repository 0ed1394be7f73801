/*
 * Builds the parameters that name and describe registry settings in a GPO report, and makes sure
 * the templates schema can resolve the ft prefix those expressions use. CreateGpoReportParameters
 * first calls EnsureUsingReference, which imports the templates namespace, finds its schema and
 * adds a using entry for the function-types namespace only if none exists yet. It then returns
 * five name/expression pairs whose expressions call ft: functions.
 */
using Obrotro.Diagnostics.Tracing;
using Obrotro.GroupPolicy.XmlSchema;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.Versioning;

namespace Obrotro.GroupPolicy.Document
{
    [SupportedOSPlatform("windows")]
    partial class Document
    {
        /// <summary>
        /// Adds a using entry mapping ns to prefix on the templates schema; calling it again for
        /// the same ns changes nothing.
        /// </summary>
        private void EnsureUsingReference(string ns, string prefix)
        {
            Log.Tracer.TraceInformation(ns + " " + prefix);

            // The import has to run first, because First() below throws InvalidOperationException
            // when no schema has the templates namespace.
            ImportGpfxTypeNamespace(TemplatesGpfxNamespace);

            var schema = GpfRootNode.gpfSchemas.gpfSchema.First(s => s.@namespace == TemplatesGpfxNamespace);

            // A null using array is replaced by an empty one, so the namespace lookup and the list
            // copy below never see null.
            if (schema.@using == null)
                schema.@using = Array.Empty<GroupPolicy.XmlSchema.@using>();

            // Entries are matched on namespace alone. An existing entry for ns with a different
            // prefix is kept unchanged, so the requested prefix does not take effect.
            if (schema.@using.FirstOrDefault(u => u.@namespace == ns) == null)
            {
                // add a Using reference to a namespace (FunctionTypes), to get the FunctionTypes in that namespace
                schema.@using = new List<GroupPolicy.XmlSchema.@using>(schema.@using)
                {
                    new GroupPolicy.XmlSchema.@using()
                    {
                        @namespace = ns,
                        prefix = prefix
                    }
                }.ToArray();
            }
        }

        [SuppressMessage("Microsoft.Performance", "CA1502")]
        [SuppressMessage("Microsoft.Maintainability", "CA1506")]
        private parameterForConfiguration[] CreateGpoReportParameters()
        {
            Log.Tracer.TraceInformation();

            // Registers the ft prefix that the path and state expressions below rely on.
            EnsureUsingReference(FunctionTypesNamespace, "ft");

            // The path expression gives HKEY_LOCAL_MACHINE when Key is LocalMachine and
            // HKEY_CURRENT_USER for any other key, then joins Path and Name with separators. The
            // state expression adds ": value" to SetValue only for String and Dword types, and
            // maps any operation not named in it to DeleteTree.
            return new parameterForConfiguration[]
            {
                new parameterForConfiguration()
                {
                    name = "name",
                    expr = @"$this.clientSettingTypeName + settingReportingGroupingName + ""_table"""
                },
                new parameterForConfiguration()
                {
                    name = "parentName",
                    expr = "settingReportingGroupingName"
                },
                new parameterForConfiguration()
                {
                    name = "reportOrderSortKey",
                    expr = "1"
                },
                new parameterForConfiguration()
                {
                    name = "path",
                    expr = @"ft:If(Key = $RegistryKey.LocalMachine, ""HKEY_LOCAL_MACHINE"", ""HKEY_CURRENT_USER"") + ""\\"" + Path + ""\\"" + Name"
                },
                new parameterForConfiguration()
                {
                    name = "state",
                    expr = @"ft:If(Operation = $RegistryOperation.SetValue, ""#(Obrotro.GroupPolicy.GpfxSchemas: SetValue)"" + ft:If(Type = $RegistryType.String, "": "" + ft:ByteArrayToString(Value), ft:If(Type = $RegistryType.Dword, "": "" + ft:IntToString(ft:ByteArrayToInt(Value)), """")), ft:If(Operation = $RegistryOperation.DeleteValue, ""#(Obrotro.GroupPolicy.GpfxSchemas: DeleteValue)"", ft:If(Operation = $RegistryOperation.DeleteValues, ""#(Obrotro.GroupPolicy.GpfxSchemas: DeleteValues)"", ft:If(Operation = $RegistryOperation.CreateKey, ""#(Obrotro.GroupPolicy.GpfxSchemas: CreateKey)"", ft:If(Operation = $RegistryOperation.DeleteKey, ""#(Obrotro.GroupPolicy.GpfxSchemas: DeleteKey)"", ""#(Obrotro.GroupPolicy.GpfxSchemas: DeleteTree)"")))))"
                }
            };
        }
    }
}
