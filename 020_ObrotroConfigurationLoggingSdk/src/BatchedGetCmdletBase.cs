using System;
using System.Collections.Generic;
using System.Globalization;
using System.Management.Automation;
using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Fma.Sdk.Filtering;

namespace Obrotro.ConfigurationLogging.Sdk
{
    /// <summary>
    /// Pages a remote get in batches of at most MaxBatchSize records and writes them to the
    /// pipeline once all batches are fetched.
    /// </summary>
    public abstract class BatchedGetCmdletBase : PropertyFilteringGetCmdletBase
    {
        private const int MaxBatchSize = 20000;

        /// <summary>
        /// Derived cmdlets supply the operation name; PagingApplied and ObjectDoesNotExist are
        /// reported through PowerShell streams and then returned as Success.
        /// </summary>
        protected override ReturnRecord Process()
        {
            int totalAvailableResultCount;
            var accumulatedRecords = new List<object>();
            var maxRecordCount = FilteringHelper.GetParameter<int>(this, "MaxRecordCount", 250);
            var skip = FilteringHelper.GetParameter<int>(this, "Skip", 0);
            var returnTotalRecordCount = FilteringHelper.GetSwitchParameter(this, "ReturnTotalRecordCount");
            var arguments = FilteringHelper.GetParameters(this);
            if (string.IsNullOrEmpty(SortBy))
            {
                // A stable default sort keeps skip-based paging from repeating or missing records
                // between batches.
                arguments["SortBy"] = "+Id";
            }

            var currentTime = DateTime.UtcNow;
            // Formatted once so the filter text and the $$date variable key carry the same
            // instant.
            string currentTimeString = currentTime.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);

            // WCF-only filter that excludes future high-level operations that may have partially logged records. Must follow SQL filter format.
            // Don't use $$date: since operation logger (sdk-side) and reporting service (server-side) could be running a few seconds apart
            string futureOperationsFilter = string.Format(CultureInfo.InvariantCulture, "StartTime -le '{0}'", currentTimeString);

            if (string.IsNullOrEmpty(Filter))
            {
                Filter = futureOperationsFilter;
            }
            else
            {
                string currentCmdletFilter = Filter;
                // Wraps the caller's filter in parentheses so its own -or terms cannot escape the
                // added StartTime bound.
                Filter = "((" + currentCmdletFilter + ") -and ( " + futureOperationsFilter + "))";
            }
            arguments["Filter"] = Filter;

            var variables = FilteringHelper.GetFilterVariables(this);

            // When using --date WCF variable the current time is specified in UTC  
            variables["$$date:" + currentTimeString] = currentTime.ToUniversalTime();

            var propertyList = SubsetOfProperties();
            // A single comma-joined entry such as "Id,User" is split into two property names.
            if (propertyList != null && propertyList.Length == 1 && propertyList[0].Contains(","))
            {
                propertyList = propertyList[0].Split(',');
            }

            int totalObjectsReturned = 0;
            ReturnRecord ret;
            object[] records;
            int actualMaxBatchSize;

            // Page results here rather than rely on WCF to do it. This is more memory efficient as records are processed and released per batch.
            do
            {
                // Example: MaxRecordCount 45000 gives batches of 20000, 20000, then 5000.
                actualMaxBatchSize = Math.Min(MaxBatchSize, maxRecordCount - totalObjectsReturned);
                ret = CommonGet(out totalAvailableResultCount, out records, RemoteOperationName(), arguments, variables, propertyList, skip, actualMaxBatchSize, returnTotalRecordCount);
                
                // Stops on a failure other than PagingApplied, or on an empty or null batch;
                // without the empty check the loop could spin when the remote returns nothing.
                if (!ret.IsSuccess && !ret.Matches(ReturnCode.PagingApplied) || records == null || records.Length == 0)
                {
                    break; // stop processing batches
                }

                accumulatedRecords.AddRange(records);
                // Skip advances by what was actually received, so a short batch does not skip
                // records.
                skip += records.Length;
                totalObjectsReturned += records.Length;
            } while (totalObjectsReturned < maxRecordCount && records.Length >= actualMaxBatchSize);

            var response = accumulatedRecords.ToArray();

            // An empty successful result and ObjectDoesNotExist both go through the derived
            // cmdlet's hook, which may change the status.
            if ((ret.IsSuccess && response.Length == 0) || ret.Matches(ReturnCode.ObjectDoesNotExist))
            {
                ret = StatusWhenNoRecordsAreReturned(ret);
            }

            if (ret.IsSuccess || ret.Matches(ReturnCode.PagingApplied))
            {
                FilteringHelper.SubsetProperties(response, propertyList);
                // Enumerates the array so each record is written to the pipeline separately.
                WriteObject(response, true);

                if (returnTotalRecordCount)
                {
                    // Inform the caller how many results match the query criteria
                    WriteError(
                        new PartialDataErrorRecord(
                            response.Length,
                            totalAvailableResultCount,
                            ReturnCodes.GetString(ReturnCode.MaxRecordCountRetrieved)
                        )
                    );
                }

                // WCF wants to signal that the result set was reduced, but correct response in PowerShell, is to return the response and inform that the cmdlet can be called with 
                // a "-MaxRecordCount:0" parameter to disable reducing the result set. Simply return what WCF returns.
                if (ret.Matches(ReturnCode.PagingApplied) && !MyInvocation.BoundParameters.ContainsKey("MaxRecordCount"))
                {
                    WriteWarning(
                        string.Format(
                            CultureInfo.CurrentCulture,
                            ReturnCodes.GetString(ReturnCode.CouldBeMoreObjectsAvailable),
                            response.Length
                        )
                    );
                }
            }
            else if (ret.Matches(ReturnCode.ObjectDoesNotExist))
            {
                // Optional operation "not found" is treated as an error; otherwise derived cmdlet wouldn't be able to know the difference between this scenario
                // and having an empty list of items returned
                WriteError(
                    SdkErrorRecord.CreateErrorRecord(
                        new ItemNotFoundException("Object does not exist"),
                        ReturnCode.ObjectDoesNotExist,
                        ErrorCategory.ObjectNotFound,
                        null
                    )
                );
            }

            // PowerShell doesn't consider PagingApplied or ObjectDoesNotExist as errors. Return success to client here as to not cause error msg to be displayed in the result
            if (ret.Matches(ReturnCode.PagingApplied) || ret.Matches(ReturnCode.ObjectDoesNotExist))
            {
                // Runs after the warnings and errors above, which still need the original code.
                ret = ReturnRecord.CreateRecord(ReturnCode.Success);
            }

            return ret;
        }
    }
}
