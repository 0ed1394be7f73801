// Stand-in for the controller services (not in the repo): CommonGet, the query every Get-X cmdlet sends.
// The operation name names the kind (GetIdentityPool -> IdentityPool); records are filtered by the arguments
// and the -Filter text, sorted, paged and counted.
using System.Collections;
using System.Management.Automation;
using System.Reflection;
using Obrotro.Fma.Sdk.CommonCmdlets;

namespace ControllerStandIn.Engine;

public sealed class Query
{
    /// <summary>Arguments that steer the query rather than name a property.</summary>
    private static readonly HashSet<string> Steering = new(StringComparer.OrdinalIgnoreCase) { "Filter", "SortBy", "FilterScope", "Property", "MaxRecordCount", "Skip", "ReturnTotalRecordCount" };

    private readonly ServiceEngine engine;

    public Query(ServiceEngine engine) => this.engine = engine;

    public object CommonGet(MethodInfo method, object[] args)
    {
        var parameters = method.GetParameters();
        object Arg(string name) => args[Array.FindIndex(parameters, p => p.Name == name)];
        void Out(string name, object value) => args[Array.FindIndex(parameters, p => p.Name == name)] = value;

        var operation = (string)Arg("operationName");
        var arguments = (IDictionary<string, object>)Arg("arguments") ?? new Dictionary<string, object>();
        var variables = (IDictionary<string, object>)Arg("variables") ?? new Dictionary<string, object>();
        var skip = (int)Arg("skip");
        var max = (int)Arg("maximumResultCount");

        Out("records", Array.Empty<object>());
        Out("totalAvailableResultCount", 0);
        var name = operation != null && operation.StartsWith("Get", StringComparison.Ordinal) ? operation[3..] : operation;
        IEnumerable<object> rows;
        Type rowType;
        if (engine.Kind(name) is { } kind)
        {
            rows = engine.Store.Rows(kind.Type).ToList();
            rowType = kind.Type;
        }
        else if (engine.Service.Views.TryGetValue(name ?? string.Empty, out var view))
        {
            rows = view(engine.Store).ToList();
            rowType = rows.FirstOrDefault()?.GetType() ?? typeof(object);
        }
        else
        {
            return engine.Record(method.ReturnType, engine.Code("InvalidFilter"), $"Unknown operation '{operation}'");
        }

        rows = rows.Select(engine.Completed).ToList();
        try
        {
            foreach (var (argument, value) in arguments.Where(a => !Steering.Contains(a.Key)))
            {
                rows = rows.Where(r => Matches(r, argument, value)).ToList();
            }

            if (arguments.TryGetValue("FilterScope", out var scope) && scope != null)
            {
                rows = rows.Where(r => Matches(r, "ScopeId", scope)).ToList();
            }

            if (arguments.TryGetValue("Filter", out var filter) && filter is string text && text.Length > 0)
            {
                rows = FilterEvaluator.Apply(rows.ToList(), rowType, text, variables);
            }

            if (arguments.TryGetValue("SortBy", out var sortBy) && sortBy is string sort && sort.Length > 0)
            {
                rows = Sort(rows, sort);
            }
        }
        catch (FilterException e)
        {
            return engine.Record(method.ReturnType, engine.Code("InvalidFilter"), e.Message);
        }

        var all = rows.ToList();
        var page = all.Skip(skip).Take(max).ToArray();
        Out("records", page);
        Out("totalAvailableResultCount", all.Count);
        return engine.Record(method.ReturnType, skip + page.Length < all.Count ? engine.Code("PartialData") : engine.Success);
    }

    /// <summary>
    /// An argument names a property of the record, one of the values of its plural list, or a property of the
    /// items of one of its lists (ScopeName looks in Scopes). Text matches as a PowerShell wildcard, other values by PowerShell's equality.
    /// </summary>
    private static bool Matches(object row, string argument, object value)
    {
        // -Metadata is read against the object's metadata (ElementGetter "Metadata"): one "name:value" entry matches.
        if (string.Equals(argument, "Metadata", StringComparison.OrdinalIgnoreCase))
        {
            var entries = Shape.Property(row.GetType(), "MetadataMap")?.GetValue(row) is IDictionary<string, string> map
                ? map.Select(m => m.Key + ":" + m.Value)
                : ((IEnumerable)Shape.Property(row.GetType(), "Metadata")?.GetValue(row) ?? Array.Empty<Metadata>()).Cast<Metadata>().Select(m => m.Property + ":" + m.Value);
            return entries.Any(entry => Equal(entry, value));
        }

        var property = Shape.Property(row.GetType(), argument);
        if (property != null)
        {
            return Equal(property.GetValue(row), value);
        }

        // A singular argument against a plural list of values (ControllerName -> ControllerNames): one of them matches.
        var plural = Shape.Property(row.GetType(), argument + "s");
        if (plural != null && plural.PropertyType.IsArray && !Shape.IsDataObject(plural.PropertyType.GetElementType()))
        {
            return ((IEnumerable)plural.GetValue(row) ?? Array.Empty<object>()).Cast<object>().Any(item => Equal(item, value));
        }

        foreach (var list in row.GetType().GetProperties().Where(p => p.PropertyType.IsArray && Shape.IsDataObject(p.PropertyType.GetElementType())))
        {
            var inner = Shape.Property(list.PropertyType.GetElementType(), argument);
            if (inner != null)
            {
                return ((IEnumerable)list.GetValue(row) ?? Array.Empty<object>()).Cast<object>().Any(item => Equal(inner.GetValue(item), value));
            }
        }

        throw new FilterException($"'{argument}' is not a property of {row.GetType().Name}.");
    }

    private static bool Equal(object actual, object wanted)
    {
        // Several values: any one of them matches.
        if (wanted is Array any && actual is not Array)
        {
            return any.Cast<object>().Any(one => Equal(actual, one));
        }

        if (wanted is string pattern && (actual is string || actual == null))
        {
            return WildcardPattern.Get(pattern, WildcardOptions.IgnoreCase).IsMatch(actual as string ?? string.Empty);
        }

        return LanguagePrimitives.Equals(actual, wanted, true, System.Globalization.CultureInfo.InvariantCulture);
    }

    /// <summary>SortBy is a comma-separated list of property names, each optionally prefixed by + or - (descending).</summary>
    private static IEnumerable<object> Sort(IEnumerable<object> rows, string sortBy)
    {
        IOrderedEnumerable<object> ordered = null;
        foreach (var term in sortBy.Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries))
        {
            var descending = term.StartsWith('-');
            var name = term.TrimStart('+', '-');
            var list = rows.ToList();
            if (list.Count > 0 && Shape.Property(list[0].GetType(), name) == null)
            {
                throw new FilterException($"Cannot sort by '{name}': it is not a property of {list[0].GetType().Name}.");
            }

            Func<object, object> key = r => Shape.Property(r.GetType(), name).GetValue(r);
            var comparer = Comparer<object>.Create((a, b) => LanguagePrimitives.Compare(a, b, true, System.Globalization.CultureInfo.InvariantCulture));
            ordered = ordered == null
                ? (descending ? list.OrderByDescending(key, comparer) : list.OrderBy(key, comparer))
                : (descending ? ordered.ThenByDescending(key, comparer) : ordered.ThenBy(key, comparer));
            rows = ordered;
        }

        return rows;
    }
}

public sealed class FilterException : Exception
{
    public FilterException(string message) : base(message) { }
}
