/*
 * A serializable policy record with one- and two-letter data-contract member names. It is built
 * from an editable PolicyFacade or copied from another record, and it can turn its enabled filters
 * into a boolean expression. Building from a facade trims the text, inverts the enabled flag and
 * skips settings without a known definition. It also stores the policy named "Unfiltered" with
 * Guid.Empty. The copy constructor creates new filter and setting objects and does not share them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Versioning;


namespace Obrotro.GroupPolicy.Document
{
    [SupportedOSPlatform("windows")]
    [DataContract(Namespace = "", Name = "FS")]
    public class PolicyDetail
    {
        public PolicyDetail()
        {
            
        }
        public PolicyDetail(PolicyFacade policy)
        {
            this.PolicyGuid = policy.PolicyGuid;
            // PolicyName is trimmed without a null check, so a facade with a null name throws
            // NullReferenceException. Description may be null.
            this.PolicyName = policy.PolicyName.Trim();
            this.Description = policy.Description?.Trim();
            this.IsDisabled = !policy.IsEnabled;
            this.Filters = policy.Filters?.Select(f => new FilterDetail(f)).ToArray();
            // A setting whose name has no definition is left out silently. A null Settings array
            // stays null.
            this.Settings = policy.Settings?.Where(s => Obrotro.GroupPolicy.GpfxObjects.Definitions.SettingDefinition.HasSetting(s.SettingName)).Select(s => new SettingDetail(s)).ToList();
            this.Priority = policy.Priority;
            // This must run after PolicyName is set, because IsUnfiltered reads it. The match is
            // exact and case-sensitive.
            if (this.IsUnfiltered)
                this.PolicyGuid = Guid.Empty;
        }

        /// <summary>
        /// Copies trim the text, but unlike the facade constructor they keep every setting and keep
        /// the GUID as it is.
        /// </summary>
        public PolicyDetail(PolicyDetail that)
        {
            this.PolicyGuid = that.PolicyGuid;
            this.PolicyName = that.PolicyName.Trim();
            this.Description = that.Description?.Trim();
            this.IsDisabled = that.IsDisabled;
            this.Filters = that.Filters?.Select(f=>new FilterDetail(f)).ToArray();
            this.Settings = that.Settings?.Select(s=>new SettingDetail(s)).ToList();
            this.Priority = that.Priority;
        }

        /// <summary>
        /// One serializer is shared for whole lists of policies.
        /// </summary>
        internal static readonly DataContractSerializer Serializer = new DataContractSerializer(typeof(List<PolicyDetail>));

        [DataMember(Name = "I")]
        public Guid PolicyGuid { get; set; }
        [DataMember(Name = "N")]
        public string PolicyName { get; set; }
        [DataMember(Name = "E", EmitDefaultValue = false)] // Flipped, to minimize serialized Loud Document size
        public bool IsDisabled { get; set; }
        [DataMember(Name = "D", EmitDefaultValue = false)]
        public string Description { get; set; }

        [DataMember(Name = "Ss")]
        public List<SettingDetail> Settings { get; set; }
        [DataMember(Name = "Fs", EmitDefaultValue = false)]
        public FilterDetail[] Filters { get; set; }
        [DataMember(Name = "Mp")]
        public int Priority { get; set; }

        /// <summary>
        /// Only enabled filters take part. If Filters is null, the result is the constant true
        /// expression.
        /// </summary>
        public GpBoolean FilterExpr(bool isUserGpo) => ExpressionOf(this.Filters?.Where(f => f.IsEnabled), isUserGpo);
        internal bool IsUnfiltered => this.PolicyName == "Unfiltered";
        internal bool HasSettings => this.Settings?.Any() ?? false;
        /// <summary>
        /// User-mode filters count only for a user GPO, so a machine GPO whose filters are all
        /// user-mode reports false.
        /// </summary>
        internal bool HasFilters(bool isUserGpo) => this.Filters?.Any(f => isUserGpo || !f.IsUserMode) ?? false;

        private static GpBoolean ExpressionOf(IEnumerable<FilterDetail> filters, bool isUserGpo)
        {
            if (filters == null) return new GpBoolean("true");
            // Allowed filters are grouped by type, and all denied filters share one null-keyed
            // group. Each allowed group becomes an OR, the denied group becomes an AND of
            // negations, and all groups are ANDed together. Example: allowed A1 and A2 of one type
            // plus a denied D gives (A1 or A2) and (not D).
            return GpExpression.And(
                from g in filters.Where(f => isUserGpo || !f.IsUserMode).GroupBy(f => f.IsAllowed ? f.FilterType : null)
                select (g.Key != null ? GpExpression.Or(from f in g select f.ExpressionStatement()) : GpExpression.And(from f in g select GpExpression.Not(f.ExpressionStatement())))
            );
        }
    }
}
