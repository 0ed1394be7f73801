namespace Obrotro.CloudServices.Identity.Api
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using Obrotro.CloudServices.ApiModels.Sanitize;
    using Obrotro.CloudServices.ApiModels.Validation;

    /// <summary>
    /// Defines the API RequestQueryOptions object.
    /// </summary>
    [SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses", Justification = "Model class")]
    public sealed class RequestQueryOptions : FilterOptions
    {
        /// <summary>
        /// Gets or sets the searchType.
        /// This is used for enumeration only.
        /// </summary>
        public SearchType? SearchType { get; set; }

        /// <summary>
        /// Gets or sets the group category.
        /// </summary>
        [ShortString]
        [Sanitize]
        public string GroupCategory { get; set; }

        /// <summary>
        /// Gets or sets the group scope.
        /// </summary>
        [ShortString]
        [Sanitize]
        public string GroupScope { get; set; }

        /// <inheritdoc />
        [SuppressMessage("Microsoft.Globalization", "CA1305:SpecifyIFormatProvider", MessageId = "System.String.Format(System.String,System.Object[])", Justification = "Not to be used at run-time")]
        public override string ToString()
        {
            // Null strings become empty, while a missing SearchType is written as the text "null",
            // so the two forms differ.
            return String.Format("filter={0}&skip={1}&take={2}&container={3}&recursive={4}&searchType={5}&groupCategory={6}&groupScope={7}", Filter ?? String.Empty, Skip, Take, Container ?? String.Empty, Recursive, !this.SearchType.HasValue ? "null" : this.SearchType.ToString(), this.GroupCategory ?? String.Empty, this.GroupScope ?? String.Empty);
        }

        /// <summary>
        /// Each field is copied from FilterOptions.Sample; GroupCategory and GroupScope stay null
        /// in the sample.
        /// </summary>
        internal static RequestQueryOptions Sample
        {
            get
            {
                return new RequestQueryOptions { Filter = FilterOptions.Sample.Filter, Skip = FilterOptions.Sample.Skip, Take = FilterOptions.Sample.Take, Container = FilterOptions.Sample.Container, Recursive = FilterOptions.Sample.Recursive, SearchType = Api.SearchType.UserSearch };
            }
        }

        /// <summary>
        /// Ensures that the query options are populated with sane values for user Search operations.
        /// </summary>
        public void EnsureUsersSearchDefaults()
        {
            // These are the same Security and All defaults that EntityRequest.EnsureDefaults
            // applies, here applied to the query options.
            if (String.IsNullOrEmpty(this.GroupCategory))
            {
                this.GroupCategory = Api.GroupCategory.Security.ToString();
            }

            if (String.IsNullOrEmpty(this.GroupScope))
            {
                this.GroupScope = Api.GroupScope.All.ToString();
            }
        }
    }
}
