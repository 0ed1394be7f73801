/*
 * Holds one group-policy filter and converts it between three shapes: the JSON or plain text kept
 * in FilterData, a base64 XML array of alternating keys and values kept in Base64Data, and policy
 * expressions built with GpExpression. EncodeData turns FilterData into Base64Data and DecodeData
 * reverses it. Both also refresh the private parsed object that ExpressionStatement reads for
 * access-control, desktop group and tag, OU and user filters. IsDataValid checks input per filter
 * type before encoding. RegistryValues and EvidenceExpression list the registry values each type
 * reads, and ParseIpRange turns client IP text into start and end address bytes.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.Serialization;
using System.Runtime.Versioning;
using System.Security.Principal;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Serialization;
using Obrotro.Diagnostics.Tracing;
using Obrotro.GroupPolicy.Contracts;
using Obrotro.GroupPolicy.Document.Resources;
using Microsoft.Win32;
using Newtonsoft.Json;

namespace Obrotro.GroupPolicy.Document;

/// <summary>
/// Only the name, type and base64 blob are data members, under the short names F, N, T and D.
/// Enabled state, mode, comment and the filter value travel inside Base64Data and are recovered
/// only by calling DecodeData.
/// </summary>
[SupportedOSPlatform("windows")]
[DataContract(Namespace = "", Name = "F")]
public class FilterDetail
{
    // for access control
    public enum AccessControlConnectionType
    {
        /// <summary>
        /// WithoutAccessGateway makes ToExpression match only when AGInUse is missing or zero;
        /// WithAccessGateway adds the farm and tag checks.
        /// </summary>
        WithAccessGateway,
        WithoutAccessGateway
    }

    // for desktop kind
    public enum DesktopKind
    {
        None,
        Private,
        Shared,
        PrivateApp,
        SharedApp
    }

    /// <summary>
    /// Stored as the Mode pair in Base64Data: IsAllowed true is written as Allow, and DecodeData
    /// maps only Allow back to true.
    /// </summary>
    public enum Mode
    {
        Allow,
        Deny
    }

    /// <summary>
    /// Used only in error messages for invalid desktop kinds; None is not listed.
    /// </summary>
    private static readonly string DesktopKinds = string.Join(", ", "Private", "PrivateApp", "Shared", "SharedApp");

    /// <summary>
    /// Every value placed in the key/value arrays must be one of these types, or the serializer
    /// cannot write it. DecodeData reads the same types back, so the XML holds the nested enums,
    /// not the contract enums.
    /// </summary>
    private static readonly XmlSerializer Serializer =
        new(typeof(object[]), new[]
        {
            typeof(string),
            typeof(bool),
            typeof(Mode),
            typeof(AccessControlConnectionType),
            typeof(DesktopKind),
            typeof(byte[]),
            typeof(Guid)
        });

    /// <summary>
    /// Parsed form of FilterData: an AccessControl, a ServerUuidPair, an LDAP path string, SID
    /// bytes, or the raw string for IP and name filters. It is set by EncodeData, DecodeData and
    /// the facade constructor, and ExpressionStatement throws when the object it needs is missing.
    /// </summary>
    private object _dataObject;

    /// <summary>
    /// Leaves every value unset; EncodeData or DecodeData must run before ExpressionStatement can
    /// use the parsed data.
    /// </summary>
    public FilterDetail()
    {
    }

    /// <summary>
    /// Trims the name and type, so a null name or type in the source throws NullReferenceException.
    /// The parsed object is shared by reference, so a mutable AccessControl, pair or SID array is
    /// the same instance in both copies.
    /// </summary>
    public FilterDetail(FilterDetail that)
    {
        FilterName = that.FilterName.Trim();
        FilterType = that.FilterType.Trim();
        FilterData = that.FilterData;
        Base64Data = that.Base64Data;
        IsAllowed = that.IsAllowed;
        IsEnabled = that.IsEnabled;
        _dataObject = that._dataObject;
    }

    /// <summary>
    /// Uses the filter GUID as the name, then encodes at once so Base64Data and the parsed object
    /// are ready. Exceptions from EncodeData or the JSON parse for malformed data propagate out of
    /// the constructor.
    /// </summary>
    public FilterDetail(FilterFacade filter)
    {
        var filterType = filter.FilterType;
        FilterType = filterType.ToString();
        FilterName = filter.FilterGuid.ToString();
        IsAllowed = filter.IsAllowed;
        IsEnabled = filter.IsEnabled;
        // Desktop group and tag values are parsed and then serialized again, so FilterData is
        // stored in one normalized JSON layout. EncodeData then parses the normalized value again,
        // so the parsed pair always follows FilterData.
        if (filterType is Contracts.FilterType.DesktopGroup or Contracts.FilterType.DesktopTag)
        {
            _dataObject = JsonConvert.DeserializeObject<ServerUuidPair>(filter.FilterData);
            FilterData = JsonConvert.SerializeObject(_dataObject);
        }
        else
        {
            FilterData = filter.FilterData;
        }

        EncodeData();
    }

    [DataMember(Name = "N")]
    public string FilterName { get; set; }

    [DataMember(Name = "T")]
    public string FilterType { get; set; }

    [DataMember(Name = "D")]
    public string Base64Data { get; set; }

    /// <summary>
    /// Returns null when the value is acceptable and a message otherwise. Exceptions from the
    /// parsers are caught and turned into messages instead of being thrown. Default accepts any
    /// value, even an empty one, and whitespace-only input counts as empty for every other type.
    /// </summary>
    public static string IsDataValid(FilterType filterType, string filterData)
    {
        Log.Tracer.TraceEntry(new TC(), $"{filterType} {filterData}");
        filterData = filterData?.Trim();
        if (filterType == Contracts.FilterType.Default)
        {
            return null;
        }

        if (string.IsNullOrEmpty(filterData))
        {
            return Messages.ErrorFilterValueEmpty;
        }

        switch (filterType)
        {
            case Contracts.FilterType.AccessControl:
                try
                {
                    // Strict settings reject JSON that has members AccessControl lacks, so a
                    // mistyped key fails here instead of being ignored.
                    JsonConvert.DeserializeObject<AccessControl>(filterData, new JsonSerializerSettings { MissingMemberHandling = MissingMemberHandling.Error });
                }
                catch (JsonException)
                {
                    return Messages.ErrorNotAccessControl(filterData, nameof(AccessControl.Connection), nameof(AccessControlConnectionType.WithAccessGateway), nameof(AccessControlConnectionType.WithoutAccessGateway), nameof(AccessControl.Condition), nameof(AccessControl.Gateway));
                }

                break;
            case Contracts.FilterType.ClientIP:
                try
                {
                    // A bad address or a non-numeric mask makes ParseIpRange throw, and the catch
                    // turns that into the range message.
                    ParseIpRange(filterData, out var start, out var end);
                    if (start == Array.Empty<byte>() || end == Array.Empty<byte>())
                    {
                        return Messages.ErrorNotIpAddressRange(filterData);
                    }
                }
                catch (Exception)
                {
                    return Messages.ErrorNotIpAddressRange(filterData);
                }

                break;
            case Contracts.FilterType.ClientName:
                // Accepts 1 to 255 characters, each a word character or one of the listed symbols.
                // ExpressionStatement later uses the value as a WildcardMatch pattern.
                if (!Regex.IsMatch(filterData, @"^[\w!@#$%^()\-'{}\.~*]{1,255}$"))
                {
                    return Messages.ErrorLongClientName(filterData);
                }

                break;
            case Contracts.FilterType.DesktopGroup:
            case Contracts.FilterType.DesktopTag:
                try
                {
                    // Only checks that the JSON parses strictly into a server and GUID.
                    ServerUuidPair.ValueToPair(filterData);
                }
                catch (Exception)
                {
                    return Messages.ErrorNotServerUuidPair(filterData, nameof(ServerUuidPair.Server), nameof(ServerUuidPair.Uuid));
                }

                break;
            case Contracts.FilterType.DesktopKind:
                // The comparison ignores case, so private is accepted; EncodeData repeats this
                // check and parses with ignoreCase.
                if (!Enum.GetNames(typeof(Contracts.DesktopKind)).Any(v => v.Equals(filterData, StringComparison.OrdinalIgnoreCase)))
                {
                    return Messages.ErrorNotDesktopKind(filterData, DesktopKinds);
                }

                break;
            case Contracts.FilterType.OU:
                // Escaped commas are replaced before splitting so they do not end an RDN, and each
                // RDN needs exactly one non-empty name and one non-empty value around '='.
                // Example: OU=Sales\,East,DC=corp gives OU=SalescommaEast and DC=corp, and both
                // pass.
                if (!filterData.Replace("\\,", "comma").Split(',').All(rdn =>
                    {
                        var pair = rdn.Split(new[] { '=' }, StringSplitOptions.RemoveEmptyEntries);
                        return pair.Length == 2 && Regex.IsMatch(pair[0], @"[A-Za-z][\w-]*|\d+(?:\.\d+)*");
                    }))
                {
                    return Messages.ErrorNotOrgUnitName(filterData);
                }

                break;
            case Contracts.FilterType.User:
                try
                {
                    // SecurityIdentifier rejects text that is not in SID string form, and that is
                    // the only test made here.
                    _ = new SecurityIdentifier(filterData);
                }
                catch (Exception)
                {
                    return Messages.ErrorNotSidString(filterData);
                }

                break;
            default:
                // BranchRepeater has no case here, so it is reported as an invalid filter type.
                return Messages.ErrorInvalidFilterType(filterType.ToString());
        }

        return null;
    }

    /// <summary>
    /// Compares the stored type name exactly, so a type string with different casing is not user
    /// mode.
    /// </summary>
    public bool IsUserMode =>
        FilterType is nameof(Contracts.FilterType.AccessControl) or nameof(Contracts.FilterType.BranchRepeater) or nameof(Contracts.FilterType.ClientIP) or nameof(Contracts.FilterType.ClientName) or nameof(Contracts.FilterType.User);

    /// <summary>
    /// Only the Default type is a singleton.
    /// </summary>
    public static bool IsSingleton(FilterType filterType)
    {
        return filterType == Contracts.FilterType.Default;
    }

    public bool IsAllowed { get; set; }
    public bool IsEnabled { get; set; }
    public string Comment { get; set; }

    public string FilterData { get; set; }

    /// <summary>
    /// Maps each registry value a filter type reads to its kind. OU and User get an empty map, and
    /// any other unlisted name, Default included, throws.
    /// </summary>
    public ConcurrentDictionary<string, RegistryValueKind> RegistryValues()
    {
        var registryValues = new ConcurrentDictionary<string, RegistryValueKind>();

        switch (FilterType)
        {
            case nameof(Contracts.FilterType.AccessControl):
                registryValues["AGInUse"] = RegistryValueKind.DWord;
                registryValues["AGFarm"] = RegistryValueKind.String;
                registryValues["AGTags"] = RegistryValueKind.MultiString;
                break;
            case nameof(Contracts.FilterType.BranchRepeater):
                registryValues["WanScalersPresent"] = RegistryValueKind.DWord;
                break;
            case nameof(Contracts.FilterType.ClientIP):
                registryValues["ClientIP"] = RegistryValueKind.String;
                break;
            case nameof(Contracts.FilterType.ClientName):
                registryValues["ClientName"] = RegistryValueKind.String;
                break;
            case nameof(Contracts.FilterType.DesktopGroup):
                registryValues["DesktopGroup"] = RegistryValueKind.String;
                break;
            case nameof(Contracts.FilterType.DesktopKind):
                registryValues["DesktopKind"] = RegistryValueKind.String;
                break;
            case nameof(Contracts.FilterType.DesktopTag):
                registryValues["DesktopTags"] = RegistryValueKind.MultiString;
                break;
            case nameof(Contracts.FilterType.OU):
            case nameof(Contracts.FilterType.User):
                Log.Tracer.TraceInformation(new TC(), FilterType + " needs no registry");
                break;
            default:
                throw new InvalidOperationException("Unknown filter type " + FilterType);
        }

        return registryValues;
    }

    /// <summary>
    /// For each registry value, builds an expression that yields its contents, or an empty byte
    /// array when it is absent. Keys match RegistryValues except for BranchRepeater, whose entry is
    /// keyed BranchRepeater while it reads WanScalersPresent.
    /// </summary>
    public ConcurrentDictionary<string, GpByteArray> EvidenceExpression()
    {
        Log.Tracer.TraceEntry(new TC(), nameof(EvidenceExpression));
        var evidenceResult = new ConcurrentDictionary<string, GpByteArray>();
        switch (FilterType)
        {
            case nameof(Contracts.FilterType.AccessControl):
                evidenceResult["AGInUse"] = GpExpression.If(GpExpression.RegistryValueExists("AGInUse"),
                    GpExpression.RegistryValue("AGInUse"), GpByteArray.Empty);
                evidenceResult["AGFarm"] = GpExpression.If(GpExpression.RegistryValueExists("AGFarm"),
                    GpExpression.RegistryValue("AGFarm"), GpByteArray.Empty);
                evidenceResult["AGTags"] = GpExpression.If(GpExpression.RegistryValueExists("AGTags"),
                    GpExpression.RegistryValue("AGTags"), GpByteArray.Empty);
                break;
            case nameof(Contracts.FilterType.BranchRepeater):
                evidenceResult["BranchRepeater"] = GpExpression.If(
                    GpExpression.RegistryValueExists("WanScalersPresent"),
                    GpExpression.RegistryValue("WanScalersPresent"), GpByteArray.Empty);
                break;
            case nameof(Contracts.FilterType.ClientIP):
                evidenceResult["ClientIP"] = GpExpression.If(GpExpression.RegistryValueExists("ClientIP"), GpExpression.RegistryValue("ClientIP"), GpByteArray.Empty);
                break;
            case nameof(Contracts.FilterType.ClientName):
                evidenceResult["ClientName"] =
                    GpExpression.If(GpExpression.RegistryValueExists("ClientName"),
                        GpExpression.RegistryValue("ClientName"), GpByteArray.Empty);
                break;
            case nameof(Contracts.FilterType.DesktopGroup):
                evidenceResult["DesktopGroup"] =
                    GpExpression.If(GpExpression.RegistryValueExists("DesktopGroup"),
                        GpExpression.RegistryValue("DesktopGroup"), GpByteArray.Empty);
                break;
            case nameof(Contracts.FilterType.DesktopKind):
                evidenceResult["DesktopKind"] =
                    GpExpression.If(GpExpression.RegistryValueExists("DesktopKind"),
                        GpExpression.RegistryValue("DesktopKind"), GpByteArray.Empty);
                break;
            case nameof(Contracts.FilterType.DesktopTag):
                evidenceResult["DesktopTags"] =
                    GpExpression.If(GpExpression.RegistryValueExists("DesktopTags"),
                        GpExpression.RegistryValue("DesktopTags"), GpByteArray.Empty);
                break;
            case nameof(Contracts.FilterType.User):
            case nameof(Contracts.FilterType.OU):
                Log.Tracer.TraceInformation(new TC(), FilterType + " needs no expression");
                break;
            default:
                throw new InvalidOperationException("Unknown filter type " + FilterType);
        }

        return evidenceResult;
    }

    /// <summary>
    /// Builds the match condition for the filter. AccessControl, DesktopGroup, DesktopTag, OU and
    /// User read the parsed object, so EncodeData or DecodeData must have run first. ClientIP
    /// re-parses FilterData on each call, while ClientName and DesktopKind use FilterData directly.
    /// </summary>
    public GpBoolean ExpressionStatement()
    {
        switch (FilterType)
        {
            case nameof(Contracts.FilterType.AccessControl):
                if (_dataObject is not AccessControl accessControl)
                {
                    throw new InvalidOperationException(Messages.ErrorNotAccessControl(FilterData,
                        nameof(AccessControl.Connection),
                        nameof(AccessControlConnectionType.WithAccessGateway),
                        nameof(AccessControlConnectionType.WithoutAccessGateway), nameof(AccessControl.Condition),
                        nameof(AccessControl.Gateway)));
                }

                return accessControl.ToExpression();

            case nameof(Contracts.FilterType.BranchRepeater):
                // Matches only when WanScalersPresent exists and is non-zero; the existence test
                // comes first in the And.
                return GpExpression.And(
                    GpExpression.RegistryValueExists("WanScalersPresent"),
                    GpExpression.NotEqual((GpInteger)GpExpression.RegistryValue("WanScalersPresent"), 0));

            case nameof(Contracts.FilterType.ClientIP):
                ParseIpRange(FilterData, out var start, out var end);
                return GpExpression.RegistryEqual("ClientIP", GpExpression.IsIpInRange((GpString)GpExpression.RegistryValue("ClientIP"), (GpByteArray)start, (GpByteArray)end));
            case nameof(Contracts.FilterType.ClientName):
                return GpExpression.RegistryEqual("ClientName", GpExpression.WildcardMatch((GpString)FilterData, (GpString)GpExpression.RegistryValue("ClientName")));
            case nameof(Contracts.FilterType.DesktopGroup):
                if (_dataObject is not ServerUuidPair serverAndUuid)
                {
                    throw new InvalidOperationException(Messages.ErrorNotServerUuidPair(FilterData, nameof(ServerUuidPair.Server), nameof(ServerUuidPair.Uuid)));
                }

                return GpExpression.RegistryEqual("DesktopGroup",
                    GpExpression.Equal((GpString)serverAndUuid.Uuid.ToString("D"),
                        (GpString)GpExpression.RegistryValue("DesktopGroup")));

            case nameof(Contracts.FilterType.DesktopKind):
                return GpExpression.RegistryEqual("DesktopKind",
                    GpExpression.Equal((GpString)GpExpression.RegistryValue("DesktopKind"), (GpString)FilterData));

            case nameof(Contracts.FilterType.DesktopTag):
                if (_dataObject is not ServerUuidPair tagServerAndUuid)
                {
                    throw new InvalidOperationException(Messages.ErrorNotServerUuidPair(FilterData, nameof(ServerUuidPair.Server), nameof(ServerUuidPair.Uuid)));
                }

                return GpExpression.RegistryEqual("DesktopTags",
                    GpExpression.IsInMultistring(GpExpression.RegistryValue("DesktopTags"),
                        tagServerAndUuid.Uuid.ToString("D"), false));

            case nameof(Contracts.FilterType.OU):
                if (_dataObject is not string dn)
                {
                    throw new InvalidOperationException(Messages.ErrorNotOrgUnitName(FilterData));
                }

                // Requires CseVersion above 1 as well as membership in the LDAP path set by
                // EncodeData or DecodeData.
                return GpExpression.And(GpExpression.GreaterThan(GpExpression.CseVersion(), 1),
                    GpExpression.CheckOuMembership(dn));

            case nameof(Contracts.FilterType.User):
                if (_dataObject is not byte[] buffer)
                {
                    throw new InvalidOperationException(Messages.ErrorNotUserOrGroup(FilterData));
                }

                // The buffer holds the binary SID from GetBinaryForm in EncodeData or from the
                // SidArray pair in DecodeData.
                return GpExpression.CheckSidMembership(buffer);

            default:
                throw new InvalidOperationException("Unknown filter type " + FilterType);
        }
    }

    /// <summary>
    /// Serializes the common pairs and the type-specific pairs as one object array into XML,
    /// base64-encodes the result into Base64Data and returns it, refreshing _dataObject on the way.
    /// BranchRepeater, and any type without a case, stores only the common pairs, and DesktopKind
    /// leaves _dataObject as it was.
    /// </summary>
    internal string EncodeData()
    {
        Log.Tracer.TraceEntry(new TC(), FilterType + " " + FilterName);

        using var memoryStream = new MemoryStream();
        // The output holds only the serialized array, with no XML declaration in front.
        var settings = new XmlWriterSettings
        {
            ConformanceLevel = ConformanceLevel.Document,
            OmitXmlDeclaration = true
        };
        using var writer = XmlWriter.Create(memoryStream, settings);

        // Keys and values alternate, so DecodeData reads even positions as keys. Comment may be
        // null, and Name is written but DecodeData does not read it back.
        var pairs =
            new List<object> { "Name", FilterName, "Enabled", IsEnabled, "Mode", IsAllowed ? Mode.Allow : Mode.Deny, "Comment", Comment };
        switch (FilterType)
        {
            case nameof(Contracts.FilterType.AccessControl):
                // JSON errors in FilterData throw here, before anything is written.
                _dataObject = JsonConvert.DeserializeObject<AccessControl>(FilterData);
                pairs.AddRange(AccessControl.EncodeValue(FilterData));
                break;

            case nameof(Contracts.FilterType.ClientIP):
            case nameof(Contracts.FilterType.ClientName):
                // For IP and name filters the string itself is stored; ExpressionStatement does
                // not read it.
                _dataObject = FilterData;
                pairs.AddRange(
                    new List<object>
                    {
                        "FilterValue",
                        FilterData
                    });
                break;
            case nameof(Contracts.FilterType.DesktopTag):
            case nameof(Contracts.FilterType.DesktopGroup):
                // The value is parsed every time, so the pair always follows the current FilterData.
                _dataObject = ServerUuidPair.ValueToPair(FilterData);
                pairs.AddRange(ServerUuidPair.ValueToList(FilterData));
                break;
            case nameof(Contracts.FilterType.DesktopKind):
                if (!Enum.GetNames(typeof(Contracts.DesktopKind)).Any(v => v.Equals(FilterData, StringComparison.OrdinalIgnoreCase)))
                {
                    throw new ArgumentException(Messages.ErrorNotDesktopKind(FilterData, DesktopKinds));
                }

                // Parses into the nested DesktopKind, one of the extra types of the serializer, so
                // the Kind pair round-trips as an enum; for example, sharedapp becomes SharedApp.
                var kind = Enum.Parse(typeof(DesktopKind), FilterData, true);
                pairs.AddRange(new List<object> { "Kind", kind });
                break;
            case nameof(Contracts.FilterType.OU):
                _dataObject = "LDAP://" + FilterData;
                pairs.AddRange(EncodeOuPath(FilterData));
                break;
            case nameof(Contracts.FilterType.User):
                // SID text that is not valid throws here. CheckSidMembership and the SidArray pair
                // both use the binary form.
                var sid = new SecurityIdentifier(FilterData);
                var sidArray = new byte[sid.BinaryLength];
                sid.GetBinaryForm(sidArray, 0);
                _dataObject = sidArray;
                pairs.AddRange(
                    new List<object>
                    {
                        "SidArray",
                        sidArray
                    }
                );
                break;
        }

        Serializer.Serialize(writer, pairs.ToArray());
        // The writer buffers output and is disposed only when the method ends, so it is flushed
        // before the bytes of the stream are read.
        writer.Flush();
        Base64Data = Convert.ToBase64String(memoryStream.ToArray());
        Log.Tracer.TraceExit(new TC(), "Done");
        return Base64Data;
    }

    private static IEnumerable<object> EncodeOuPath(string value)
    {
        if (string.IsNullOrEmpty(value))
        {
            throw new ArgumentNullException(nameof(value));
        }

        var dn = value.StartsWith("LDAP://", StringComparison.InvariantCultureIgnoreCase)
            ? value
            : "LDAP://" + value;
        value = dn.Remove(0, "LDAP://".Length);
        var index = value.IndexOf('/');
        // A slash at the very start or end is kept, so text is cut only when something stands
        // before the slash and something after it.
        if (index > 0 && index < value.Length - 1)
        {
            value = value.Remove(0, index + 1);
        }

        return new List<object>
        {
            "DN",
            dn,
            "FilterValue",
            value
        };
    }

    /// <summary>
    /// Restores enabled state, mode, comment, FilterData and the parsed object from Base64Data.
    /// FilterType must already be set, since it selects the branch. A missing Enabled, Mode or
    /// type-specific key throws KeyNotFoundException from the dictionary.
    /// </summary>
    public void DecodeData()
    {
        Log.Tracer.TraceEntry(new TC(), FilterType + " " + Base64Data);
        if (string.IsNullOrEmpty(Base64Data))
        {
            Log.Tracer.TraceError(new TC(), "Filter data is empty");
            throw new ArgumentNullException(Messages.ErrorFilterDataIsEmpty);
        }

        var pairs = new ConcurrentDictionary<string, object>();
        try
        {
            using var stream = new MemoryStream(Convert.FromBase64String(Base64Data));
            // External resources are not resolved while the XML is read.
            using var reader = XmlReader.Create(stream, new XmlReaderSettings { XmlResolver = null });
            var keysAndValues = (object[])Serializer.Deserialize(reader);
            // Keys sit at even positions, each followed by its value. A repeated key keeps its
            // last value, and an odd-length array throws inside the try, which logs the error and
            // rethrows.
            for (var index = 0; index < keysAndValues.Length; index += 2)
            {
                pairs[(string)keysAndValues[index]] = keysAndValues[index + 1];
            }
        }
        catch (Exception ex)
        {
            Log.Tracer.TraceError(new TC(), ex.Message);
            throw;
        }

        IsEnabled = (bool)pairs["Enabled"];
        // Comment is optional; when the key is absent it becomes null.
        Comment = pairs.TryGetValue("Comment", out var comment) ? (string)comment : null;
        IsAllowed = (Mode)pairs["Mode"] == Mode.Allow;
        switch (FilterType)
        {
            case nameof(Contracts.FilterType.AccessControl):
                // FilterData is rebuilt from the decoded object, so its JSON layout comes from the
                // serializer and not from any earlier text.
                _dataObject = new AccessControl(pairs);
                FilterData = JsonConvert.SerializeObject(_dataObject);
                break;
            case nameof(Contracts.FilterType.ClientIP):
            case nameof(Contracts.FilterType.ClientName):
                FilterData = (string)pairs["FilterValue"];
                break;
            case nameof(Contracts.FilterType.DesktopTag):
            case nameof(Contracts.FilterType.DesktopGroup):
                _dataObject = new ServerUuidPair(pairs);
                FilterData = JsonConvert.SerializeObject(_dataObject);
                break;
            case nameof(Contracts.FilterType.DesktopKind):
                FilterData = ((DesktopKind)pairs["Kind"]).ToString();
                break;
            case nameof(Contracts.FilterType.OU):
                _dataObject = (string)pairs["DN"];
                FilterData = ((string)_dataObject).StartsWith("LDAP://") ? ((string)_dataObject).Substring(7) : (string)_dataObject;
                break;
            case nameof(Contracts.FilterType.User):
                _dataObject = (byte[])pairs["SidArray"];
                // A null SidArray decodes to the null SID string S-1-0-0 while _dataObject stays
                // null, so ExpressionStatement then throws for this filter because it needs the
                // byte array.
                FilterData = _dataObject != null ? new SecurityIdentifier((byte[])_dataObject, 0).ToString() : new SecurityIdentifier(WellKnownSidType.NullSid, null).ToString();
                break;
            // BranchRepeater carries nothing beyond the common pairs.
            case nameof(Contracts.FilterType.BranchRepeater):
                break;
            // Unknown types are only logged, and FilterData keeps whatever it held.
            default:
                Log.Tracer.TraceError(new TC(), "Unsupported filter type: " + FilterType);
                break;
        }
    }

    private static byte[] IpAddressToBytes(string address)
    {
        return IPAddress.Parse(address).GetAddressBytes();
    }

    private static byte[] IpAddressFloor(byte[] address, int mask)
    {
        return IpAddressMask(address, mask / 8, b => b & (0xff << (8 - mask % 8)), 0);
    }

    private static byte[] IpAddressCeiling(byte[] address, int mask)
    {
        return IpAddressMask(address, mask / 8, b => b | (0xff >> mask % 8), 0xff);
    }

    /// <summary>
    /// A whole-byte count beyond the address length throws. A count equal to the length, such as
    /// mask 32 for IPv4 or 128 for IPv6, returns an exact copy.
    /// </summary>
    private static byte[] IpAddressMask(byte[] address, int length, Func<byte, int> maskMiddle, byte fill)
    {
        if (length > address.Length)
        {
            throw new ArgumentOutOfRangeException(Messages.ErrorSubnetMaskTooBig);
        }

        var masked = new byte[address.Length];
        Array.Copy(address, masked, length);
        if (length >= masked.Length)
        {
            return masked;
        }

        masked[length] = (byte)maskMiddle(address[length]);
        for (var i = length + 1; i < masked.Length; ++i)
        {
            masked[i] = fill;
        }

        return masked;
    }

    /// <summary>
    /// Tries these forms in order: empty text, which gives empty arrays; CIDR with '/'; any text
    /// with ':' as one IPv6 address; a start-end pair with '-'; a '*' wildcard; and finally one
    /// address. Results are 4 bytes for IPv4 and 16 for IPv6, and parse errors throw.
    /// </summary>
    public static void ParseIpRange(string range, out byte[] start, out byte[] end)
    {
        if (string.IsNullOrEmpty(range))
        {
            start = Array.Empty<byte>();
            end = Array.Empty<byte>();
            return;
        }

        var pos = range.IndexOf('/');
        // The '/' test comes before the ':' test, so IPv6 CIDR text is masked instead of being
        // parsed as one address.
        if (pos != -1)
        {
            var mask = int.Parse(range.Substring(pos + 1));
            start = IpAddressToBytes(range.Substring(0, pos));
            start = IpAddressFloor(start, mask);
            end = IpAddressCeiling(start, mask);
            return;
        }

        // IPv6 text without a mask is always treated as a single address.
        if (range.Contains(':'))
        {
            start = IpAddressToBytes(range);
            end = start;
            return;
        }

        pos = range.IndexOf('-');
        if (pos != -1)
        {
            start = IpAddressToBytes(range.Substring(0, pos));
            end = IpAddressToBytes(range.Substring(pos + 1));
            return;
        }

        if (range.Contains('*'))
        {
            start = IpAddressToBytes(range.Replace('*', '0'));
            end = IpAddressToBytes(range.Replace("*", "255"));
            return;
        }

        start = IpAddressToBytes(range);
        end = start;
    }

    /// <summary>
    /// JSON form of an access-control filter; the connection type is written as its enum name.
    /// </summary>
    public class AccessControl
    {
        public AccessControl()
        {
        }

        /// <summary>
        /// Reads the pairs written by EncodeValue. ConnectionType may come back as the enum or as
        /// its name, and both are accepted.
        /// </summary>
        internal AccessControl(IReadOnlyDictionary<string, object> pairs)
        {
            var connectionType = pairs["ConnectionType"];
            if (connectionType is string connectionTypeName)
            {
                Connection = (AccessControlConnectionType)Enum.Parse(typeof(AccessControlConnectionType), connectionTypeName);
            }
            else
            {
                Connection = (AccessControlConnectionType)connectionType;
            }

            Condition = (string)pairs["AccessCondition"];
            Gateway = (string)pairs["AccessGatewayFarm"];
        }

        [DataMember(Name = "ConnectionType")]
        [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public AccessControlConnectionType Connection { get; set; }

        [DataMember(Name = "AccessCondition")]
        public string Condition { get; set; }

        [DataMember(Name = "AccessGatewayFarm")]
        public string Gateway { get; set; }

        /// <summary>
        /// Turns the FilterData JSON into the ConnectionType, AccessGatewayFarm and AccessCondition
        /// pairs. A JSON null throws ArgumentException and malformed JSON throws from the parser.
        /// The order of the pairs does not matter, because DecodeData looks keys up by name.
        /// </summary>
        internal static List<object> EncodeValue(string value)
        {
            var accessControl = JsonConvert.DeserializeObject<AccessControl>(value);

            if (accessControl == null)
            {
                throw new ArgumentException(Messages.ErrorNotAccessControl(value, nameof(Connection),
                    nameof(AccessControlConnectionType.WithAccessGateway),
                    nameof(AccessControlConnectionType.WithoutAccessGateway), nameof(Condition), nameof(Gateway)));
            }

            return new List<object>
            {
                "ConnectionType",
                accessControl.Connection,
                "AccessGatewayFarm",
                accessControl.Gateway,
                "AccessCondition",
                accessControl.Condition
            };
        }

        /// <summary>
        /// WithoutAccessGateway matches when AGInUse is absent or 0. Otherwise AGInUse, AGFarm and
        /// AGTags must all exist with AGInUse non-zero, and a Gateway or Condition of * adds no
        /// check. Example: Gateway * with Condition Tag1 gives five conditions.
        /// </summary>
        internal GpBoolean ToExpression()
        {
            if (Connection == AccessControlConnectionType.WithoutAccessGateway)
            {
                return GpExpression.Or(
                    GpExpression.Not(GpExpression.RegistryValueExists("AGInUse")),
                    GpExpression.Equal((GpInteger)GpExpression.RegistryValue("AGInUse"), 0));
            }

            var conditions = new List<GpBoolean>
            {
                GpExpression.RegistryValueExists("AGInUse"),
                GpExpression.RegistryValueExists("AGFarm"),
                GpExpression.RegistryValueExists("AGTags"),
                GpExpression.Not(GpExpression.Equal((GpInteger)GpExpression.RegistryValue("AGInUse"), 0))
            };
            if (Gateway != "*")
            {
                conditions.Add(GpExpression.Equal((GpString)Gateway, (GpString)GpExpression.RegistryValue("AGFarm")));
            }

            if (Condition != "*")
            {
                conditions.Add(GpExpression.IsInMultistring(GpExpression.RegistryValue("AGTags"), Condition, true));
            }

            return GpExpression.And(conditions);
        }
    }

    /// <summary>
    /// JSON form of desktop group and tag filters; in the XML pairs, Server is stored as
    /// AdminAddress and Uuid as Uuid.
    /// </summary>
    public class ServerUuidPair
    {
        public ServerUuidPair()
        {
        }

        /// <summary>
        /// Reads the AdminAddress and Uuid pairs that ValueToList writes.
        /// </summary>
        internal ServerUuidPair(IReadOnlyDictionary<string, object> pairs)
        {
            Server = (string)pairs["AdminAddress"];
            Uuid = (Guid)pairs["Uuid"];
        }

        public string Server { get; set; }

        public Guid Uuid { get; set; }

        /// <summary>
        /// A lenient parse that ignores unknown JSON members, unlike ValueToPair; a JSON null
        /// throws ArgumentException.
        /// </summary>
        internal static List<object> ValueToList(string value)
        {
            var serverUuidPair = JsonConvert.DeserializeObject<ServerUuidPair>(value);
            if (serverUuidPair == null)
            {
                throw new ArgumentException(Messages.ErrorNotServerUuidPair(value, nameof(Server), nameof(Uuid)));
            }

            return new List<object> { "AdminAddress", serverUuidPair.Server, "Uuid", serverUuidPair.Uuid };
        }

        /// <summary>
        /// A strict parse in which unknown members or any other parse failure become an
        /// ArgumentException with the pair message; IsDataValid relies on this throw to reject
        /// input.
        /// </summary>
        public static ServerUuidPair ValueToPair(string filterData)
        {
            try
            {
                return JsonConvert.DeserializeObject<ServerUuidPair>(filterData, new JsonSerializerSettings { MissingMemberHandling = MissingMemberHandling.Error });
            }
            catch (Exception)
            {
                throw new ArgumentException(Messages.ErrorNotServerUuidPair(filterData, nameof(Server), nameof(Uuid)));
            }
        }
    }
}
