namespace Obrotro.Xaxd.Cloud.DocumentStore.Models
{
    using System;
    using Newtonsoft.Json;

    /// <summary>
    /// Per-key result pairing the requested key with its status, any exception and the document.
    /// Every member is serialized, including the exception.
    /// </summary>
    public class DocumentWithRequestAndStatusCode
    {
        /// <summary>
        /// Gets or sets the Key
        /// </summary>
        public string Key { get; set; }

        /// <summary>
        /// Gets or sets the HttpStatusCode
        /// </summary>
        public int HttpStatusCode { get; set; }

        /// <summary>
        /// Gets or sets the Exception
        /// </summary>
        public Exception Exception { get; set; }

        /// <summary>
        /// Gets or sets the Document
        /// </summary>
        public DocumentWithFullMetadata Document { get; set; }
    }
}
