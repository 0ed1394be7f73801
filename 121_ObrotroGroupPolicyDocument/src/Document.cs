/*
 * Extends a group policy document model with the schema entries, attributes and settings for
 * registry-backed filters, a data-set subset and evidence items. Every method edits the shared
 * GpfRootNode arrays the same way: copy the array to a list, append, then assign a new array back.
 * Several methods first look up an entry by name or namespace and return early if it exists, so
 * repeated calls add nothing. Schema importers return a namespace prefix, and callers use it to
 * qualify a type reference as prefix:TypeName.
 */
#region

using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Versioning;
using GpContracts.Exceptions;
using Microsoft.Win32;
using Newtonsoft.Json;
using Obrotro.GroupPolicy.XmlSchema;
using SettingData = System.Collections.Generic.KeyValuePair<string, GpContracts.GpByteArray>;

#endregion

namespace Obrotro.GroupPolicy.Document;

// ReSharper disable once InconsistentNaming
public partial class Document
{
	/// <summary>
	/// Returns the prefix for the Templates.gpfx namespace and makes sure that schema defines
	/// RegistryAttributeType. The schema lookup runs after the namespace import. If no schema with
	/// that namespace is present, the method throws instead of creating one.
	/// </summary>
	private string ImportRegistryAttributeType()
	{
		Log.Tracer.TraceInformation(TC.New(), string.Empty);
		var prefix = ImportGpfxTypeNamespace(TemplatesGpfxNamespace);
		var gpfSchema = GpfRootNode.gpfSchemas.gpfSchema.FirstOrDefault(s => s.@namespace == TemplatesGpfxNamespace);
		if (gpfSchema == null)
		{
			Log.Tracer.TraceError(TC.New(), "Templates.gpfx schema not loaded");
			throw new InvalidOperationException("Templates.gpfx schema not loaded");
		}

		var existingType = gpfSchema.attributeTypes?.attributeType?.FirstOrDefault(a => a.name == "RegistryAttributeType");
		if (existingType != null)
		{
			Log.Tracer.TraceExit(TC.New(), prefix);
			return prefix;
		}

		// Each missing level is created before the append. A null type array becomes a one-element
		// array; otherwise the existing types are copied and kept.
		gpfSchema.attributeTypes ??= new attributeTypes();
		if (gpfSchema.attributeTypes.attributeType == null)
			gpfSchema.attributeTypes.attributeType = [CreateRegistryAttributeType()];
		else
		{
			var existing = gpfSchema.attributeTypes.attributeType.ToList();
			existing.Add(CreateRegistryAttributeType());
			gpfSchema.attributeTypes.attributeType = existing.ToArray();
		}

		Log.Tracer.TraceExit(TC.New(), prefix);
		return prefix;
	}

	/// <summary>
	/// Adds the SubsetAttribute type to the function-types schema once and returns that namespace's
	/// prefix. The type uses a client-side handler with one boolean Value parameter on an input
	/// named Input, and its output is an inputReference. First throws if no schema with that
	/// namespace exists.
	/// </summary>
	private string CreateSubsetAttributeType()
	{
		Log.Tracer.TraceInformation(TC.New(), string.Empty);
		var prefix = ImportGpfxTypeNamespace(FunctionTypesNamespace);
		var gpfSchema = GpfRootNode.gpfSchemas.gpfSchema.First(s => s.@namespace == FunctionTypesNamespace);
		EnsureAttributeTypes(gpfSchema);
		var existingType = gpfSchema.attributeTypes.attributeType.FirstOrDefault(t => t.name == "SubsetAttribute");
		if (existingType != null)
		{
			Log.Tracer.TraceExit(TC.New(), prefix);
			return prefix;
		}

		// attributeTypes isn't null on the current gpfSchema
		var attributeTypes = gpfSchema.attributeTypes;
		List<attributeTypesAttributeType> attributeTypesList = attributeTypes.attributeType.ToList();
		attributeTypesAttributeType subsetAttributeType = new()
		{
			name = "SubsetAttribute",
			version = "1",
			progId = "FullArmor.GroupPolicyFramework.Handlers.SubSetAttribute",
			handlerContext = functionTypesFunctionTypeHandlerContext.client,
			inputTypes = new inputTypes
			{
				inputType =
				[
					new abstractInputType
					{
						name = "Input",
						parameterTypes = new abstractParameterTypes
						{
							parameterType =
							[
								new abstractParameterType
								{
									name = "Value",
									type = "boolean"
								}
							]
						}
					}
				]
			},
			outputType = new outputType
			{
				parameterTypes = new abstractParameterTypes
				{
					parameterType =
					[
						new abstractParameterType
						{
							name = "Input",
							type = "inputReference"
						}
					]
				}
			}
		};
		attributeTypesList.Add(subsetAttributeType);
		// Every existing attribute type in the function-types schema, including ones added by
		// other importers, is kept here; the new SubsetAttribute entry is appended to them.
		attributeTypes.attributeType = attributeTypesList.ToArray();
		Log.Tracer.TraceExit(TC.New(), prefix);
		return prefix;
	}

	/// <summary>
	/// Defines the table layout with path, state and winning-setting columns and visible headings.
	/// Each column value is a quoted expression kept as written.
	/// </summary>
	private static tableTypesTableType CreateThreeColumnTableType()
	{
		Log.Tracer.TraceInformation(TC.New(), string.Empty);
		return new tableTypesTableType
		{
			name = "threeColumnPathStateWinningTable",
			columns = new tableTypesTableTypeColumns
			{
				showHeadings = true,
				column =
				[
					new tableTypesTableTypeColumnsColumn
					{
						name = "path",
						value = "\"#(Obrotro.GroupPolicy.GpfxSchemas: Path)\""
					},
					new tableTypesTableTypeColumnsColumn
					{
						name = "state",
						value = "\"#(Obrotro.GroupPolicy.GpfxSchemas: State)\""
					},
					new tableTypesTableTypeColumnsColumn
					{
						name = "winningSetting",
						value = "\"#(Obrotro.GroupPolicy.GpfxSchemas: WinningSetting)\""
					}
				]
			}
		};
	}

	/// <summary>
	/// Same layout as the three-column table without the winning-setting column.
	/// </summary>
	private static tableTypesTableType CreateTwoColumnTableType()
	{
		Log.Tracer.TraceInformation(TC.New(), string.Empty);
		return new tableTypesTableType
		{
			name = "twoColumnPathStateTable",
			columns = new tableTypesTableTypeColumns
			{
				showHeadings = true,
				column =
				[
					new tableTypesTableTypeColumnsColumn
					{
						name = "path",
						value = "\"#(Obrotro.GroupPolicy.GpfxSchemas: Path)\""
					},
					new tableTypesTableTypeColumnsColumn
					{
						name = "state",
						value = "\"#(Obrotro.GroupPolicy.GpfxSchemas: State)\""
					}
				]
			}
		};
	}

	/// <summary>
	/// Adds one schema for the table-types namespace holding both table layouts. If a schema with
	/// that namespace already exists, it is left as is, even if it lacks these tables.
	/// </summary>
	private void ImportTableTypesSchema()
	{
		Log.Tracer.TraceInformation(TC.New(), string.Empty);
		EnsureGpfSchemasNode();
		var exists = GpfRootNode.gpfSchemas.gpfSchema.FirstOrDefault(s => s.@namespace == TableTypesNamespace);
		if (exists != null)
		{
			Log.Tracer.TraceExit(TC.New(), "found gpfSchema");
			return;
		}

		var gpfSchemas = GpfRootNode.gpfSchemas.gpfSchema.ToList();
		gpfSchemas.Add(new gpfSchema
		{
			@namespace = TableTypesNamespace,
			tableTypes = new tableTypes
			{
				tableType =
				[
					CreateThreeColumnTableType(),
					CreateTwoColumnTableType()
				]
			}
		});
		GpfRootNode.gpfSchemas.gpfSchema = gpfSchemas.ToArray();
	}

	/// <summary>
	/// Builds an attribute that reads one registry value named after the filter key. Path segments
	/// use doubled backslashes, so the generated expression text carries escaped separators. For a
	/// machine policy the path is Software\\Policies\\Obrotro\\Evidence.
	/// </summary>
	private attributesAttribute CreateRegistryAttribute(KeyValuePair<string, RegistryValueKind> entry)
	{
		GpString registryPath = GpExpression.LiteralString("Software\\\\Policies\\\\Obrotro\\\\");
		Log.Tracer.TraceInformation(TC.New(), $"{_isUserGpo} {registryPath.Value}");
		if (_isUserGpo)
		{
			ImportCurrentSessionFunction();
			ImportIntToStringFunction();
			// For user policies the value is read from a per-session subkey. For session 3 the
			// path becomes Software\\Policies\\Obrotro\\3\\ before "Evidence" is appended.
			registryPath = GpExpression.Concat(registryPath, GpExpression.IntToString(GpExpression.CurrentSession()), "\\\\");
		}

		registryPath = GpExpression.Concat((GpString) registryPath, (GpString) "Evidence");
		// Called for every attribute; after the first call it only returns the prefix, because the
		// type already exists.
		string prefix = ImportRegistryAttributeType();
		return new attributesAttribute
		{
			name = entry.Key,
			type = prefix + ":" + "RegistryAttributeType",
			version = "1",
			inputs = new inputs
			{
				input =
				[
					new inputForConfiguration
					{
						name = "Name",
						parameters = new parametersForConfiguration
						{
							parameter =
							[
								new parameterForConfiguration
								{
									// The value kind is stored as its numeric enum value, e.g.
									// RegistryValueKind.DWord becomes "4".
									name = "valueType",
									value = ((int) entry.Value).ToString(),
								},
								new parameterForConfiguration
								{
									name = "path",
									expr = registryPath.Value,
								},
								new parameterForConfiguration
								{
									name = "valueName",
									value = GpExpression.LiteralString(entry.Key).Value,
								}
							]
						}
					}
				]
			}
		};
	}

	/// <summary>
	/// Turns each key of each active filter into a registry attribute named after the key. The
	/// duplicate check also sees attributes added earlier in this loop, so the first occurrence of
	/// a key wins. If the same key appears later with a different value kind, that kind is ignored.
	/// </summary>
	private void CreateFilterAttributes()
	{
		Log.Tracer.TraceInformation(TC.New(), string.Empty);
		// Returns before EnsureGpfAttributesNode, so a null or empty filter set leaves the
		// attributes node untouched.
		if (_activeFilters == null || !_activeFilters.Any())
		{
			// No filters to add
			Log.Tracer.TraceExit(TC.New(), "no filters");
			return;
		}

		EnsureGpfAttributesNode();
		var attributes = GpfRootNode.attributes.attribute.ToList();
		foreach (var filter in _activeFilters)
		{
			foreach (var entry in filter)
				if (attributes.All(a => a.name != entry.Key))
				{
					attributes.Add(CreateRegistryAttribute(entry));
				}
		}

		GpfRootNode.attributes.attribute = attributes.ToArray();
	}

	/// <summary>
	/// Adds one attribute that takes items from $DataSet, selected by a boolean expression. It is
	/// skipped entirely when an attribute with this name already exists, so
	/// CreateSubsetAttributeType is not called then.
	/// </summary>
	private void CreateDataSetAttribute()
	{
		Log.Tracer.TraceInformation(TC.New(), string.Empty);
		EnsureGpfAttributesNode();
		var exists = GpfRootNode.attributes.attribute.FirstOrDefault(a => a.name == "DataSetAttribute");
		if (exists != null)
		{
			Log.Tracer.TraceExit(TC.New(), "found dataSetAttribute");
			return;
		}

		string prefix = CreateSubsetAttributeType();
		// Pairs each expression with its index. For expressions ["A","B"] the result is in effect
		// (Expr == 0 and A) or (Expr == 1 and B): an item is kept when the expression chosen by
		// its Expr index is true.
		GpBoolean expression = GpExpression.Or(
			_expressions.Select((s, i) =>
				GpExpression.And(
					GpExpression.Equal(GpExpression.IntegerVar("Expr"), i),
					GpExpression.BoolVar(s)
				))
		);
		Log.Tracer.TraceInformation(TC.New(), expression.Value);
		var attributes = GpfRootNode.attributes.attribute.ToList();
		attributes.Add(new attributesAttribute
		{
			name = "DataSetAttribute",
			version = "1",
			type = prefix + ":" + "SubsetAttribute",
			inputs = new inputs
			{
				input =
				[
					new inputForConfiguration
					{
						name = "Input",
						source = "$DataSet",
						parameters = new parametersForConfiguration
						{
							parameter =
							[
								new parameterForConfiguration
								{
									name = "Value",
									expr = expression.Value
								}
							]
						}
					}
				]
			}
		});
		GpfRootNode.attributes.attribute = attributes.ToArray();
	}

	/// <summary>
	/// Adds a RegistrySetting fed by $DataSetAttribute. Each item it receives supplies its own path
	/// suffix, name, type, value, operation and policy through Input.* expressions. No existing
	/// DataSetSetting is looked up first, so each call appends another one.
	/// </summary>
	private void CreateDataSetSetting()
	{
		GpString registryPath = GpExpression.LiteralString("Software\\\\Policies\\\\Obrotro\\\\");
		Log.Tracer.TraceInformation(TC.New(), $"{_isUserGpo} {registryPath.Value}");
		if (_isUserGpo)
		{
			ImportCurrentSessionFunction();
			ImportIntToStringFunction();
			// User policies write under the session number followed by a User subkey, e.g.
			// Software\\Policies\\Obrotro\\3\\User\\. The per-item Input.RegistryPath is appended
			// after this.
			registryPath = GpExpression.Concat((GpString) registryPath,
				GpExpression.IntToString(GpExpression.CurrentSession()), "\\\\User\\\\");
		}

		// For a machine policy the path is Software\\Policies\\Obrotro\\ followed directly by the
		// item's Input.RegistryPath.
		registryPath = GpExpression.Concat((GpString)registryPath,
			GpExpression.StringVar("Input.RegistryPath"));
		EnsureGpfSettingsNode();
		string prefix = ImportClientSettingType("RegistrySetting");
		var settings = GpfRootNode.settings.Items.ToList();
		settings.Add(new setting
		{
			name = "DataSetSetting",
			version = "3",
			type = prefix + ":" + "RegistrySetting",
			inputs =  new inputsForConfiguration
			{
				input =
				[
					new inputForConfiguration
					{
						name = "RegistrySetting",
						source = "$DataSetAttribute",
						parameters = new parametersForConfiguration
						{
							parameter =
							[
								new parameterForConfiguration
								{
									name = "Key",
									value = "0"
								},
								new parameterForConfiguration
								{
									name = "Path",
									expr = registryPath.Value,
								},
								new parameterForConfiguration
								{
									name = "Name",
									expr = "Input.RegistryName"
								},
								new parameterForConfiguration
								{
									name = "Type",
									expr = "Input.RegistryType"
								},
								new parameterForConfiguration
								{
									name = "Value",
									expr = "Input.RegistryValue"
								},
								new parameterForConfiguration
								{
									name = "Operation",
									expr = "Input.RegistryOperation"
								},
								new parameterForConfiguration
								{
									name = "Policy",
									expr = "Input.Policy"
								}
							]
						}
					}
				]
			}
		});
		// Items and ItemsElementName are read as parallel arrays. Every append to one must be
		// matched by an append to the other so their indexes stay aligned.
		GpfRootNode.settings.Items = settings.ToArray();
		var itemTypes = GpfRootNode.settings.ItemsElementName.ToList();
		itemTypes.Add(ItemsChoiceType1.linkedSetting);
		GpfRootNode.settings.ItemsElementName = itemTypes.ToArray();

		// The setting link is added only to the first group. This relies on EnsureLinkedSettings
		// leaving group[0] and its linkedSettings ready.
		EnsureLinkedSettings();
		var clientSettings = GpfRootNode.groups.group[0].linkedSettings.Items.ToList();
		clientSettings.Add(new groupsGroupLinkedSettingsClientSettingLink { name = "DataSetSetting" });
		GpfRootNode.groups.group[0].linkedSettings.Items = clientSettings.ToArray();
	}

	/// <summary>
	/// Builds one FreeformSetting without adding it to the document; the caller must insert it. The
	/// name combines type and index, e.g. type "File" and index 2 give Evidence_File_2.
	/// </summary>
	private static setting CreateEvidenceElement(string prefix, int index, SettingData data, string type)
	{
		Log.Tracer.TraceInformation(TC.New(), $"{prefix} {index} {type}");
		return new setting
		{
			name = $"Evidence_{type}_{index}",
			version = "1",
			type = prefix + ":" + "FreeformSetting",
			inputs = new inputsForConfiguration
			{
				input =
				[
					new inputForConfiguration
					{
						name = "Input",
						parameters = new parametersForConfiguration
						{
							parameter =
							[
								new parameterForConfiguration
								{
									// The stored value's text is used as an expression, while Name
									// and Type below are wrapped as string literals.
									name = "Value",
									expr = data.Value.Value
								},
								new parameterForConfiguration
								{
									name = "Name",
									value = GpExpression.LiteralString(data.Key).Value
								},
								new parameterForConfiguration
								{
									name = "Type",
									value = GpExpression.LiteralString(type).Value
								}
							]
						}
					}
				]
			}
		};
	}
}
