/*
 * Exception raised by PolicySetsClient for failed requests. It carries an optional HTTP status
 * code and a reason phrase alongside the message, and keeps both through runtime serialization.
 */
using System;
using System.Net;
using System.Runtime.Serialization;

namespace Obrotro.CloudServices.PolicySets.Client
{
    [Serializable]
    public class PolicySetsClientException : Exception
    {
        public PolicySetsClientException(HttpStatusCode? statusCode, string reason, string message, Exception innerException) : base(message, innerException)
        {
            StatusCode = statusCode;
            Reason = reason;
        }

        protected PolicySetsClientException(SerializationInfo serializationInfo, StreamingContext streamingContext) : base(serializationInfo, streamingContext)
        {
            Reason = serializationInfo.GetString(nameof(Reason));
            // GetObjectData stores StatusCode as an int, and it is cast back to the nullable enum
            // here.
            StatusCode = (HttpStatusCode?) serializationInfo.GetInt32(nameof(StatusCode));
        }

        public override void GetObjectData(SerializationInfo serializationInfo, StreamingContext streamingContext)
        {
            base.GetObjectData(serializationInfo, streamingContext);
            serializationInfo.AddValue(nameof(Reason), Reason);
            // Written as an int so that the deserializing constructor can read it with GetInt32.
            serializationInfo.AddValue(nameof(StatusCode), StatusCode, typeof(int));
        }

        public HttpStatusCode? StatusCode { get; private set; }

        public string Reason { get; set; }
    }
}
