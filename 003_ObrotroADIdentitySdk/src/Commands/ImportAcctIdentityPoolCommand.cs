using System;
using System.Linq;
using System.Management.Automation;

namespace Obrotro.ADIdentity.Sdk.Commands
{
    /// <summary>
    /// Imports Identity Pool data in JSON format
    /// </summary>
    [Cmdlet(VerbsData.Import, "AcctIdentityPool")]
    [OutputType(typeof(string))]
    public class ImportAcctIdentityPoolCommand : LoggingCmdletBase
    {
        /// <summary>
        /// <para type="description">
        /// Identity pool data in JSON format
        /// </para>
        /// </summary>
        [Parameter(Mandatory = true, ValueFromPipelineByPropertyName = true)]
        public String IdentityPoolData { get; set; }

        /// <summary>
        /// <para type="description">
        /// Scopes for the imported identity pool
        /// </para>
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateNotNull()]
        public String[] Scope { get; set; }

        /// <summary>
        /// <para type="description">
        /// Uid of the Identity Zone in which to operate
        /// </para>
        /// </summary>
        [Parameter(Mandatory = false)]
        public Guid? ZoneUid { get; set; }

        /// <summary>
        /// Imports Identity Pool data in JSON format
        /// </summary>
        protected override Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord Process()
        {
            // The service is asked what it supports before the import, so this command can still
            // work against a service that lacks the parameterized import.
            var result = Proxy.GetServiceAddedCapability(out var addedCapabilityList);

            IdentityPool identityPool = null;
            if (result.Matches(Obrotro.Fma.Sdk.CommonCmdlets.ReturnCode.Success))
            {
                // Only the parameterized call can pass Scope and return the created pool. On the
                // older path Scope is ignored and nothing is written. ZoneUid is not sent on
                // either path.
                if (addedCapabilityList.Contains("NewIdentityPoolParameterized"))
                {
                    result = Proxy.ImportIdentityPoolParameterized(out identityPool, new ImportIdentityPoolParameters()
                    {
                        ImportData = IdentityPoolData,
                        LoggingId = LoggingId,
                        Scope = Scope
                    });
                }
                else
                {
                    // The older call has no out pool, so identityPool stays null and the output
                    // step below is skipped.
                    result = Proxy.ImportIdentityPool(IdentityPoolData, LoggingId);
                }
            }
            // If the capability query itself fails, neither import runs and that failure record is
            // what gets returned. The null check covers the older path and any case where no pool
            // came back.
            if (result.Matches(AdIdentityStatus.Success) && identityPool != null)
            {
                WriteObject(identityPool);
            }
            return result;
        }
    }
}
