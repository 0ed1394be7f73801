/*
 * Builds the free-form and registry parts of the group-policy XML model that the Document holds in
 * GpfRootNode. These parts are the evidence settings added for each filter, the FreeForm client
 * setting type with its GPO and RSOP report layout, the registry input type, three registry
 * enumeration property types and the RegistrySettingMerge function type. The static Create
 * factories only return new schema objects, and CreateFreeFormSettingType puts the input and
 * report factories together into one setting type. The instance methods change the shared tree by
 * copying its arrays into lists, appending to them and writing new arrays back. Both import
 * methods return without changes when their content is already present, so calling them again does
 * not add duplicates.
 */
using System.Runtime.Versioning;
using System.Diagnostics.CodeAnalysis;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using Obrotro.GroupPolicy.XmlSchema;

using Obrotro.GroupPolicy.Compiler;
using Obrotro.GroupPolicy.Proxy;

using Obrotro.Diagnostics.Tracing;

using static ModulesProxy.AsyncHelperProxy;

namespace Obrotro.GroupPolicy.Document
{
    using Domain = XmlSchema.functionTypesFunctionTypeHandlerContext;

    public partial class Document
    {
        /// <summary>
        /// Adds one FreeForm client setting and one matching link in the first group for each
        /// filter. A null or empty list changes nothing.
        /// </summary>
        private void CreateEvidenceSettings(IReadOnlyList<Proxy.FilterProxy.Evidence> filters)
        {
            Log.Tracer.TraceInformation(TC.Create(), string.Empty);
            // The check for null comes before Any, so Any is never called on a null list.
            if (((filters is null == true)) || (filters.Any() == false))
            {
                Log.Tracer.TraceExit(TC.Create(), "no filters");
                return;
            }

            // The settings and linked-settings nodes must exist before their Items arrays are read
            // below.
            EnsureGpfSettingsNode();
            EnsureLinkedSettings();

            // Registers the FreeForm setting type and returns it, so each evidence element is
            // built against that type.
            var freeFormType = ImportClientSettingType(FreeFormSetting);

            // The arrays are copied into lists because arrays cannot grow. The lists are written
            // back to the node once the loop ends.
            var settingsItems = GpfRootNode.settings.Items.ToList();
            // Only the first group receives the links, and First throws if the groups array is
            // empty.
            var linkedSettings = GpfRootNode.groups.group.First().linkedSettings.Items.ToList();

            foreach (var filter in filters)
            {
                // The filter type enum is passed as its name text, so the element stores the name
                // and not the number.
                settingsItems.Add(CreateEvidenceElement(freeFormType, filter.Index, filter.InputData, filter.FilterType.ToString()));
                // This link name must match the name that CreateEvidenceElement gives the setting.
                // For example, a filter with Index 3 and type name X gives the link name
                // Evidence_X_3.
                linkedSettings.Add(new groupsGroupLinkedSettingsClientSettingLink { name = $"Evidence_{filter.FilterType}_{filter.Index}" });
            }
            // Appending to the settings Items changes only that array, so its parallel
            // ItemsElementName array is extended just below.
            GpfRootNode.settings.Items = settingsItems.ToArray();

            // Items and ItemsElementName form an XmlSerializer choice pair and must keep the same
            // length and order. Each new setting therefore adds one clientSettingGPO tag. For
            // example, 2 filters append 2 items here and 2 tags to the end.
            var itemsElementName = GpfRootNode.settings.ItemsElementName.ToList();
            itemsElementName.AddRange(Enumerable.Repeat(ItemsChoiceType1.clientSettingGPO, filters.Count));
            GpfRootNode.settings.ItemsElementName = itemsElementName.ToArray();

            // The links are written last, after both settings arrays have been updated.
            GpfRootNode.groups.group.First().linkedSettings.Items = linkedSettings.ToArray();
        }

        /// <summary>
        /// Defines the input named Input that FreeForm settings take. Its three parameters are a
        /// byte array Value and the strings Name and Type.
        /// </summary>
        private static abstractInputType CreateFreeFormInputType()
        {
            Log.Tracer.TraceInformation(TC.Create(), string.Empty);
            return new abstractInputType
            {
                name = "Input",
                parameterTypes = new()
                {
                    parameterType = new abstractParameterType[]
                    {
                        new() { name = "Value", type = "byteArray" },
                        new() { name = "Name", type = "string" },
                        new() { name = "Type", type = "string" },
                    },
                },
            };
        }

        /// <summary>
        /// Builds the single input for the GPO report table. Its rows come from the setting's
        /// Input.
        /// </summary>
        private static inputForConfiguration CreateFreeFormGpoReportInput()
        {
            Log.Tracer.TraceInformation(TC.Create(), string.Empty);
            // The path and state expressions are quoted string literals, so every row shows the
            // same fixed text. The table name joins the setting type name, the grouping name and
            // _table.
            return new inputForConfiguration
            {
                name = "contents",
                source = "$this.Input",
                parameters = new()
                {
                    parameter = new parameterForConfiguration[]
                    {
                        new() { name = "name", expr = @"$this.clientSettingTypeName + settingReportingGroupingName + ""_table""" },
                        new() { name = "parentName", expr = "settingReportingGroupingName" },
                        new() { name = "reportOrderSortKey", expr = "1" },
                        new() { name = "path", expr = @"""placeholder""" },
                        new() { name = "state", expr = @"""placeholder""" },
                    },
                },
            };
        }

        /// <summary>
        /// Builds the input for the RSOP grouping, the level1 node that the RSOP table is placed
        /// under.
        /// </summary>
        private static inputForConfiguration CreateFreeFormRsopGroupingInput()
        {
            Log.Tracer.TraceInformation(TC.Create(), string.Empty);
            // This input has no source, so it reads no rows and only creates the grouping node.
            return new inputForConfiguration
            {
                name = "contents",
                parameters = new()
                {
                    parameter = new parameterForConfiguration[]
                    {
                        new() { name = "name", expr = @"$this.clientSettingTypeName + ""registrySettingRsopGrouping""" },
                        new() { name = "parentName", value = @"""root""" },
                        new() { name = "reportOrderSortKey", value = "0" },
                        new() { name = "minimumChildren", value = "1" },
                        new() { name = "text", value = @"""#(Obrotro.GroupPolicy.GpfxSchemas: ExtraRegistrySettings)""" },
                    },
                }
            };
        }

        /// <summary>
        /// Builds the RSOP table input. Its rows come from the winning FreeformSetting client
        /// settings in the RSOP results.
        /// </summary>
        private static inputForConfiguration CreateFreeFormRsopTableInput()
        {
            Log.Tracer.TraceInformation(TC.Create(), string.Empty);
            // The parentName expression must stay exactly the same as the name expression in
            // CreateFreeFormRsopGroupingInput. Otherwise the table would name a parent that does
            // not exist.
            return new inputForConfiguration
            {
                name = "contents",
                source = "$rsopResults.winningClientSettings.FreeformSetting",
                parameters = new()
                {
                    parameter = new parameterForConfiguration[]
                    {
                        new() { name = "name", expr = @"$this.clientSettingTypeName + ""registrySettingRsopTable""" },
                        new() { name = "parentName", expr = @"$this.clientSettingTypeName + ""registrySettingRsopGrouping""" },
                        new() { name = "reportOrderSortKey", value = "0" },
                        new() { name = "path", expr = @"""placeholder""" },
                        new() { name = "state", expr = @"""placeholder""" },
                        new() { name = "winningSetting", expr = @"""placeholder""" },
                    },
                },
            };
        }

        /// <summary>
        /// Puts together the complete FreeForm client setting type: its machine handler context,
        /// the Input type, the merge rules and both report layouts.
        /// </summary>
        private static clientSettingTypesClientSettingType CreateFreeFormSettingType()
        {
            Log.Tracer.TraceInformation(TC.Create(), string.Empty);
            // The one merge rule is the constant expression 1=0. typeSpecified must be true, or
            // XmlSerializer leaves out the And type attribute.
            return new clientSettingTypesClientSettingType
            {
                name = FreeFormSetting,
                handlerContext = Domain.Machine,
                progId = "FullArmor.GroupPolicyFramework.Handlers.PlaceholderSetting",
                version = "1",
                inputTypes = new inputTypes
                {
                    inputType = new abstractInputType[]
                    {
                        CreateFreeFormInputType(),
                    },
                },
                mergeRules = new clientSettingTypesClientSettingTypeMergeRules
                {
                    type = logicalType.And,
                    typeSpecified = true,
                    mergeRule = new clientSettingTypesClientSettingTypeMergeRulesMergeRule[]
                    {
                        new() { expr = "1=0" },
                    },
                },
                gpoReport = new gpoReport
                {
                    reportManager = new reportManager
                    {
                        ItemsElementName = new[]
                        {
                            ItemsChoiceType.table,
                        },
                        Items = new object[]
                        {
                            new table
                            {
                                // The GPO report has a single table, so ItemsElementName holds one
                                // table tag to match the one Items entry.
                                inputs = new inputs
                                {
                                    input = new[]
                                    {
                                        CreateFreeFormGpoReportInput(),
                                    },
                                },
                                type = "tt:twoColumnPathStateTable",
                            },
                        },
                    },
                },
                rsopReport = new rsopReport
                {
                    reportManager = new reportManagerForAdministratorSettingRsop
                    {
                        ItemsElementName = new[]
                        {
                            ItemsChoiceType.grouping,
                            ItemsChoiceType.table,
                        },
                        Items = new object[]
                        {
                            new grouping
                            {
                                // The RSOP grouping comes first, in line with the tag order
                                // grouping then table in ItemsElementName. The two arrays must
                                // keep the same order.
                                inputs = new inputs
                                {
                                    input = new[]
                                    {
                                        CreateFreeFormRsopGroupingInput(),
                                    },
                                },
                                type = "level1",
                            },
                            new table
                            {
                                inputs = new inputs
                                {
                                    input = new[]
                                    {
                                        CreateFreeFormRsopTableInput(),
                                    },
                                },
                                type = "tt:threeColumnPathStateWinningTable",
                            },
                        },
                    },
                },
            };
        }

        /// <summary>
        /// Defines the RegistrySetting input with seven parameters. The type names that start with
        /// $ match the enumerations added by ImportRegistryEnumTypes: RegistryKey, RegistryType and
        /// RegistryOperation.
        /// </summary>
        private static abstractInputType CreateRegistryInputType()
        {
            Log.Tracer.TraceInformation(TC.Create(), string.Empty);
            return new abstractInputType
            {
                name = "RegistrySetting",
                parameterTypes = new()
                {
                    parameterType = new abstractParameterType[]
                    {
                        new() { name = "Key", type = "$RegistryKey" },
                        new() { name = "Path", type = "string" },
                        new() { name = "Name", type = "string" },
                        new() { name = "Type", type = "$RegistryType" },
                        new() { name = "Value", type = "byteArray" },
                        new() { name = "Operation", type = "$RegistryOperation" },
                        new() { name = "Policy", type = "string" },

                    },
                },
            };
        }

        /// <summary>
        /// Makes sure the templates namespace schema contains the three registry enumerations that
        /// RegistrySetting parameters refer to.
        /// </summary>
        private void ImportRegistryEnumTypes()
        {
            Log.Tracer.TraceInformation(TC.Create(), string.Empty);
            // The namespace must be imported first, because the First lookup below throws if no
            // schema has that namespace.
            ImportGpfxTypeNamespace(TemplatesGpfxNamespace);

            var schema = GpfRootNode.gpfSchemas.gpfSchema.First(s => s.@namespace == TemplatesGpfxNamespace);
            // Any existing non-empty property types count as already imported, even if they are
            // not these three enumerations.
            if ((schema.propertyTypes?.Items is not null) && (schema.propertyTypes?.Items.Any() == true))
            {
                Log.Tracer.TraceExit(TC.Create(), "already has types");
                return;
            }

            // This replaces the whole propertyTypes object, which at this point is either null or
            // has no items. Each constant is stored as a decimal string on an integer type.
            schema.propertyTypes = new propertyTypes
            {
                Items = new propertyType[]
                {
                    new propertyTypesEnumerationType
                    {
                        // RegistryKey has two constants, LocalMachine 0 and CurrentUser 1.
                        constants = new propertyTypesEnumerationTypeConstants
                        {
                            constant = new[]
                            {
                                new propertyTypesEnumerationTypeConstantsConstant { name = "LocalMachine", value = "0" },
                                new propertyTypesEnumerationTypeConstantsConstant { name = "CurrentUser", value = "1" },
                            },
                        },
                        name = "RegistryKey",
                        type = "integer",
                    },
                    new propertyTypesEnumerationType
                    {
                        constants = new propertyTypesEnumerationTypeConstants
                        {
                            constant = new[]
                            {
                                new propertyTypesEnumerationTypeConstantsConstant { name = "None", value = "0" },
                                new propertyTypesEnumerationTypeConstantsConstant { name = "String", value = "1" },
                                new propertyTypesEnumerationTypeConstantsConstant { name = "ExpandString", value = "2" },
                                new propertyTypesEnumerationTypeConstantsConstant { name = "Binary", value = "3" },
                                new propertyTypesEnumerationTypeConstantsConstant { name = "Dword", value = "4" },
                                new propertyTypesEnumerationTypeConstantsConstant { name = "DwordBigEndian", value = "5" },
                                new propertyTypesEnumerationTypeConstantsConstant { name = "Link", value = "6" },
                                new propertyTypesEnumerationTypeConstantsConstant { name = "MultiString", value = "7" },
                                new propertyTypesEnumerationTypeConstantsConstant { name = "ResourceList", value = "8" },
                                new propertyTypesEnumerationTypeConstantsConstant { name = "FullResourceDescriptor", value = "9" },
                                new propertyTypesEnumerationTypeConstantsConstant { name = "ResourceRequirementsList", value = "10" },
                                new propertyTypesEnumerationTypeConstantsConstant { name = "Qword", value = "11" },
                            }
                        },
                        name = "RegistryType",
                        type = "integer",
                    },
                    new propertyTypesEnumerationType
                    {
                        constants = new propertyTypesEnumerationTypeConstants
                        {
                            constant = new[]
                            {
                                new propertyTypesEnumerationTypeConstantsConstant { name = "SetValue", value = "0" },
                                new propertyTypesEnumerationTypeConstantsConstant { name = "DeleteValue", value = "1" },
                                new propertyTypesEnumerationTypeConstantsConstant { name = "DeleteValues", value = "2" },
                                new propertyTypesEnumerationTypeConstantsConstant { name = "CreateKey", value = "3" },
                                new propertyTypesEnumerationTypeConstantsConstant { name = "DeleteKey", value = "4" },
                                new propertyTypesEnumerationTypeConstantsConstant { name = "DeleteTree", value = "5" },
                                new propertyTypesEnumerationTypeConstantsConstant { name = "AppendList", value = "6" }
                            }
                        },
                        name = "RegistryOperation",
                        type = "integer"
                    },
                }
            };
        }
        /// <summary>
        /// Returns the namespace schema only when it has no function type with the given name yet.
        /// It returns null when one already exists, which tells callers to skip adding it.
        /// </summary>
        internal gpfSchema RetrieveFunctionType(String ns, String name)
        {
            Log.Tracer.TraceInformation(TC.Create(), $"{ns} {name}");
            // Importing first makes sure the First lookup below finds a schema for this namespace.
            ImportGpfxTypeNamespace(ns);

            var schema = GpfRootNode.gpfSchemas.gpfSchema.First(s => s.@namespace == ns);
            // The name lookup below reads functionTypes.functionType directly, so it relies on
            // this call leaving both set.
            EnsureFunctionTypes(schema);

            // Names are compared exactly, so a name that differs only in case is not treated as a
            // match.
            if (schema.functionTypes.functionType.FirstOrDefault(f => f.name == name) is not null)
            {
                // null means the function is already present, not that it failed.
                return null;
            }
            return schema;
        }

        /// <summary>
        /// Adds the RegistrySettingMerge function type to the templates schema once.
        /// </summary>
        private void ImportRegistrySettingMerge()
        {
            Log.Tracer.TraceInformation(TC.Create(), string.Empty);
            var schema = RetrieveFunctionType(TemplatesGpfxNamespace, "RegistrySettingMerge");
            // A null here comes from RetrieveFunctionType finding the function already present, so
            // a second call adds nothing.
            if (schema == null)
            {
                Log.Tracer.TraceExit(TC.Create(), "no schema");
                return;
            }

            // The existing function types are copied into a list so the new entry can be added at
            // the end and the array rebuilt.
            var functionTypes = new List<functionTypesFunctionType>(schema.functionTypes.functionType);
            // The function takes an input named default with two sets of key, path, name and
            // operation, prefixed h and l. Its output is one boolean parameter with no name.
            functionTypes.Add(new functionTypesFunctionType
            {
                name = "RegistrySettingMerge",
                version = "1",
                progId = "FullArmor.GroupPolicyFrameork.Examples.RegistrySettingMerge",
                handlerContext = Domain.Machine,
                inputTypes = new inputTypesForFunctionType
                {
                    inputType = new[] {
                        new abstractInputType { name = "default", parameterTypes = new abstractParameterTypes {
                            parameterType = new[] {
                                new abstractParameterType { name = "hKey", type = "integer" },
                                new abstractParameterType { name = "hPath", type = "string" },
                                new abstractParameterType { name = "hName", type = "string" },
                                new abstractParameterType { name = "hOperation", type = "integer" },
                                new abstractParameterType { name = "lKey", type = "integer" },
                                new abstractParameterType { name = "lPath", type = "string" },
                                new abstractParameterType { name = "lName", type = "string" },
                                new abstractParameterType { name = "lOperation", type = "integer" },
                            },
                        }, },
                    },
                },
                outputType = new outputTypeForFunctionType()
                {
                    parameterTypes = new()
                    {
                        parameterType = new abstractParameterType[]
                        {
                            new() { type = "boolean" },
                        },
                    },
                },
            });

            // Writing the array back is the step that stores the new function in the schema.
            // Without it the list change would be lost.
            schema.functionTypes.functionType = functionTypes.ToArray();
        }
    }
}
