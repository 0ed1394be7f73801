/*
 * Serializable result of an account creation: either the new account's SID, GUID, names and domain
 * controller, or a status with a trimmed fault. The two constructors set every property once,
 * except AccountGuid, which keeps a public setter.
 */
using System;
using System.Runtime.Serialization;

namespace Obrotro.ADIdentity.DataModel
{
    [Serializable]
    [DataContract(Name = "NewAccountDetails", Namespace = "http://schemas.datacontract.org/2004/07/Obrotro.AdIdentity.Definitions")]
    public class NewAccountDetails
    {
        public NewAccountDetails(ADIdentityStatus status, string sid, Guid accountGuid, string accountName, string netBiosDomain, string domainController)
        {
            Status = status;
            Sid = sid;
            AccountGuid = accountGuid;
            AccountName = accountName;
            NetBiosDomainName = netBiosDomain;
            DomainController = domainController;
        }

        /// <summary>
        /// Failure form: Sid, AccountName, NetBiosDomainName and DomainController stay null, and
        /// AccountGuid is Guid.Empty, so only Status and DiagnosticInformation carry meaning.
        /// </summary>
        public NewAccountDetails(ADIdentityStatus status, Exception fault)
            : this(status, null, Guid.Empty, null, null, null)
        {
            // A null fault stays null. Otherwise only the message is copied into a plain new
            // Exception, which also drops the original exception type and any inner exception.
            DiagnosticInformation = fault == null ? fault : new Exception(fault.Message); // exclude stack trace
        }

        [DataMember]
        public ADIdentityStatus Status { get; private set; }

        [DataMember]
        public string Sid { get; private set; }


        [DataMember]
        public string AccountName { get; private set; }


        [DataMember]
        public string NetBiosDomainName { get; private set; }

        [DataMember]
        public string DomainController { get; private set; }

        [DataMember]
        public Guid AccountGuid { get; set; }


        [DataMember]
        public Exception DiagnosticInformation { get; private set; }
    }
}
