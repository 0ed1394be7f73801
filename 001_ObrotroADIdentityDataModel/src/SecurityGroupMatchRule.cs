/*
 * Holds one clause of a group membership rule and builds rule text. ToMatchRuleValue turns a #
 * naming pattern into an anchored regular expression suitable for a clause Value.
 * GenerateAzureAdMembershipRuleExpression joins clauses into a single parenthesized expression.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Obrotro.ADIdentity.DataModel
{
    [Serializable]
    [DataContract(Name = "SecurityGroupMatchRule", Namespace = "http://schemas.datacontract.org/2004/07/Obrotro.AdIdentity.Definitions")]
    public class SecurityGroupMatchRule
    {
        [DataMember]
        public string Conjunction { get; set; }

        [DataMember]
        public string Property { get; set; }

        [DataMember]
        public string Operator { get; set; }

        [DataMember]
        public string Value { get; set; }

        /// <summary>
        /// Example: "VM###-a" with Numeric gives head "VM", length 3 and tail "-a", so the result
        /// is "^VM[0-9]{3}-a$". Head and tail are inserted as they stand. A pattern with no # makes
        /// Substring throw ArgumentOutOfRangeException.
        /// </summary>
        public static string ToMatchRuleValue(string namingScheme, ADIdentityNamingScheme namingSchemeType)
        {
            var firstIndexOf = namingScheme.IndexOf('#');
            var lastIndexOf = namingScheme.LastIndexOf('#');
            // Counts every character from the first # to the last, inclusive, including any non-#
            // characters between them.
            var length = lastIndexOf - firstIndexOf + 1;
            var head = namingScheme.Substring(0, firstIndexOf);
            var tail = namingScheme.Substring(lastIndexOf + 1);
            if (namingSchemeType == ADIdentityNamingScheme.Numeric)
            {
                return "^" + head + "[0-9]" + '{' + length + '}' + tail + '$';
            }
            else
            {
                return "^" + head + "[A-Z]" + '{' + length + '}' + tail +  '$';
            }
        }

        /// <summary>
        /// Clauses are sorted by Value, not kept in input order. The first sorted clause loses its
        /// Conjunction, and each later clause is prefixed by its own. Example: (and, p, eq, B) and
        /// (or, p, eq, A) give (p eq "A" and p eq "B").
        /// </summary>
        public static string GenerateAzureAdMembershipRuleExpression(IEnumerable<SecurityGroupMatchRule> matchRules)
        {
            // Null input returns null, while an empty sequence returns "()".
            if (matchRules == null)
            {
                return null;
            }

            var membershipRuleValue = matchRules
                .OrderBy(x => x.Value)
                .Aggregate(string.Empty, (membershipRule, matchRule) =>
                {
                    // The accumulator is empty only before the first clause, because every joined
                    // clause adds spaces and quotes.
                    if (string.IsNullOrEmpty(membershipRule))
                    {
                        return string.Join(" ", matchRule.Property, matchRule.Operator, '"' + matchRule.Value + '"');
                    }

                    return membershipRule + " " + string.Join(" ", matchRule.Conjunction, matchRule.Property, matchRule.Operator, '"' + matchRule.Value + '"');
                });

            return "(" + membershipRuleValue + ")";
        }
    }
}
