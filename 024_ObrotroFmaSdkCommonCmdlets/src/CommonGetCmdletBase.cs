using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Management.Automation;
using System.Text.RegularExpressions;
using Obrotro.Fma.Sdk.Filtering;

namespace Obrotro.Fma.Sdk.CommonCmdlets
{
    /// <summary>
    /// This base class provides the common parameters MaxRecordCount, ReturnTotalRecordCount, Skip, and Filter for all the get commands.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly")]
    [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope")]
    public abstract class CommonGetCmdletBase<T> : WcfCmdletBase<T> where T : class
    {
        #region Constructors

        protected CommonGetCmdletBase(IConstants constants)
            : base(constants)
        {
            serviceType = constants.ServiceType;
        }

        #endregion

        #region Parameters

        #region ReturnTotalRecordCount

        /// <summary>
        /// Gets or sets set true to return the total number of available records.
        /// </summary>
        [Parameter]
        public SwitchParameter ReturnTotalRecordCount { get; set; }

        #endregion // ReturnTotalRecordCount

        #region MaxRecordCount

        /// <summary>
        /// Gets or sets the maximum number of records to be returned.
        /// </summary>
        [Parameter]
        [ValidateRange(0, int.MaxValue)]
        public int MaxRecordCount { get; set; }

        #endregion // MaxRecordCount

        #region Skip

        /// <summary>
        /// Gets or sets the number of the records to skip before returning them
        /// </summary>
        [Parameter]
        [ValidateRange(0, int.MaxValue)]
        public int Skip { get; set; }

        #endregion // Skip

        #region SortBy

        /// <summary>
        /// Gets or sets sort order in ascending or descending form.
        /// </summary>
        [Parameter]
        [ValidateNotNullOrEmpty]
        [FilterParameter]
        public string SortBy { get; set; }

        #endregion // SortBy

        #region Filter

        /// <summary>
        /// Gets or sets the filter used to process the get command.
        /// </summary>
        [Parameter]
        [ValidateNotNullOrEmpty]
        [FilterParameter]
        public string Filter { get; set; }

        #endregion // Filter

        #region FilterScope

        /// <summary>
        /// Gets or sets filter scope only retrieves items which are derived from the provided scope
        /// </summary>
        [Parameter]
        [ValidateNotNullOrEmpty]
        [FilterParameter]
        public Guid FilterScope { get; set; }

        #endregion // FilterScope

        #endregion // Parameters

        #region Protected methods

        /// <summary>
        /// Retrieves the records from the service.
        /// </summary>
        protected abstract ReturnRecord CommonGet(out int totalAvailableResultCount, out object[] records, string operationName, Dictionary<string, object> arguments, Dictionary<string, object> variables, string[] propertyList, int skip, int maximumResultCount, bool returnTotalAvailableResultCount);

        /// <summary>
        /// Gets a list of property names.
        /// Only the properties with name in this list would be fetched from service.
        /// When its value is null, all the properties would be fetched.
        /// </summary>
        /// <returns>a list of property names.</returns>
        protected virtual string[] SubsetOfProperties()
        {
            return null;
        }

        /// <summary>
        /// Gets the remote operation name.
        /// </summary>
        /// <returns>The remote operation name.</returns>
        protected virtual string RemoteOperationName()
        {
            return FilteringHelper.RemoteOperationName(this, serviceType);
        }

        /// <summary>
        /// Call when CommonGet returned ReturnCode.UnknownObject error or returned Success but empty array.
        /// Can be overridden in derived classes to set the status to Success if an empty list would be OK.
        /// </summary>
        /// <param name="status">The status returned from the call to CommonGet.</param>
        /// <returns>The altered <paramref name="status"/> if needed.</returns>
        protected virtual ReturnRecord StatusWhenNoRecordsAreReturned(ReturnRecord status)
        {
            return status;
        }

        /// <summary>
        /// Gets filter definition constant variables. Can be overridden to specify filter variables
        /// when there are no parameters with the FilterVariable attribute.
        /// </summary>
        protected virtual Dictionary<string, object> GetFilterVariables()
        {
            return FilteringHelper.GetFilterVariables(this);
        }

        #endregion

        #region PSCmdlet methods

        /// <summary>
        /// Gets the records from the service and writes them to the pipeline.
        /// </summary>
        protected override ReturnRecord Process()
        {
            // MaxRecordCount falls back to 250 when the caller did not bind it, so an unbounded
            // get never reaches the service; 0 passes validation and is forwarded as given.
            int maximumResultCount = FilteringHelper.GetParameter(this, nameof(MaxRecordCount), 250);
            // Skip defaults to 0, so paging starts at the first record unless the caller asks
            // otherwise.
            int skip = FilteringHelper.GetParameter(this, nameof(Skip), 0);
            bool returnTotalAvailableResultCount = FilteringHelper.GetSwitchParameter(this, nameof(ReturnTotalRecordCount));

            // the dictionary of parameters which do not hold the FilterParameter attribute
            Dictionary<string, object> arguments = FilteringHelper.GetParameters(this);

            // Filter carries the FilterParameter attribute and so is left out of the gathered
            // parameters; it is added here by hand, and only when it holds text.
            if (!string.IsNullOrEmpty(Filter))
            {
                arguments[nameof(Filter)] = Filter;
            }

            // the Filter constant variables
            Dictionary<string, object> variables = GetFilterVariables();

            string[] properties = SubsetOfProperties();

            // clients may specify a list of properties as a single comma separated value
            if (properties != null && properties.Length == 1 && properties[0].Contains(","))
            {
                // A single value such as "Name,Value" becomes two property names; a list of
                // several entries is never split, even if one of them holds a comma.
                properties = properties[0].Split(new[] { ',' });
            }

            // The same property list goes to the service and is later used to trim the returned
            // records, so both steps see the same subset.
            ReturnRecord retVal = CommonGet(out int totalAvailableResultCount, out object[] records, this.RemoteOperationName(), arguments, variables, properties, skip, maximumResultCount, returnTotalAvailableResultCount);

            // An empty success and an UnknownObject result are both treated as "no records",
            // letting a derived class decide whether that is an error.
            if ((retVal.IsSuccess && (records == null || records.Length == 0)) || retVal.Matches(ReturnCode.UnknownObject))
            {
                retVal = StatusWhenNoRecordsAreReturned(retVal);
                // Records are never null past this point, so the subsetting and output below can
                // run without null checks.
                records = Array.Empty<object>();
            }

            if (retVal.IsSuccess || retVal.Matches(ReturnCode.PartialData))
            {
                // Records are trimmed on the client as well, so only the requested properties
                // reach the pipeline.
                FilteringHelper.SubsetProperties(records, properties);

                WriteObject(records, true);

                if (returnTotalAvailableResultCount)
                {
                    // With ReturnTotalRecordCount the total is reported through a non-terminating
                    // error record, not the output stream, so the pipeline holds only records; for
                    // example 250 written of 1,000 available.
                    WriteError(new PartialDataErrorRecord(records.Length, totalAvailableResultCount, ReturnCodes.GetString(ReturnCode.PartialDataDetail)));
                }

                // A caller who set MaxRecordCount asked for a short page, so the truncation
                // warning only appears when the 250 default cut the results.
                if (retVal.Matches(ReturnCode.PartialData) && !MyInvocation.BoundParameters.ContainsKey(nameof(MaxRecordCount))) // Only trigger warning if 'MaxRecordCount' not specified
                {
                    WriteWarning(string.Format(CultureInfo.CurrentCulture, ReturnCodes.GetString(ReturnCode.PartialDataReturned), records.Length));
                }
            }
            else if (retVal.Matches(ReturnCode.UnknownObject))
            {
                var exception = new ItemNotFoundException("Object does not exist");
                WriteError(SdkErrorRecord.CreateErrorRecord(exception, ReturnCode.UnknownObject, ErrorCategory.ObjectNotFound, null));
            }

            // NoRecords is not an error even though client is not expecting a result to be null
            if (retVal.Matches(ReturnCode.PartialData) || retVal.Matches(ReturnCode.UnknownObject))
            {
                // PartialData and UnknownObject have already been reported to the user, so Success
                // is returned here to stop the base class reporting them a second time.
                retVal = ReturnRecord.CreateRecord(ReturnCode.Success);
            }

            return retVal;
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Adds a filter query to the Filter
        /// </summary>
        /// <param name="filterQuery">a filter to add</param>
        protected void AddToFilter(string filterQuery)
        {
            // A null or empty query leaves Filter exactly as it was.
            if (string.IsNullOrEmpty(filterQuery))
            {
                return;
            }

            // Trimming first lets a braced filter with surrounding spaces still match the pattern
            // below.
            Filter = Filter == null ? string.Empty : Filter.Trim();

            // handles if the filter is enclosed in '{' '}'
            Regex regex = new Regex(@"^{(.+)}$");
            Match match = regex.Match(Filter);
            if (match.Success && match.Groups.Count == 2)
            {
                // The inner body of the existing filter is kept as the group in brackets; e.g.
                // "{Name -eq 'a'}" plus "X" becomes "{ X -and (Name -eq 'a') }".
                Filter = string.Format(CultureInfo.InvariantCulture, "{{ {0} -and ({1}) }}", filterQuery, match.Groups[1].Value);
            }
            else
            {
                // Filter does not match '{Filter}'
                Filter = string.Format(CultureInfo.InvariantCulture, "{{ {0} }}", filterQuery);
            }
        }

        #endregion

        /// <summary>
        /// Captured from the constants at construction and used to resolve the remote operation
        /// name.
        /// </summary>
        private readonly string serviceType;
    }
}
