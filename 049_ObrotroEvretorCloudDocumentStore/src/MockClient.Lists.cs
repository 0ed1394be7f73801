using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Obrotro.Xaxd.Cloud.DocumentStore.Models;
using Obrotro.Xaxd.Utils;
using Obrotro.Xaxd.Utils.Strings;

namespace Obrotro.Xaxd.Cloud.DocumentStore
{
    public sealed partial class MockClient
    {
        /// <summary>
        /// The keys of the links that still point at the document, in the order they were set, after
        /// sinceLink when given and at most limit of them.
        /// </summary>
        public Task<ICollection<string>> GetDocumentSymbolicLinksAsync(string key, string sinceLink = null, int? limit = null, string obrotro_TransactionId = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            lock (_tree)
            {
                var docNode = GetNodeOrThrow(key);
                var links = docNode.Data.Links.Where(link => Tree<DocumentNode>.FixupPath(_tree.Get(link)?.Data.Document.SymbolicLinkTarget) == docNode.Data.Document.Key);
                if (!string.IsNullOrEmpty(sinceLink))
                {
                    links = links.SkipWhile(link => link != sinceLink).Skip(1);
                }
                return Task.FromResult((ICollection<string>)links.Take(limit ?? int.MaxValue).ToList());
            }
        }

        /// <summary>
        /// The mock keeps no history and records no transaction ids, so a document's audit trail is
        /// its latest write, returned when it falls in [startEpochMs, stopEpochMs] and no
        /// transactionId is asked for.
        /// </summary>
        public Task<ICollection<AuditEntry>> GetDocumentAuditAsync(string key, string transactionId = null, long? startEpochMs = null, long? stopEpochMs = null, int? limit = null, string obrotro_TransactionId = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            lock (_tree)
            {
                var doc = GetNodeOrThrow(key).Data.Document;
                var entry = new AuditEntry
                {
                    Key = doc.Key,
                    ETag = doc.ETag,
                    TimeStamp = new DateTimeOffset(DateTime.SpecifyKind(doc.LastModified, DateTimeKind.Utc)),
                    Provider = doc.Provider,
                    ProcessingNode = doc.ProcessingNode,
                    Data = doc.Values,
                };
                var epochMs = entry.TimeStamp.ToUnixTimeMilliseconds();
                var entries = new[] { entry }.Where(o => transactionId == null && epochMs >= (startEpochMs ?? long.MinValue) && epochMs <= (stopEpochMs ?? long.MaxValue));
                return Task.FromResult((ICollection<AuditEntry>)entries.Take(limit ?? int.MaxValue).ToList());
            }
        }

        /// <summary>
        /// One page of the document's attachments by name (ordinal order): those after
        /// continuationToken, at most limit; the page's ContinuationToken is its last name while more
        /// remain.
        /// </summary>
        public Task<DocumentAttachments> EnumerateDocumentAttachmentAsync(string key, string continuationToken = null, int? limit = null, string obrotro_TransactionId = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            lock (_tree)
            {
                var attachments = GetNodeOrThrow(key).Data.Attachments;
                var names = attachments.Keys.Where(name => continuationToken == null || string.CompareOrdinal(name, continuationToken) > 0).OrderBy(name => name, StringComparer.Ordinal).ToList();
                var page = new DocumentAttachments();
                foreach (var name in names.Take(limit ?? int.MaxValue))
                {
                    page.Attachments.Add(new DocumentAttachment { Name = name, Size = attachments[name].Length, ETag = name.Sha1() });
                }
                page.ContinuationToken = names.Count > page.Attachments.Count ? page.Attachments.LastOrDefault()?.Name : null;
                return Task.FromResult(page);
            }
        }

        /// <summary>
        /// Scripts run on the service; the mock has nothing to run them with.
        /// </summary>
        public Task<ScriptResponse> ExecuteScriptAsync(string script, string obrotro_TransactionId = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            throw new NotImplementedException();
        }

        private TreeNode<DocumentNode> GetNodeOrThrow(string key)
        {
            return GetInternalFollowSymlinks(key) ?? throw new DocumentStoreClientException($"The document key path '{key}' was not found in any of the mounted stores", 404, string.Empty, null);
        }
    }
}
