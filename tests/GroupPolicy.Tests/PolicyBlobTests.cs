/*
 * Builds policy blobs byte by byte and checks how BlobReader, PolicyFacade and FilterDetail read
 * them back. Policy and Filter make PolicyDetail and FilterDetail values with fresh GUIDs. Cabinet
 * serializes a policy list with PolicyDetail.Serializer, escapes it into the SerializedFilterSets
 * string of a policies.gpf document and packs that with MsZipCabinet. Blob puts a computer cabinet
 * and a user cabinet behind two length prefixes. ReadPolicies reads one cabinet, and ReadCombined
 * reads a whole blob and merges its two parts.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security;
using System.Text;
using System.Xml;
using Obrotro.GroupPolicy.Contracts;
using Obrotro.GroupPolicy.Document;
using Xunit;

namespace GroupPolicy.Tests;

public class PolicyBlobTests
{
    /// <summary>
    /// Filters becomes null rather than an empty array when none are given, and every policy gets
    /// one enabled setting under ICA\&lt;name&gt; whose value is the little-endian integer 1.
    /// </summary>
    private static PolicyDetail Policy(string name, int priority, params FilterDetail[] filters) => new()
    {
        PolicyGuid = Guid.NewGuid(),
        PolicyName = name,
        Priority = priority,
        Filters = filters.Length == 0 ? null : filters,
        Settings = new List<SettingDetail> { new() { RegistryPath = @"ICA\" + name, SettingState = 1, SettingValue = new byte[] { 1, 0, 0, 0 } } },
    };

    /// <summary>
    /// Filters go through FilterFacade with IsEnabled always true and IsAllowed defaulting to true.
    /// </summary>
    private static FilterDetail Filter(FilterType type, string data, bool allowed = true) =>
        new(new FilterFacade { FilterType = type, FilterGuid = Guid.NewGuid(), FilterData = data, IsAllowed = allowed, IsEnabled = true });

    /// <summary>policies.gpf as the document stores it: the policy list in the SerializedFilterSets string.</summary>
    private static byte[] Cabinet(params PolicyDetail[] policies)
    {
        // The list is written as XML text first, so that SecurityElement.Escape can turn its
        // markup into character data inside the <string> element instead of nested elements.
        var xml = new StringBuilder();
        using (var writer = XmlWriter.Create(xml))
        {
            PolicyDetail.Serializer.WriteObject(writer, policies.ToList());
        }

        var gpf = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n<gpfConfiguration namespace=\"Obrotro.Policy.Templates\" section=\"computer\" xmlns=\"http://www.fullarmor.com/GroupPolicyFramework/2008/01\">\n" +
                  "<groups><group><meta><string name=\"SerializedFilterSets\">" + SecurityElement.Escape(xml.ToString()) + "</string></meta></group></groups></gpfConfiguration>";
        return MsZipCabinet("policies.gpf", Encoding.UTF8.GetBytes(gpf));
    }

    /// <summary>A cabinet holding one file in one MSZIP data block ("CK" and a deflate stream).</summary>
    private static byte[] MsZipCabinet(string name, byte[] data)
    {
        var block = new MemoryStream();
        // The block payload is the two bytes "CK" followed by raw deflate output; leaveOpen is
        // true, and the DeflateStream is disposed before block.Length is read, so every compressed
        // byte has been flushed into block.
        block.Write("CK"u8);
        using (var deflate = new DeflateStream(block, CompressionLevel.Optimal, true))
        {
            deflate.Write(data);
        }

        // The cabinet stores the file name as null-terminated ASCII.
        var fileName = Encoding.ASCII.GetBytes(name + "\0");
        // The 36-byte header is followed by one 8-byte folder entry, so the file entry starts at
        // 44; the data block follows the file entry's 16 fixed bytes and the name. For
        // "policies.gpf\0", 13 bytes, that is 44 + 16 + 13 = 73.
        int filesAt = 36 + 8, dataAt = filesAt + 16 + fileName.Length;
        var cab = new MemoryStream();
        var w = new BinaryWriter(cab);
        // Header fields: signature, reserved, total cabinet size (dataAt plus the data block's
        // 8-byte header plus its payload), reserved, offset of the first file entry, reserved.
        w.Write("MSCF"u8); w.Write(0); w.Write(dataAt + 8 + (int)block.Length); w.Write(0); w.Write(filesAt); w.Write(0);
        // Minor version 3 and major version 1, one folder, one file, then zero flags, set id and
        // cabinet index.
        w.Write((byte)3); w.Write((byte)1); w.Write((ushort)1); w.Write((ushort)1); w.Write((ushort)0); w.Write((ushort)0); w.Write((ushort)0);
        // The folder entry points at the single data block and marks it MSZIP-compressed (type 1).
        w.Write(dataAt); w.Write((ushort)1); w.Write((ushort)1);
        // The file entry has its uncompressed size, offset 0 in folder 0, a zero date and time,
        // and the archive attribute 0x20, followed by the name.
        w.Write(data.Length); w.Write(0); w.Write((ushort)0); w.Write((ushort)0); w.Write((ushort)0); w.Write((ushort)0x20); w.Write(fileName);
        // The data block has a zero checksum and 16-bit compressed and uncompressed sizes, so both
        // the payload and the file must fit in 65535 bytes.
        w.Write(0); w.Write((ushort)block.Length); w.Write((ushort)data.Length); w.Write(block.ToArray());
        return cab.ToArray();
    }

    /// <summary>
    /// Layout: the computer part's length and the user part's length as two little-endian 32-bit
    /// ints, then the computer bytes, then the user bytes; two empty parts give 8 zero bytes.
    /// </summary>
    private static byte[] Blob(byte[] computer, byte[] user)
    {
        var blob = new MemoryStream();
        var w = new BinaryWriter(blob);
        w.Write(computer.Length);
        w.Write(user.Length);
        w.Write(computer);
        w.Write(user);
        return blob.ToArray();
    }

    [Fact]
    public void PolicyBlobIsReadIntoPoliciesWithTheirSettingsAndFilters()
    {
        var lab = Policy("Lab", 1, Filter(FilterType.ClientName, "LAB-*"));
        // Replaces the default ICA\Lab setting with a keep-alive value of 120, so the combined
        // read below can name it and decode it as "120".
        lab.Settings[0] = new() { RegistryPath = @"ICAPolicies\ICAKeepAliveTimeout", SettingState = 1, SettingValue = new byte[] { 120, 0, 0, 0 } };
        var cab = Cabinet(lab);

        // ReadPolicies on a single cabinet gives the stored PolicyDetail, with SettingValue as the
        // raw bytes.
        var detail = Assert.Single(BlobReader.ReadPolicies(cab));
        Assert.Equal("Lab", detail.PolicyName);
        var setting = Assert.Single(detail.Settings);
        Assert.Equal((@"ICAPolicies\ICAKeepAliveTimeout", 1), (setting.RegistryPath, setting.SettingState));
        Assert.Equal(new byte[] { 120, 0, 0, 0 }, setting.SettingValue);

        // The same policy object is changed and serialized again as the user part, so both parts
        // hold "Lab" and the combined read merges them into one policy carrying both settings, the
        // user's first.
        lab.Settings[0] = new() { RegistryPath = @"UXPolicies\LossTolerantThresholds", SettingState = 1, SettingValue = Encoding.Unicode.GetBytes("loss,10;latency,250;\0") };
        var user = Cabinet(lab);
        var policy = Assert.Single(BlobReader.ReadCombined(Blob(cab, user)));
        // IsEnabled comes back true although the detail never set it, and Priority 1 is kept as
        // given.
        Assert.Equal(("Lab", 1, true), (policy.PolicyName, policy.Priority, policy.IsEnabled));
        // The setting definitions (122's embedded .gpfx) name each setting found by its registry path and decode its value.
        Assert.Equal(new[] { ("LossTolerantThresholds", "loss,10;latency,250;"), ("IcaKeepAliveTimeout", "120") }, policy.Settings.Select(s => (s.SettingName, s.SettingValue)));
        var filter = Assert.Single(policy.Filters);
        Assert.Equal((FilterType.ClientName, "LAB-*", true, true), (filter.FilterType, filter.FilterData, filter.IsAllowed, filter.IsEnabled));
    }

    [Fact]
    public void BooleanSetFalseOverATrueDefaultStaysSetThroughTheDocument()
    {
        var facade = new PolicyFacade { PolicyName = "Lab", IsEnabled = true, Settings = new[] { new SettingFacade { SettingName = "SessionReliabilityConnections", SettingValue = "0" } } };

        // The facade goes to PolicyDetail and back to a PolicyFacade, which is where the stored
        // value is turned into a setting facade again.
        var setting = Assert.Single(new PolicyFacade(new PolicyDetail(facade)).Settings);

        // The value "0" comes back as "False" with UseDefault false, so the setting counts as
        // explicitly set.
        Assert.Equal((false, "False"), (setting.UseDefault, setting.SettingValue));
    }

    [Fact]
    public void UserAndComputerPartsMergeByNameAndUnsetPrioritiesGoLast()
    {
        var computer = Cabinet(Policy("Shared", 0, Filter(FilterType.DesktopKind, "Shared")), Policy("Machines", 5));
        var user = Cabinet(Policy("Shared", 0, Filter(FilterType.ClientIP, "10.0.0.*")), Policy("Users", 3));

        var policies = BlobReader.ReadCombined(Blob(computer, user));

        // Results are in ascending priority, and the Shared policy's priority 0 counts as unset
        // and becomes one past the highest set priority: max(3, 5) + 1 = 6.
        Assert.Equal(new[] { ("Users", 3), ("Machines", 5), ("Shared", 6) }, policies.Select(p => (p.PolicyName, p.Priority)));
        // The merged policy is the user copy: its filters, the computer copy adding only settings.
        Assert.Equal(FilterType.ClientIP, Assert.Single(policies[2].Filters).FilterType);
        // Two zero-length parts give an empty list, not an error.
        Assert.Empty(BlobReader.ReadCombined(Blob(Array.Empty<byte>(), Array.Empty<byte>())));
    }

    [Fact]
    public void CabinetWithoutPoliciesGpfGivesNoPolicies()
    {
        // A well-formed cabinet whose only file is not named policies.gpf gives no policies.
        Assert.Empty(BlobReader.ReadPolicies(MsZipCabinet("settings.gpf", Encoding.UTF8.GetBytes("<gpfConfiguration />"))));
    }

    [Fact]
    public void FiltersRoundTripThroughTheirEncodedForm()
    {
        var ou = Filter(FilterType.OU, "OU=Sales,DC=corp,DC=local", allowed: false);
        var kind = Filter(FilterType.DesktopKind, "sharedapp");

        ou.Comment = "Sales only";
        // EncodeData packs FilterData, IsAllowed, IsEnabled and Comment into Base64Data; a
        // FilterDetail given only FilterType and Base64Data restores all four with DecodeData.
        ou.EncodeData();
        var ouBack = new FilterDetail { FilterType = ou.FilterType, Base64Data = ou.Base64Data };
        ouBack.DecodeData();
        // kind is never encoded here, yet its Base64Data decodes, so the constructor taking a
        // FilterFacade has already filled it; the lower-case "sharedapp" comes back as
        // "SharedApp".
        var kindBack = new FilterDetail { FilterType = kind.FilterType, Base64Data = kind.Base64Data };
        kindBack.DecodeData();

        Assert.Equal(("OU=Sales,DC=corp,DC=local", false, true), (ouBack.FilterData, ouBack.IsAllowed, ouBack.IsEnabled));
        Assert.Equal("SharedApp", kindBack.FilterData);
        Assert.Equal("Sales only", ouBack.Comment);

        // A desktop group filter given a new group tests that group, not the first one.
        var group = Filter(FilterType.DesktopGroup, $"{{\"Server\":\"ddc\",\"Uuid\":\"{Guid.NewGuid()}\"}}");
        var uuid = Guid.NewGuid();
        group.FilterData = $"{{\"Server\":\"ddc\",\"Uuid\":\"{uuid}\"}}";
        // Re-encoding after FilterData changes is what makes ExpressionStatement use the second
        // uuid.
        group.EncodeData();
        Assert.Contains(uuid.ToString("D"), group.ExpressionStatement().Value);
        // DecodeData with no Base64Data throws ArgumentNullException.
        Assert.Throws<ArgumentNullException>(() => new FilterDetail { FilterType = "OU" }.DecodeData());
    }

    [Theory]
    [InlineData(FilterType.ClientIP, "10.0.0.0/24", true)]
    [InlineData(FilterType.ClientIP, "10.0.0.300", false)]
    [InlineData(FilterType.ClientIP, "::FFFF:0A00:0/120", true)]
    [InlineData(FilterType.ClientName, "lab 01", false)]
    [InlineData(FilterType.DesktopKind, "Public", false)]
    [InlineData(FilterType.OU, "Sales", false)]
    [InlineData(FilterType.DesktopGroup, "{\"Server\":\"ddc\",\"Id\":1}", false)]
    [InlineData(FilterType.AccessControl, " ", false)]
    [InlineData(FilterType.Default, "", true)]
    public void FilterDataIsCheckedByType(FilterType type, string data, bool valid)
    {
        // IsDataValid returns null when the data is valid and something non-null otherwise; for
        // example, octet 300 fails for ClientIP, a name with a space fails for ClientName, a blank
        // AccessControl fails, and Default accepts the empty string.
        Assert.Equal(valid, FilterDetail.IsDataValid(type, data) == null);
    }

    [Theory]
    [InlineData("10.1.32.0/20", "10.1.32.0", "10.1.47.255")]
    [InlineData("10.0.0.*", "10.0.0.0", "10.0.0.255")]
    [InlineData("10.0.0.5-10.0.0.9", "10.0.0.5", "10.0.0.9")]
    public void IpRangesParseIntoFirstAndLastAddress(string range, string first, string last)
    {
        FilterDetail.ParseIpRange(range, out var start, out var end);
        // start and end are sequences of octets, joined with dots for comparison.
        Assert.Equal((first, last), (string.Join(".", start), string.Join(".", end)));
    }
}
