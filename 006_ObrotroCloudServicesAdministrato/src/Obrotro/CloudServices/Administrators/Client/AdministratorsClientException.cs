using System;
using System.Net;

namespace Obrotro.CloudServices.Administrators.Client
{
    /// <summary>
    /// Carries the HTTP status and a short reason alongside the message so callers can branch on
    /// the failure without parsing text.
    /// </summary>
    [Serializable]
    public class AdministratorsClientException : Exception
    {
        #region Constructors

        /// <summary>
        /// statusCode is nullable because a failure may occur before any response is received.
        /// </summary>
        public AdministratorsClientException(HttpStatusCode? statusCode, string reason, string message, Exception innerException)
            : base(message, innerException)
        {
            StatusCode = statusCode;
            Reason = reason;
        }

        /// <summary>
        /// Restores the values written by GetObjectData; the keys must stay in step with it.
        /// </summary>
        protected AdministratorsClientException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
            Reason = info.GetString("Reason");
            // The status is read back as an int and cast, and a missing status comes back as null.
            object statusCode = info.GetValue("StatusCode", typeof(object));
            StatusCode = statusCode == null ? (HttpStatusCode?)null : (HttpStatusCode)Convert.ToInt32(statusCode);
        }

        #endregion

        #region Public methods

        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("Reason", Reason);
            // Stored as an int, or null when absent, so the round trip in the serialization constructor
            // matches.
            info.AddValue("StatusCode", StatusCode, typeof(int));
        }

        #endregion

        #region Public properties

        public HttpStatusCode? StatusCode { get; private set; }
        public string Reason { get; set; }

        #endregion
    }
}
