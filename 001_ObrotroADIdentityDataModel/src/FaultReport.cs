namespace Obrotro.ADIdentity.DataModel
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Fault report.
    /// </summary>
    [Serializable]
    [DataContract(Name = "FaultReport", Namespace = "http://schemas.datacontract.org/2004/07/Obrotro.AdIdentity.Definitions")]
    public class FaultReport
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FaultReport" /> class.
        /// </summary>
        /// <param name="status">Status to record.</param>
        /// <param name="fault">Fault to record.</param>
        public FaultReport(ADIdentityStatus status, Exception fault) 
        {
            // A new Exception is built from the message alone, so the type, stack and inner
            // exceptions are dropped before the fault is serialized. A null fault stays null.
            this.Fault = fault == null ? fault : new Exception(fault.Message);
            this.Status = status;
        }

        /// <summary>
        /// Gets or sets the error reason.
        /// </summary>
        [DataMember]
        public ADIdentityStatus Status { get; set; }

        /// <summary>
        /// Gets or sets the exception details.
        /// </summary>
        [DataMember]
        public Exception Fault { get; set; }
    }
}
