// Stand-in for the controller services (not in the repo): the Analytics service the Analytics snap-in (004)
// calls at Obrotro/Analytics/v1 (contract IAnalytics). It holds one site. The real service's rules are not in
// the repo; the stand-in keeps these plain ones:
// - the site's unique token is made (32 random bytes, base64) when the service starts and never changes;
//   the site starts enabled, with no data definition;
// - SetSite takes Enabled when it is given; the token and the data definition version are the service's own;
// - GetSite tells the data definition version only when asked;
// - a data definition is a JSON object {"Version": "...", "Definition": "<text>", "Signature": "<base64 of
//   the SHA-256 of the Definition text in UTF-8>"}; one that cannot be parsed, lacks a part, has a version
//   that is not a version number, or whose signature does not match is refused and changes nothing; the
//   version of an accepted one becomes the site's data definition version.
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using ControllerStandIn.Engine;
using Obrotro.Analytics.Sdk;
using Obrotro.Fma.Sdk.CommonCmdlets;

namespace ControllerStandIn.Analytics;

public static class AnalyticsService
{
    /// <summary>The Analytics service, ready to be listed in <see cref="Contracts.Services"/>.</summary>
    public static ServedService Create()
    {
        Shared.ContractSerializers.Register();
        return new ServedService("Analytics", null)
            .At<IAnalytics>("Obrotro/Analytics/v1")
            .Handler(_ => new AnalyticsHandler());
    }
}

public sealed class AnalyticsHandler
{
    private readonly Site site = new() { UniqueToken = Convert.ToBase64String(RandomNumberGenerator.GetBytes(32)), Enabled = true };

    private static ReturnRecord Record(Enum code, params string[] items) => Records.Of(code, items);

    public ReturnRecord GetSite(out Site site, bool withDataDefinitionVersion)
    {
        site = new Site { UniqueToken = this.site.UniqueToken, Enabled = this.site.Enabled, DataDefinitionVersion = withDataDefinitionVersion ? this.site.DataDefinitionVersion : null };
        return ReturnRecord.CreateRecord(ReturnCode.Success);
    }

    public ReturnRecord SetSite(Guid? loggingId, Site site)
    {
        if (site == null)
        {
            return Record(ReturnCode.InvalidParameter, "No site given.");
        }

        this.site.Enabled = site.Enabled ?? this.site.Enabled;
        return ReturnRecord.CreateRecord(ReturnCode.Success);
    }

    public ReturnRecord ImportDataDefinition(Guid? loggingId, string dataDefinition)
    {
        string version, definition, signature;
        try
        {
            using var document = JsonDocument.Parse(dataDefinition ?? string.Empty);
            var root = document.RootElement;
            version = root.GetProperty("Version").GetString();
            definition = root.GetProperty("Definition").GetString();
            signature = root.GetProperty("Signature").GetString();
        }
        catch (Exception e) when (e is JsonException or KeyNotFoundException or InvalidOperationException)
        {
            return Record(ReturnCode.DataformatInvalid, "The data definition cannot be parsed: " + e.Message);
        }

        if (definition == null || !Version.TryParse(version, out _))
        {
            return Record(ReturnCode.DataformatInvalid, "The data definition has no definition text or no version number.");
        }

        var expected = Convert.ToBase64String(SHA256.HashData(Encoding.UTF8.GetBytes(definition)));
        if (!string.Equals(signature, expected, StringComparison.Ordinal))
        {
            return Record(ReturnCode.InvalidParameter, "The data definition's signature does not match its definition.");
        }

        site.DataDefinitionVersion = version;
        return ReturnRecord.CreateRecord(ReturnCode.Success);
    }
}
