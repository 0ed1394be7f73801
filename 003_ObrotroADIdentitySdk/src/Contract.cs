/*
 * Holds the result shapes for bulk account operations and the connection constants of the AD
 * identity service. AccountOperationSummary copies the failed accounts into an array and counts
 * them, and AccountOperationDetailedSummary adds the successful accounts and their count.
 * Constants is a lazily created singleton that the cmdlet bases pass to their generic bases.
 */
namespace Obrotro.ADIdentity.Sdk
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using Xaxd.Wcf.Client.Models;
    using Fma.Sdk.CommonCmdlets;
    using Fma.Sdk.Utilities;
    using Fma.Sdk.Utilities.Logging;
    using Resources;
    using Xaxd.Utilities;

    [Serializable]
    public class AccountOperationDetailedSummary : AccountOperationSummary
    {
        public AccountOperationDetailedSummary(
            IEnumerable<Identity> successfulAccounts,
            IEnumerable<AccountError> failedAccounts)
            : base(failedAccounts)
        {
            // A null success list gives an empty array and a count of zero, so callers can read
            // SuccessfulAccounts without a null check. Example: 3 successes and 1 failure give
            // counts of 3 and 1.
            if (successfulAccounts == null)
            {
                this.SuccessfulAccounts = new Identity[0];
                this.SuccessfulAccountsCount = 0;
            }
            else
            {
                this.SuccessfulAccounts = successfulAccounts.ToArray();

                this.SuccessfulAccountsCount = this.SuccessfulAccounts.Length;
            }
        }

        public Identity[] SuccessfulAccounts { get; set; }
    }

    [Serializable]
    public class AccountOperationSummary
    {
        /// <summary>
        /// failedAccounts must not be null, because ToArray throws on a null source.
        /// SuccessfulAccountsCount stays 0 here and is set only by the derived class.
        /// </summary>
        public AccountOperationSummary(IEnumerable<AccountError> failedAccounts)
        {    
            this.FailedAccounts = failedAccounts.ToArray();

            this.FailedAccountsCount = this.FailedAccounts.Length;
        }

        public int SuccessfulAccountsCount { get; set; }

        public int FailedAccountsCount { get; set; }

        public AccountError[] FailedAccounts { get; set; }
    }

    public sealed class Constants : IConstants
    {
        private Constants()
        {
            ServiceType = "Acct";
            EndpointAddress = "Obrotro/AdIdentityContract/v2";
            Log = new LogSourceModule("ADIdentitySnapIn", "BFEFC7B2-3A8E-6121-F30B-26C7B6A6CA8B").WithTraceContext();
            StatusCodes = new StatusCodes("ADIdentityStatus", Resources.Resources.ResourceManager, Resources.Resources.Culture);
            ServiceName = "ADIdentity";
        }

        /// <summary>
        /// Lazy runs this factory once, on the first read of Instance. It adds this assembly's
        /// directory to the resolver's search path before the constructor runs.
        /// </summary>
        private static readonly Lazy<Constants> _instance = new Lazy<Constants>(() =>
        {
            AssemblyResolver.AddSearchPath(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location));
            return new Constants();
        });

        public string ServiceType { get; private set; }

        public string EndpointAddress { get; private set; }

        public IFmaLog Log { get; private set; }

        public StatusCodes StatusCodes { get; private set; }

        public string ServiceName { get; }

        public static Constants Instance
        {
            get
            {
                return _instance.Value;
            }
        }
    }
}
