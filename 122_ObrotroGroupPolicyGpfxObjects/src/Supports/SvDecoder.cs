using System.Globalization;
using Obrotro.GroupPolicy.GpfxObjects.Contracts;

namespace Obrotro.GroupPolicy.GpfxObjects.Supports;

/// <summary>
///     Decodes the supported-version (sv) metadata of a setting into the VDA versions it applies to
/// </summary>
public static class SvDecoder
{
    private static readonly List<string> XaVersions = new() { "6.0", "6.5" };

    private static readonly Dictionary<string, List<string>> Platforms = new()
    {
        { "XA", XaVersions },
        { "XD", ReleaseInfo.CvadReleases.Where(r => new Version(r.InternalVersion).Major >= 5).Select(r => r.InternalVersion).Reverse().ToList() }
    };

    /// <summary>
    /// "B" asks for both the SS and MS editions.
    /// </summary>
    private static readonly string[] XdEditions = { "S", "M", "B" };

    /// <summary>
    ///     Efficiently decode a given range of versions specification
    /// </summary>
    public static List<VdaVersion> GetVersions(string product, string lowest, string highest, string edition)
    {
        Log.Tracer.TraceEntry(47, $"{product} {lowest} {highest} {edition}");
        if (!Platforms.ContainsKey(product))
            throw new ArgumentException("Invalid product spec: " + product);

        var versions = Platforms[product];

        // "*" as a bound means the first or last known version of the product.
        if (lowest == "*")
            lowest = versions.First();

        if (!versions.Contains(lowest))
            throw new ArgumentException("Invalid version low bound " + lowest);

        if (highest == "*")
            highest = versions.Last();

        if (!versions.Contains(highest))
            throw new ArgumentException("Invalid version high bound " + highest);

        var lowVers = versions.IndexOf(lowest);
        var highVers = versions.IndexOf(highest);

        // Bounds are compared by list position, not by parsing version numbers.
        if (lowVers > highVers)
            throw new ArgumentException("Low bound greater than high bound " + lowest + " " + highest);

        var result = new List<VdaVersion>();
        for (var i = lowVers; i <= highVers; i++)
            if (product != "XA" && versions[i].StartsWith("7", StringComparison.InvariantCultureIgnoreCase))
            {
                // An empty or null edition counts as both editions.
                if (string.IsNullOrEmpty(edition) || edition == "S" || edition == "B")
                    result.Add(new VdaVersion(product, versions[i], "SS"));

                if (string.IsNullOrEmpty(edition) || edition == "M" || edition == "B")
                    result.Add(new VdaVersion(product, versions[i], "MS"));
            }
            else
            {
                result.Add(new VdaVersion(product, versions[i], null));
            }

        Log.Tracer.TraceExit(102, "Done");
        return result;
    }

    /// <summary>
    ///     Returns all supported VDA version specs a product, for any edition.
    ///     CVAD versions are represented as two specs for the same VDA version.
    /// </summary>
    public static List<VdaVersion> GetVersions(string product)
    {
        Log.Tracer.TraceEntry(115, product);
        if (!Platforms.ContainsKey(product))
            throw new ArgumentException("Invalid product spec: " + product);

        var result = new List<VdaVersion>();
        foreach (var ver in Platforms[product])
            if (product != "XA" && ver.StartsWith("7"))
            {
                result.Add(new VdaVersion(product, ver, "SS"));
                result.Add(new VdaVersion(product, ver, "MS"));
            }
            else
            {
                result.Add(new VdaVersion(product, ver, null));
            }

        Log.Tracer.TraceExit(136, "Done");
        return result;
    }

    /// <summary>
    ///     Returns all supported VDA version specs within a product, and optionally one or both of the service editions for
    ///     CVAD
    ///     In this case, an edition of * means both editions/CVAD, not any edition
    /// </summary>
    public static List<VdaVersion> GetVersions(string product, string version, string edition)
    {
        Log.Tracer.TraceEntry(151, $"{product} {version} {edition}");
        if (!Platforms.ContainsKey(product))
            throw new ArgumentException("Invalid product spec: " + product);

        if (version == "*")
        {
            var first = Platforms[product].First();

            // With a "*" version, a token that is not S, M or B is the high bound, so the call
            // becomes "from first to that version, both editions".
            if (!XdEditions.Contains(edition))
                return GetVersions(product, first, edition, "B");

            return GetVersions(product, first, Platforms[product].Last(), edition);
        }

        if (edition == "*")
            return GetVersions(product, version, Platforms[product].Last(), "B");

        // A third token of S, M or B is an edition with an open upper bound; anything else is the
        // high bound with both editions. For example "7.14,*" goes to the branch above and covers
        // 7.14 to the last version, SS and MS.
        var result = XdEditions.Contains(edition)
            ? GetVersions(product, version, Platforms[product].Last(), edition)
            : GetVersions(product, version, edition, "B");
        Log.Tracer.TraceExit(175, "Done");
        return result;
    }

    /// <summary>
    ///     Parses a list of tokens and retrieves the supported version combinations they describe.
    ///     Valid formats:
    ///     [ XA | XD | '*' ]
    ///     [ XA | XD , cvad_version | '*' ]
    ///     [ XA | XD , lowest_cvad_version, highest_cvad_version | [ B | M | S ] ]
    ///     [ XA | XD , lowest_cvad_version, highest_cvad_version, [ B | M | S ]
    ///     This routine throws if any other format is provided - and should not be called unless the
    ///     input has already been validated
    /// </summary>
    private static IEnumerable<VdaVersion> ParseTokens(IReadOnlyList<string> tokens)
    {
        Log.Tracer.TraceEntry(181);
        var product = tokens[0];
        if (product != "*" && !Platforms.ContainsKey(product))
            throw new ArgumentException("Invalid product id: " + product);

        switch (tokens.Count)
        {
            case 1 when product == "*":
                // A lone "*" expands to every version of every product.
                return Platforms.Keys.SelectMany(GetVersions).ToList();
            case 1:
                return GetVersions(product);
            case 2:
                Log.Tracer.TraceExit(200, "2 tokens");
                // One version token means that version alone, for both editions.
                return tokens[1] == "*" ? GetVersions(product) : GetVersions(product, tokens[1], tokens[1], null);
            case 3:
                Log.Tracer.TraceExit(206, "3 tokens");
                return GetVersions(product, tokens[1], tokens[2]);
            case 4:
                Log.Tracer.TraceExit(212, "4 tokens");
                return GetVersions(product, tokens[1], tokens[2], tokens[3]);
            default:
                throw new ArgumentException("Invalid sv version spec");
        }
    }

    /// <summary>
    ///     Decodes all P= tokens in the SV tag and returns them
    /// </summary>
    public static List<VdaVersion> Decode(string metadata)
    {
        return metadata
            .Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries)
            .Where(d => d.ToUpper(CultureInfo.InvariantCulture).StartsWith("P="))
            .SelectMany(d => ParseTokens(d[2..].Split(',')))
            .ToList();
    }

    public static Tuple<string[], string[]> GetAppliedVersions(string svValue)
    {
        // this enumerates XA versions first then CVAD
        var versions = Decode(svValue);
        // Only XA and XD are known products, so every decoded version ends up in one of the two
        // arrays.
        var xa = versions.Where(v => v.Product == "XA").Select(v => v.DisplayName);
        var cvad = versions.Where(v => v.Product == "XD").Select(v => v.DisplayName);
        return new Tuple<string[], string[]>(xa.ToArray(), cvad.ToArray());
    }
}
