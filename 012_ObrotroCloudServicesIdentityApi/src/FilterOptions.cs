namespace Obrotro.CloudServices.Identity.Api
{
    using System;
    using Obrotro.CloudServices.ApiModels.Sanitize;
    using Obrotro.CloudServices.ApiModels.Validation;

    /// <summary>
    /// Defines the API FilterOptions object.
    /// </summary>
    public class FilterOptions
    {
        /// <summary>
        /// Every option starts from QueryOptionDefaults: filter "", skip 0, take 100, container "",
        /// recursive true.
        /// </summary>
        public FilterOptions()
        {
            // ContinuationToken is not defaulted and stays null until set.
            Filter = QueryOptionDefaults.Filter;
            Skip = QueryOptionDefaults.Skip;
            Take = QueryOptionDefaults.Take;
            Recursive = QueryOptionDefaults.Recursive;
            Container = QueryOptionDefaults.Container;
        }

        /// <summary>
        /// Gets or sets the filter string to apply to the enumeration results.
        /// </summary>
        [ShortString]
        [Sanitize]
        public string Filter { get; set; }

        /// <summary>
        /// Gets or sets the Container to search under.
        /// </summary>
        [ShortString]
        [Sanitize]
        public string Container { get; set; }

        /// <summary>
        /// Gets or sets the skip count to apply to the enumeration results.
        /// </summary>
        public int? Skip { get; set; }
        
        /// <summary>
        /// Gets or sets the take count to apply to the enumeration results.
        /// </summary>
        public int? Take { get; set; }

        /// <summary>
        /// Gets or sets the Continuation token returned from the last call to enumerate users.
        /// </summary>
        [ShortString]
        [Sanitize]
        public string ContinuationToken { get; set; }

        /// <summary>
        /// Gets or sets the Recursive flag which will return users that are contained under the container specified by the attribute above.
        /// </summary>
        public bool? Recursive { get; set; }

        /// <inheritdoc />
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1305:SpecifyIFormatProvider", MessageId = "System.String.Format(System.String,System.Object[])", Justification = "Not to be used at run-time")]
        public override string ToString()
        {
            // This produces query string text without URL encoding; nulls format as empty, for
            // example "filter=&skip=0&take=100&container=&recursive=True".
            return String.Format("filter={0}&skip={1}&take={2}&container={3}&recursive={4}", Filter, Skip, Take, Container, Recursive);
        }

        /// <summary>
        /// Gets a sample of the class.
        /// </summary>
        public static FilterOptions Sample
        {
            get
            {
                // The sample overrides take to 10 and uses a specific organizational unit as the
                // container.
                return new FilterOptions { Filter = "sw adm", Skip = 0, Take = 10, Container = "OU=MyUsers,DC=example,DC=com", Recursive = true };
            }
        }
    }
}
