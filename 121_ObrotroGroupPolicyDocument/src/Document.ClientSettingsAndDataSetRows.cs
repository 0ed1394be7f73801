/*
 * Adds client setting types, freeform filter settings and dataset columns and rows to the group
 * policy framework document held in GpfRootNode. ImportClientSettingType adds a FreeformSetting or
 * RegistrySetting type to the templates schema once, and CreateFilterClientSettings uses it to add
 * one freeform client setting per filter, each linked from the first group. Dataset columns and
 * rows share one column layout, which grows by four printer assignment columns when _isUsingPass
 * is set. Printer assignment rows combine the filter with a cached match expression. Each combined
 * expression is stored once in _expressions, and its position goes into the row's Expr column.
 */
using System.Collections;
using System.Collections.Concurrent;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reflection;
using System.Runtime.Versioning;
using System.Text;
using System.Xml.Serialization;

using Obrotro.Diagnostics.Tracing;
using Obrotro.GroupPolicy.Contracts;
using Obrotro.GroupPolicy.GpfxObjects;
using Obrotro.GroupPolicy.GpfxObjects.Contracts;
using Obrotro.GroupPolicy.GpfxObjects.Conversion;
using Obrotro.GroupPolicy.GpfxObjects.Definitions;
using Obrotro.GroupPolicy.GpfxObjects.Supports;
using Obrotro.GroupPolicy.GpfxUtils;
using Obrotro.GroupPolicy.XmlSchema;

namespace Obrotro.GroupPolicy.Document;

public partial class Document
{
    // Make the "Secret" input for upgrading from old, proprietary, pure REST documents.
    // the input is always named "RegistrySetting" and is allow even when CSEs are present
    private static inputForConfiguration CreateUpgradePathInput()
    {
        Log.Tracer.TraceInformation(TC.Method(), string.Empty);

        // Each of the six registry fields is passed through by an expression of the same name,
        // while Policy gets a constant literal string expression instead of a field reference.
        return new inputForConfiguration
        {
            name = "RegistrySetting",
            parameters = new parametersForConfiguration
            {
                parameter =
                [
                    new()
                    {
                        name = "Key",
                        expr = "Key"
                    },
                    new()
                    {
                        name = "Path",
                        expr = "Path"
                    },
                    new()
                    {
                        name = "Name",
                        expr = "Name"
                    },
                    new()
                    {
                        name = "Type",
                        expr = "Type"
                    },
                    new()
                    {
                        name = "Value",
                        expr = "Value"
                    },
                    new()
                    {
                        name = "Operation",
                        expr = "Operation"
                    },
                    new()
                    {
                        name = "Policy",
                        expr = GpExpression.LiteralString(string.Empty).Value,
                    }
                ]
            }
        };
    }

    // this only applies to 1902 versions of gpfx, but we don't know the version when this gets invoked, so just always
    // add this "extra" client setting type
    private clientSettingTypesClientSettingType CreateRegistrySettingType()
    {
        Log.Tracer.TraceInformation(TC.Method(), string.Empty);

        // The merge rule below calls RegistrySettingMerge, so that function is imported before the
        // type that refers to it is returned.
        ImportRegistrySettingMerge();

        return new()
        {
            name = "RegistrySetting",
            version = "3",
            progId = "FullArmor.GroupPolicyFramework.Examples.RegistrySetting",
            handlerContext = functionTypesFunctionTypeHandlerContext.Machine,
            inputTypes = new() { inputType = [CreateRegistryInputType()] },
            mergeRules = new()
            {
                type = logicalType.And,
                typeSpecified = true,
                mergeRule =
                [
                    new()
                    {
                        // Compares the Key, Path, Name and Operation of the higher and lower
                        // priority settings; with the And type, the one rule listed here is the
                        // whole merge condition.
                        expr =
                            "RegistrySettingMerge($high.Key,$high.Path,$high.Name,$high.Operation,$low.Key,$low.Path,$low.Name,$low.Operation)",
                    }
                ]
            },
            upgradePaths =
            [
                new()
                {
                    // Settings written as version 1 are upgraded to this version 3 type through
                    // the single input built by CreateUpgradePathInput.
                    fromVersion = "1",
                    inputs =
                    [
                        new()
                        {
                            input =
                            [
                                // create a specific input allowed for upgrading
                                CreateUpgradePathInput(),
                            ]
                        },
                    ]
                }
            ],
            gpoReport = CreateSettingGpoReport(),
            rsopReport = CreateSettingRsopReport()
        };
    }

    /// <summary>
    /// Returns the name produced by ImportGpfxTypeNamespace for the templates namespace, which
    /// callers join with ":" and the type name to make a qualified type reference; the type is
    /// added only on the first call for a given name.
    /// </summary>
    private string ImportClientSettingType(string cstName)
    {
        Log.Tracer.TraceInformation(TC.Method(), cstName);
        var importedName = ImportGpfxTypeNamespace(TemplatesGpfxNamespace);

        // First throws InvalidOperationException if no schema has the templates namespace, so the
        // import on the line above has to create it.
        var templatesNamespace = GpfRootNode.gpfSchemas.gpfSchema.First(s => s.@namespace == TemplatesGpfxNamespace);
        EnsureClientSettingTypes(templatesNamespace);

        // if we've already imported this client setting type, just return
        if (templatesNamespace.clientSettingTypes.clientSettingType.FirstOrDefault(t => t.name == cstName) != null)
        {
            // A repeated call finds the type by name and returns without importing the table types
            // or adding a second copy.
            Log.Tracer.TraceExit(TC.Method(), "found " + cstName + " " + importedName);
            return importedName;
        }

        // if we haven't yet imported the table types, do that now, because the merge is a table merge
        // this also ensures (for free) that we've ensured the Parameters node
        ImportTableTypesSchema();

        // FreeformSetting gets its own type instead of assuming the RegistrySetting type because RegistrySetting
        // doesn't work in new gpfx and most of the parameters of FreeformSetting were changed to be dynamic
        var settingTypes = templatesNamespace.clientSettingTypes.clientSettingType.ToList();
        // Only FreeFormSetting gets its own type; any other name adds the RegistrySetting type.
        // The array is copied to a list and back because the serialized node is a fixed-size
        // array.
        settingTypes.Add(cstName == FreeFormSetting ? CreateFreeFormSettingType() : CreateRegistrySettingType());
        templatesNamespace.clientSettingTypes.clientSettingType = settingTypes.ToArray();

        Log.Tracer.TraceExit(TC.Method(), importedName);
        return importedName;
    }

    /// <summary>
    /// The same text goes into exactly one of two fields: expr when isExpr is true, otherwise
    /// value.
    /// </summary>
    public static parameterForConfiguration CreateSettingInputParameter(string name, string value, bool isExpr)
    {
        Log.Tracer.TraceInformation(TC.Method(), $"{name} {value} {isExpr}");
        var parameterForConfiguration = new parameterForConfiguration { name = name };
        if (isExpr) { parameterForConfiguration.expr = value; }
        else { parameterForConfiguration.value = value; }
        return parameterForConfiguration;
    }

    // this is public to facilitate testing. This creates the the FreeformSetting input for a clientSetting assigned to a linked settings group
    public inputForConfiguration CreateSettingInputsArray(FilterProxy proxy)
    {
        Log.Tracer.TraceInformation(TC.Method(), string.Empty);

        // the if-then-else is used both by this class, and when dealing with registry settings that have their own filters
        ImportIfThenElseFunction();

        // Only the function that the filter type needs is imported: Sid imports SID membership,
        // IpRange imports the IP range test, and Ou imports both OU membership and CSE version.
        // Any other filter type gets only the if-then-else function.
        if (proxy.FilterType == FilterType.Sid)
        {
            ImportSidMembershipFunction();
        }
        else if (proxy.FilterType == FilterType.IpRange)
        {
            ImportIsIpInRangeFunction();
        }
        else if (proxy.FilterType == FilterType.Ou)
        {
            ImportOuMembershipFunction();
            ImportCseVersionFunction();
        }

        // Value carries the filter's boolean expression turned into a byte array expression and is
        // stored as an expression. Name and Type are literal string expressions stored as plain
        // values: the Base64 value and the filter type name.
        return new()
        {
            name = "Input",
            parameters = new()
            {
                parameter =
                [
                    CreateSettingInputParameter("Value", GpExpression.BoolToByteArray(proxy.Expression).Value, true),
                    CreateSettingInputParameter("Name", GpExpression.LiteralString(proxy.Base64Value).Value, false),
                    CreateSettingInputParameter("Type", GpExpression.LiteralString(proxy.FilterType.ToString()).Value, false),
                ]
            }
        };
    }

    // make a new clientSetting of the "FreeformSetting" type
    private setting CreateFreeformClientSetting(string policyName, string typeName, FilterProxy filter)
    {
        Log.Tracer.TraceInformation(TC.Method(), policyName + " " + typeName);
        // Version "1" and one input named "Input" make up the whole setting; its type is the
        // qualified name built by the caller.
        return new()
        {
            name = policyName,
            type = typeName,
            version = "1",
            inputs = new() { input = [CreateSettingInputsArray(filter)] }
        };
    }

    private void CreateFilterClientSettings(string policyName, IReadOnlyList<FilterProxy>? filters)
    {
        Log.Tracer.TraceInformation(TC.Method(), policyName);
        // A null list adds nothing, not even the setting type. An empty list still imports the
        // type and ensures the nodes but adds no settings.
        if (filters == null)
        {
            Log.Tracer.TraceExit(TC.Method(), "no filters");
            return;
        }

        // Gives a qualified type name, for example "<prefix>:FreeformSetting", where the prefix is
        // whatever ImportClientSettingType returned.
        var csType = ImportClientSettingType(FreeFormSetting) + ":" + FreeFormSetting;

        EnsureGpfSettingsNode(); // mainly so we have somewhere to store the new clientSettings
        EnsureLinkedSettings(); // we're going to be adding linkedSettings, so we need to make sure we have them

        // Both arrays are copied to lists so they can be appended to in the loop and then written
        // back as arrays.
        var clientSettings = GpfRootNode.settings.Items.ToList();
        var linkedSettings = GpfRootNode.groups.group[0].linkedSettings.Items.ToList();

        for (var i = 0; i < filters.Count; i++)
        {
            // a new clientSetting for every filter. They both include the policyName for an easy common prefix
            clientSettings.Add(CreateFreeformClientSetting($"{policyName}_{i}", csType, filters[i]));

            // a link from our only linkedSettings to the new clientSetting
            linkedSettings.Add(new groupsGroupLinkedSettingsClientSettingLink { name = $"{policyName}_{i}" });
        }

        // rebuild the settings node
        GpfRootNode.settings.Items = clientSettings.ToArray();
        // ItemsElementName must stay parallel to Items; it gets one clientSetting entry per
        // setting added to the rebuilt list, which has already been reassigned above.
        var clientItems = GpfRootNode.settings.ItemsElementName.ToList();
        // Example: with three filters, three clientSetting markers are appended, one for each
        // setting named policyName_0, policyName_1 and policyName_2, which keeps each name entry
        // at the same index as its item.
        clientItems.AddRange(Enumerable.Repeat(ItemsChoiceType1.clientSetting, filters.Count));
        GpfRootNode.settings.ItemsElementName = clientItems.ToArray();

        // Each new setting gets a link with the same name in the first group, so the settings
        // apply through that group.
        GpfRootNode.groups.group[0].linkedSettings.Items = linkedSettings.ToArray();
    }

    /// <summary>
    /// Column order and names must match the parameters built by CreateDataSetRowsForSetting and
    /// AddPrinterAssignmentPrinters. Seven registry columns are always present; Expr holds an index
    /// into _expressions.
    /// </summary>
    private IEnumerable<abstractDataSetColumnsColumn> CreateDataSetColumns()
    {
        Log.Tracer.TraceInformation(TC.Method(), string.Empty);

        var columns = new List<abstractDataSetColumnsColumn>
        {
            new()
            {
                name = "Policy",
                type = "string"
            },
            new()
            {
                name = "RegistryPath",
                type = "string"
            },
            new()
            {
                name = "Expr",
                type = "integer"
            },
            new()
            {
                name = "RegistryName",
                type = "string"
            },
            new()
            {
                name = "RegistryOperation",
                type = "integer"
            },
            new()
            {
                name = "RegistryType",
                type = "integer"
            },
            new()
            {
                name = "RegistryValue",
                type = "byteArray"
            },
        };

        // Without printer assignments the four extra columns are left out, and rows for this
        // document must then leave them out too, which CreateDataSetRowsForSetting does.
        if (!_isUsingPass)
        {
            Log.Tracer.TraceExit(TC.Method(), "no printer assignments");
            return columns;
        }

        columns.AddRange
        (
            [
                new()
                {
                    name = "PrinterAssignments_ClientName",
                    type = "string"
                },
                new()
                {
                    name = "PrinterAssignments_ClientIpStart",
                    type = "byteArray"
                },
                new()
                {
                    name = "PrinterAssignments_ClientIpEnd",
                    type = "byteArray"
                },
                new()
                {
                    name = "PrinterAssignments_InUse",
                    type = "integer"
                },
            ]
        );

        return columns;
    }

    /// <summary>
    /// Builds the match condition from the row's PrinterAssignments_InUse bit mask: bit 1 turns on
    /// the client name wildcard test and bit 2 the client IP range test, and either enabled test
    /// that passes makes the result true.
    /// </summary>
    private GpBoolean GetPrinterAssignmentExpression()
    {
        Log.Tracer.TraceInformation(TC.Method(), string.Empty);

        ImportIsIpInRangeFunction();
        ImportWildcardMatchFunction();
        ImportLogicBitAndFunction();

        // Bit 1 is on when BitAnd(1, InUse) is not zero; for example, InUse 3 gives 1 and turns on
        // the name test, while InUse 2 gives 0 and turns it off.
        var checkNameMask = GpExpression.NotEqual
        (
            (GpInteger)0,
            GpExpression.BitAnd((GpInteger)1, GpExpression.IntegerVar("PrinterAssignments_InUse"))
        );

        // The existence check sits in the same And as the match, so a client without a ClientName
        // registry value never passes the name branch.
        var checkNameValueExists = GpExpression.RegistryValueExists("ClientName");
        var checkName = GpExpression.WildcardMatch
        (
            GpExpression.StringVar("PrinterAssignments_ClientName"),
            (GpString)GpExpression.RegistryValue("ClientName")
        );

        var checkIpMask = GpExpression.NotEqual
        (
            (GpInteger)0,
            GpExpression.BitAnd((GpInteger)2, GpExpression.IntegerVar("PrinterAssignments_InUse"))
        );

        var checkIpValueExists = GpExpression.RegistryValueExists("ClientIP");
        var startIp = GpExpression.ByteArrayVar("PrinterAssignments_ClientIpStart");
        var endIp = GpExpression.ByteArrayVar("PrinterAssignments_ClientIpEnd");
        var checkIp = GpExpression.IsIpInRange
        (
            (GpString)GpExpression.RegistryValue("ClientIP"),
            startIp,
            endIp
        );

        // With InUse 0 both branches are false, so rows that carry 0 in this column never match
        // this expression.
        return GpExpression.Or
        (
            new[]
            {
                GpExpression.And(checkNameMask, checkNameValueExists, checkName),
                GpExpression.And(checkIpMask, checkIpValueExists, checkIp)
            }
        );
    }

    /// <summary>
    /// Built once and cached, so the three function imports inside GetPrinterAssignmentExpression
    /// run only on first access.
    /// </summary>
    private GpBoolean PassExpression => _passExpression ??= GetPrinterAssignmentExpression();

    /// <summary>
    /// Turns one printer dictionary into a row whose parameters follow the same order as the
    /// columns from CreateDataSetColumns with printer assignments on; exprIndex points into
    /// _expressions.
    /// </summary>
    private static abstractDataSetRowsRow AddPrinterAssignmentPrinters
    (
        IDictionary<string, object> printer,
        string policyName,
        SettingDefinition definition,
        int exprIndex
    )
    {
        Log.Tracer.TraceInformation(TC.Method(), $"{policyName} {exprIndex}");

        // The mask records which optional keys exist: ClientName sets bit 1 and ClientIpStart sets
        // bit 2, so a printer with only a client name gets 1 and one with both gets 3.
        var columnMask = 0;
        if (printer.TryGetValue("ClientName", out var clientName))
        {
            columnMask |= 1;
        }

        var ipBytesStart = Array.Empty<byte>();
        if (printer.TryGetValue("ClientIpStart", out var ipStart))
        {
            ipBytesStart = (byte[])printer["ClientIpEnd"];
            columnMask |= 2;
        }

        // When the key is missing, TryGetValue leaves ipStart null, and this gives the
        // ClientIpStart column an empty byte array instead.
        ipStart ??= Array.Empty<byte>();

        // RegistryOperation is stored as an enum member name and is written as its numeric value
        // in decimal text; Enum.Parse throws if the name is not defined.
        var regOp = ((int)Enum.Parse
            (typeof(RegistryOpCode), (string)printer["RegistryOperation"])).ToString();
        var regType = Enum.Parse(typeof(RegistryType), (string)printer["RegistryType"]);

        var parameters = new parameterForConfiguration[]
        {
            new()
            {
                name = "Policy",
                value = GpExpression.LiteralString(policyName).Value
            },
            new()
            {
                name = "RegistryPath",
                value = definition.QuotedRegKey
            },
            new()
            {
                name = "Expr",
                value = GpExpression.LiteralInteger(exprIndex).Value
            },
            new()
            {
                name = "RegistryName",
                value = GpExpression.LiteralString((string)printer["RegistryName"]).Value
            },
            new()
            {
                name = "RegistryOperation",
                value = regOp,
            },
            new()
            {
                name = "RegistryType",
                value = GpExpression.LiteralInteger((int)regType).Value
            },
            new()
            {
                name = "RegistryValue",
                value = GpExpression.LiteralByteArray((byte[])printer["RegistryValue"]).Value
            },
            new()
            {
                name = "PrinterAssignments_ClientName",
                value = GpExpression.LiteralString((string?)clientName ?? string.Empty).Value
            },
            new()
            {
                name = "PrinterAssignments_ClientIpStart",
                value = GpExpression.LiteralByteArray((byte[])ipStart).Value
            },
            new()
            {
                name = "PrinterAssignments_ClientIpEnd",
                value = GpExpression.LiteralByteArray(ipBytesStart).Value
            },
            new()
            {
                name = "PrinterAssignments_InUse",
                value = GpExpression.LiteralInteger(columnMask).Value
            }
        };

        return new()
        {
            parameters = new()
            {
                parameter = parameters.ToArray()
            }
        };
    }

    /// <summary>
    /// Produces one row per printer assignment. A null value or a missing setter method yields no
    /// rows, but a missing or null SerializeRows result throws.
    /// </summary>
    private IEnumerable<abstractDataSetRowsRow> CreatePrinterAssignmentRows
    (
        GpBoolean filterExpression,
        // technically, a definition must be a printer_assignments setting
        object? valueObject,
        string policyName,
        SettingProxy setting
    )
    {
        Log.Tracer.TraceInformation(TC.Method(), policyName);

        // printer assignments aren't really required (they're not as problematic as dynamic expressions with policy filters)
        if (valueObject == null)
        {
            Log.Tracer.TraceError(TC.Method(), "No value for printer assignment");
            return [];
        }

        // PrinterAssignmentSetting doesn't implement these methods (it's not in this assembly so it can't), so we have to use reflection,
        // mainly to avoid writing too much similar code and confusing ourselves
        var getMethod = valueObject.GetType().GetMethod("SetSerializedXml");
        if (getMethod == null)
        {
            Log.Tracer.TraceError(TC.Method(), "No SetSerializedXml " + setting.Definition.SettingName);
            return [];
        }

        var setMethod = valueObject.GetType().GetMethod("SetAssignments");
        if (setMethod == null)
        {
            Log.Tracer.TraceError(TC.Method(), "No SetAssignments " + setting.Definition.SettingName);
            return [];
        }

        // The stored registry bytes are decoded as UTF-16 text. SetSerializedXml's result is then
        // handed to SetAssignments, so the rows below come from the stored assignments.
        var oldValue = getMethod.Invoke(valueObject, [Encoding.Unicode.GetString(setting.RegistryValue)]);
        setMethod.Invoke(valueObject, [oldValue]);

        // this uses reflection too, but because it gets called multiple times in different conditions it didn't
        // seem worth it to add this method to the interface
        var printerAssignmentRows = valueObject.GetType().GetMethod("SerializeRows")?.Invoke(valueObject, null);
        // Here, unlike the earlier checks, the missing method is treated as fatal and not skipped
        // with an empty result.
        if (printerAssignmentRows == null)
        {
            Log.Tracer.TraceError(TC.Method(), "No SerializeRows method");
            throw new InvalidOperationException("Printer assignment setting has no SerializeRows method");
        }

        // The filter and the printer match condition must both hold; the combined expression text
        // is the key used to share one Expr index between rows.
        var expr = GpExpression.And(filterExpression, PassExpression).Value;
        var exprIndex = _expressions.IndexOf(expr);

        Log.Tracer.TraceInformation(TC.Method(), $"{expr} {exprIndex}");

        // A new expression is appended and takes the last index; for example, with two stored
        // expressions a new one gets index 2, while a repeated one reuses its earlier index.
        if (exprIndex == -1)
        {
            _expressions.Add(expr);
            exprIndex = _expressions.Count - 1;
        }

        var def = setting.Definition;

        var rows = new List<abstractDataSetRowsRow>();
        foreach (var printer in (IEnumerable)printerAssignmentRows)
        {
            // Every printer row gets the same policy name, registry key and Expr index; only the
            // printer's own fields differ.
            rows.Add(AddPrinterAssignmentPrinters((IDictionary<string, object>)printer, policyName, def, exprIndex));
        }

        return rows.ToArray();
    }

    private abstractDataSetRowsRow CreateDataSetRowsForSetting(
        string policyName,
        SettingProxy setting,
        int exprIndex)
    {
        Log.Tracer.TraceInformation(TC.Method(), $"{policyName} {exprIndex}");

        var def = setting.Definition;

        // Parameter names and order follow the columns from CreateDataSetColumns. RegistryName is
        // taken from the definition as given, while Policy and RegistryValue are wrapped as
        // literals.
        var parameters = new List<parameterForConfiguration>
        {
            new()
            {
                name = "Policy",
                value = GpExpression.LiteralString(policyName).Value
            },
            new()
            {
                name = "RegistryPath",
                value = def.QuotedRegKey
            },
            new()
            {
                name = "Expr",
                value = GpExpression.LiteralInteger(exprIndex).Value
            },
            new()
            {
                name = "RegistryName",
                value = def.RegistryName
            },
            new()
            {
                name = "RegistryOperation",
                value = ((int)def.RegistryOpCode).ToString(),
            },
            new()
            {
                name = "RegistryType",
                value = ((int)setting.RegistryType).ToString()
            },
            new()
            {
                name = "RegistryValue",
                value = GpExpression.LiteralByteArray(setting.RegistryValue).Value
            },
        };

        // With printer assignments on, plain settings still need the four extra columns. InUse 0
        // turns off both tests of the printer match expression for these rows.
        if (_isUsingPass)
        {
            parameters.AddRange(
               [
                   new()
                   {
                       name = "PrinterAssignments_ClientName",
                        value = GpExpression.LiteralString(string.Empty).Value
                    },
                   new()
                   {
                       name = "PrinterAssignments_ClientIpStart",
                       value = GpExpression.LiteralByteArray([]).Value
                    },
                   new()
                   {
                       name = "PrinterAssignments_ClientIpEnd",
                       value = GpExpression.LiteralByteArray([]).Value
                   },
                   new()
                   {
                       name = "PrinterAssignments_InUse",
                       value = 0.ToString(),
                   },
               ]
           );
        }

        return new()
        {
            parameters = new parametersForDataSetRow { parameter = parameters.ToArray() }
        };
    }

    /// <summary>
    /// MemberNotNull lets the compiler treat _gpfFunctions as non-null after this call. The map
    /// links each framework function name to the method that imports its definition; a duplicate
    /// key would make the initializer throw.
    /// </summary>
    [MemberNotNull(nameof(_gpfFunctions))]
    private void InitializeFunctionMap()
    {
        Log.Tracer.TraceInformation(TC.Method(), string.Empty);
        _gpfFunctions = new()
        {
            { "CurrentSession", ImportCurrentSessionFunction },
            { "WildcardMatch", ImportWildcardMatchFunction },
            { "IntToString", ImportIntToStringFunction },
            { "ByteArrayToString", ImportByteArrayToStringFunction },
            { "If", ImportIfThenElseFunction },
            { "ByteArrayToInt", ImportByteArrayToIntFunction },
            { "Length", ImportStringLengthFunction },
            { "IsStringInMultiString", ImportIsInMultiStringFunction },
            { "CseVersion", ImportCseVersionFunction },
            { "IntToByteArray", ImportIntToByteArrayFunction },
            { "StringToByteArray", ImportStringToByteArrayFunction },
            { "BitAnd", ImportLogicBitAndFunction }
        };
    }
}
