/*
 * Carries an entity enumeration request: the provider, admin and attribute fields from
 * EntityRequest, plus filter options for the results. EnsureDefaults fills both the query options
 * and the base group settings.
 */
namespace Obrotro.CloudServices.Identity.Api
{
    using System;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Defines the API EntityEnumerationRequest object.
    /// </summary>
    [SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses", Justification = "Model class")]
    public sealed class EntityEnumerationRequest : EntityRequest
    {
        /// <summary>
        /// Gets or sets the options to filter the enumeration results.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Public serialization requires assignability")]
        public FilterOptions QueryOptions { get; set; }

        /// <inheritdoc />
        public override void EnsureDefaults()
        {
            // A missing QueryOptions becomes a RequestQueryOptions. Its base constructor sets an
            // empty filter and container, skip 0, take 100 and recursive true. A supplied object
            // is kept as it is.
            QueryOptions = QueryOptions ?? new RequestQueryOptions();
            base.EnsureDefaults();
        }

        /// <inheritdoc />
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1305:SpecifyIFormatProvider", MessageId = "System.String.Format(System.String,System.Object[])", Justification = "Not to be used at run-time")]
        public override string ToString()
        {
            return base.ToString() + "',QueryOptions={" + QueryOptions?.ToString();
        }

        internal static EntityEnumerationRequest Sample
        {
            get
            {
                // GroupCategory and GroupScope are not copied, so they stay null until
                // EnsureDefaults runs.
                return new EntityEnumerationRequest { Provider = EntityRequest.Sample.Provider, Admin = EntityRequest.Sample.Admin, Key = EntityRequest.Sample.Key, Server = EntityRequest.Sample.Server, QueryOptions = new FilterOptions(), EntityAttributes = EntityRequest.Sample.EntityAttributes };
            }
        }
    }
}
