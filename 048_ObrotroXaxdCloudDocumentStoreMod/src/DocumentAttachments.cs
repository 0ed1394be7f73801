/*
 * Pairs a list of DocumentAttachment entries with a continuation token string.
 */
namespace Obrotro.Xaxd.Cloud.DocumentStore.Models
{
    using System.Collections.Generic;

    public sealed class DocumentAttachments
    {
        public DocumentAttachments()
        {
            // Starts empty, not null, though the setter can replace it.
            Attachments = new List<DocumentAttachment>();
        }

        public string ContinuationToken { get; set; }

        public IList<DocumentAttachment> Attachments { get; set; }
    }
}
