using System;
using System.Diagnostics.CodeAnalysis;
using System.Net;
using System.Runtime.Serialization;
using System.Net.Http;

namespace Obrotro.CloudServices.Cws.ApiClient
{
    /// <summary>
    /// Exception carrying the service's failure reason, detail text and the HTTP status, if any,
    /// alongside the message.
    /// </summary>
    [Serializable]
    public class CwsException : Exception
    {
        public CwsException(string reason, string message, string detail, HttpStatusCode? statusCode, Exception innerException)
            : base(message, innerException)
        {
            Reason = reason;
            Detail = detail;
            StatusCode = statusCode;
        }

        protected CwsException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            Reason = info.GetString("Reason");
            Detail = info.GetString("Detail");
            // A missing status is written as null and read back as null, and a present one is
            // converted to an int and cast, so both survive the round trip.
            object statusCode = info.GetValue("StatusCode", typeof(object));
            StatusCode = statusCode == null ? (HttpStatusCode?)null : (HttpStatusCode)Convert.ToInt32(statusCode);
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("Reason", this.Reason);
            info.AddValue("Detail", this.Detail);
            // The status is stored as an int so the deserializing constructor can read it as an
            // int, or null when missing.
            info.AddValue("StatusCode", this.StatusCode, typeof(int));
        }

        public string Reason { get; set; }

        public string Detail { get; }

        public HttpStatusCode? StatusCode { get; }
    }
}
