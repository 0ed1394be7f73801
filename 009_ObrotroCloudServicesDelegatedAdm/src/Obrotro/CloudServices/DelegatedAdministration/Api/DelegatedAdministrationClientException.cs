using System;
using System.Net;
using System.Runtime.Serialization;

namespace Obrotro.CloudServices.DelegatedAdministration.Api
{
  /// <summary>
  /// Delegated administration client exception
  /// </summary>
  [Serializable]
  public class DelegatedAdministrationClientException : Exception
	{
	   /// <summary>
  	/// Default constructor
  	/// </summary>
    /// <param name="reason">the reason</param>
    /// <param name="message">the message</param>
    /// <param name="detail">the detail</param>
    /// <param name="statusCode">the status code</param>
    /// <param name="innerException">the inner exception</param>
    public DelegatedAdministrationClientException(string reason, string message, string detail, HttpStatusCode? statusCode, Exception innerException)
      : base(message, innerException)
    {
      // Reason and Detail are kept apart from Message, which goes to the base Exception.
      // StatusCode may be null.
      Reason = reason;
      Detail = detail;
      StatusCode = statusCode;
    }

    /// <inheritdoc />
    public override void GetObjectData(SerializationInfo info, StreamingContext context)
	  {
	    base.GetObjectData(info, context);
	    // Reason, Detail and StatusCode are added after the base data, so a serialized copy keeps
	    // them together with the message and inner exception.
	    info.AddValue("Reason", Reason);
	    info.AddValue("Detail", Detail);
	    info.AddValue("StatusCode", StatusCode, typeof(int));
	  }
		
    /// <summary>
    /// The reason
    /// </summary>
	  public string Reason { get; set; }
		
    /// <summary>
    /// The detail
    /// </summary>
    public string Detail { get; private set; }

    /// <summary>
    /// The status code
    /// </summary>
    public HttpStatusCode? StatusCode { get; private set; }
  }
}
