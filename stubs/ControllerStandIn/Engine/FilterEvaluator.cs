// Stand-in for the controller services (not in the repo): evaluates the -Filter text of a Get-X cmdlet.
// The text is parsed with PowerShell's own parser; property names (the bare words, e.g. Name in
// "Name -like 'a*' -and Lock -eq $false") become $_.Name, and PowerShell's own operators then select the
// records. Only expressions are let through: no commands, method calls or sub-expressions.
using System.Management.Automation;
using System.Management.Automation.Language;
using System.Management.Automation.Runspaces;

namespace ControllerStandIn.Engine;

public static class FilterEvaluator
{
    private static readonly object RunspaceLock = new();
    private static Runspace runspace;

    private static readonly Type[] Allowed =
    {
        typeof(ScriptBlockAst), typeof(NamedBlockAst), typeof(PipelineAst), typeof(CommandExpressionAst),
        typeof(BinaryExpressionAst), typeof(UnaryExpressionAst), typeof(ParenExpressionAst), typeof(ConstantExpressionAst),
        typeof(StringConstantExpressionAst), typeof(ExpandableStringExpressionAst), typeof(VariableExpressionAst),
        typeof(MemberExpressionAst), typeof(ArrayLiteralAst), typeof(ArrayExpressionAst), typeof(StatementBlockAst),
        typeof(ConvertExpressionAst), typeof(TypeConstraintAst), typeof(IndexExpressionAst),
    };

    private static readonly HashSet<string> Logical = new(StringComparer.OrdinalIgnoreCase) { "and", "or", "xor", "not" };

    public static List<object> Apply(IReadOnlyList<object> rows, Type rowType, string filter, IDictionary<string, object> variables)
    {
        var expression = Rewrite(filter, rowType);
        lock (RunspaceLock)
        {
            runspace ??= OpenRunspace();
            var names = new List<string>();
            try
            {
                foreach (var (key, value) in variables.Where(v => v.Key.StartsWith('$') && !v.Key.StartsWith("$$", StringComparison.Ordinal)))
                {
                    names.Add(key[1..]);
                    runspace.SessionStateProxy.SetVariable(key[1..], value);
                }

                runspace.SessionStateProxy.SetVariable("__rows", rows.ToArray());
                using var ps = PowerShell.Create();
                ps.Runspace = runspace;
                ps.AddScript("$__rows.Where({ " + expression + " })");
                var selected = ps.Invoke();
                if (ps.HadErrors)
                {
                    throw new FilterException(string.Join("; ", ps.Streams.Error.Select(e => e.ToString())));
                }

                return selected.Select(o => o.BaseObject).ToList();
            }
            catch (RuntimeException e)
            {
                throw new FilterException(e.Message);
            }
            finally
            {
                foreach (var name in names.Append("__rows"))
                {
                    runspace.SessionStateProxy.PSVariable.Remove(name);
                }
            }
        }
    }

    private static Runspace OpenRunspace()
    {
        var opened = RunspaceFactory.CreateRunspace(InitialSessionState.CreateDefault2());
        opened.Open();
        return opened;
    }

    /// <summary>The filter as a PowerShell expression over $_, checked to hold nothing but an expression.</summary>
    public static string Rewrite(string filter, Type rowType)
    {
        var ast = Parser.ParseInput(filter, out _, out var errors);
        if (errors.Length > 0)
        {
            throw new FilterException($"Invalid filter '{filter}': {errors[0].Message}");
        }

        var edits = new List<(int Start, int End, string Text)>();
        foreach (ScriptBlockExpressionAst block in ast.FindAll(a => a is ScriptBlockExpressionAst, true))
        {
            // A filter given as {...} (or combined as "{ X -and ({...}) }") is its inner expression.
            edits.Add((block.Extent.StartOffset, block.Extent.StartOffset + 1, "("));
            edits.Add((block.Extent.EndOffset - 1, block.Extent.EndOffset, ")"));
        }

        foreach (CommandAst command in ast.FindAll(a => a is CommandAst, true))
        {
            var previous = (CommandElementAst)null;
            foreach (var element in command.CommandElements)
            {
                if (element is StringConstantExpressionAst { StringConstantType: StringConstantType.BareWord } word)
                {
                    var leads = previous == null || previous is CommandParameterAst p && Logical.Contains(p.ParameterName);
                    var isProperty = rowType == typeof(object) || Shape.Property(rowType, word.Value.Split('.')[0]) != null;
                    if (leads && !isProperty)
                    {
                        throw new FilterException($"Invalid filter '{filter}': '{word.Value}' is not a property of {rowType.Name}.");
                    }

                    edits.Add((word.Extent.StartOffset, word.Extent.EndOffset, isProperty ? "$_." + word.Value : "'" + word.Value.Replace("'", "''") + "'"));
                }

                previous = element;
            }
        }

        var text = filter;
        foreach (var (start, end, replacement) in edits.OrderByDescending(e => e.Start))
        {
            text = text[..start] + replacement + text[end..];
        }

        var rewritten = Parser.ParseInput(text, out _, out errors);
        var bad = rewritten.FindAll(a => !Allowed.Contains(a.GetType()) || a is PipelineAst { PipelineElements.Count: > 1 } || a is MemberExpressionAst { Static: true } || a is ConvertExpressionAst c && c.Type.TypeName.GetReflectionType() is null, true).FirstOrDefault();
        if (errors.Length > 0 || bad != null || rewritten.EndBlock?.Statements.Count != 1)
        {
            throw new FilterException($"Invalid filter '{filter}'" + (bad != null ? $": '{bad.Extent.Text}' is not allowed" : string.Empty));
        }

        return text;
    }
}
