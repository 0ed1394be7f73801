// The Group Policy Framework expressions the filter code (FilterDetail, PolicyDetail, FilterProxy)
// builds: GpExpression makes them and each value holds the text of one expression. The forms are
// functions of the function-types schema under the ft: prefix (ft:If, ft:ByteArrayToInt,
// ft:ByteArrayToString, ft:StringToByteArray), template functions by name (IsIpInRange,
// WildcardMatch, IsStringInMultiString, CseVersion, CheckOUMembership, CheckSidMembership),
// "=" and ">" comparisons, quoted string literals, and "and"/"or"/"not".
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace GpContracts
{
    /// <summary>An expression of some framework type, held as its text.</summary>
    public abstract class GpValue
    {
        protected GpValue(string value)
        {
            Value = value;
        }

        public string Value { get; }

        public override string ToString() => Value;
    }

    public class GpBoolean : GpValue
    {
        public GpBoolean(string value) : base(value)
        {
        }
    }

    public class GpString : GpValue
    {
        public GpString(string value) : base(value)
        {
        }

        /// <summary>A string literal; a quote inside is doubled.</summary>
        public static explicit operator GpString(string s) => new GpString("\"" + (s ?? string.Empty).Replace("\"", "\"\"") + "\"");

        public static explicit operator GpString(GpByteArray bytes) => new GpString("ft:ByteArrayToString(" + bytes.Value + ")");
    }

    public class GpInteger : GpValue
    {
        public GpInteger(string value) : base(value)
        {
        }

        public static implicit operator GpInteger(int i) => new GpInteger(i.ToString(CultureInfo.InvariantCulture));

        public static explicit operator GpInteger(GpByteArray bytes) => new GpInteger("ft:ByteArrayToInt(" + bytes.Value + ")");
    }

    public class GpByteArray : GpValue
    {
        public GpByteArray(string value) : base(value)
        {
        }

        public static readonly GpByteArray Empty = new GpByteArray("ft:StringToByteArray(\"\")");

        /// <summary>A byte array literal written as 0x and the bytes in hex.</summary>
        public static explicit operator GpByteArray(byte[] bytes) => new GpByteArray("0x" + Convert.ToHexString(bytes ?? Array.Empty<byte>()));
    }

    public static class GpExpression
    {
        public static GpBoolean And(params GpBoolean[] terms) => And((IEnumerable<GpBoolean>)terms);

        /// <summary>No terms give true.</summary>
        public static GpBoolean And(IEnumerable<GpBoolean> terms) => Join(terms, " and ", "true");

        public static GpBoolean Or(params GpBoolean[] terms) => Or((IEnumerable<GpBoolean>)terms);

        /// <summary>No terms give false.</summary>
        public static GpBoolean Or(IEnumerable<GpBoolean> terms) => Join(terms, " or ", "1=0");

        public static GpBoolean Not(GpBoolean term) => new GpBoolean("not " + Group(term.Value));

        public static GpByteArray If(GpBoolean condition, GpByteArray then, GpByteArray otherwise) =>
            new GpByteArray($"ft:If({condition.Value}, {then.Value}, {otherwise.Value})");

        public static GpBoolean RegistryValueExists(string name) => new GpBoolean($"RegistryValueExists({((GpString)name).Value})");

        public static GpByteArray RegistryValue(string name) => new GpByteArray($"RegistryValue({((GpString)name).Value})");

        /// <summary>The test holds only where the named registry value exists.</summary>
        public static GpBoolean RegistryEqual(string name, GpBoolean test) => And(RegistryValueExists(name), test);

        public static GpBoolean Equal(GpInteger left, GpInteger right) => new GpBoolean($"{left.Value} = {right.Value}");

        public static GpBoolean Equal(GpString left, GpString right) => new GpBoolean($"{left.Value} = {right.Value}");

        public static GpBoolean NotEqual(GpInteger left, GpInteger right) => Not(Equal(left, right));

        public static GpBoolean GreaterThan(GpInteger left, GpInteger right) => new GpBoolean($"{left.Value} > {right.Value}");

        public static GpBoolean IsIpInRange(GpString address, GpByteArray start, GpByteArray end) =>
            new GpBoolean($"IsIpInRange({address.Value}, {start.Value}, {end.Value})");

        public static GpBoolean WildcardMatch(GpString pattern, GpString value) => new GpBoolean($"WildcardMatch({pattern.Value}, {value.Value})");

        public static GpBoolean IsInMultistring(GpByteArray multiString, string value, bool ignoreCase) =>
            new GpBoolean($"IsStringInMultiString({multiString.Value}, {((GpString)value).Value}, {(ignoreCase ? "true" : "false")})");

        public static GpInteger CseVersion() => new GpInteger("CseVersion()");

        public static GpBoolean CheckOuMembership(string distinguishedName) => new GpBoolean($"CheckOUMembership({((GpString)distinguishedName).Value})");

        public static GpBoolean CheckSidMembership(byte[] sid) => new GpBoolean($"CheckSidMembership({((GpByteArray)sid).Value})");

        private static GpBoolean Join(IEnumerable<GpBoolean> terms, string op, string none)
        {
            var list = terms.Select(t => t.Value).ToList();
            return new GpBoolean(list.Count switch
            {
                0 => none,
                1 => list[0],
                _ => "(" + string.Join(op, list.Select(Group)) + ")"
            });
        }

        /// <summary>Puts parentheses around text that has a space outside parentheses and quotes.</summary>
        private static string Group(string text)
        {
            int depth = 0;
            bool quoted = false;
            foreach (char c in text)
            {
                if (c == '"') quoted = !quoted;
                else if (!quoted && c == '(') depth++;
                else if (!quoted && c == ')') depth--;
                else if (!quoted && depth == 0 && c == ' ') return "(" + text + ")";
            }

            return text;
        }
    }
}
