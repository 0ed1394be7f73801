/*
 * Keeps a whole document store in memory and answers the document store client interface from it,
 * with no network calls. Documents live in a path-keyed tree of DocumentNode entries, and each
 * entry also carries its secrets, its attachment streams and the keys of links that point at it.
 * Each synchronous method runs its async counterpart on the thread pool and blocks for the result.
 * The async methods funnel into a few private helpers: UpsertInternalAsync creates missing path
 * segments and writes values or link targets, DeleteInternalAsync removes a node, and
 * GetInternalFollowSymlinks resolves a key segment by segment through symbolic links. Every lookup
 * or structural change of the tree happens under a lock on _tree. Transaction ids and skipCache
 * flags are accepted but not used.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Obrotro.Xaxd.Cloud.DocumentStore;
using Obrotro.Xaxd.Cloud.DocumentStore.Models;
using Obrotro.Xaxd.Rest.Client.Interfaces;
using Obrotro.Xaxd.Utils;
using Obrotro.Xaxd.Utils.Strings;
using JsonDiffPatch;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using JsonPatcher = JsonDiffPatch.JsonPatcher;
using Exception = Obrotro.Xaxd.Cloud.DocumentStore.Models.Exception;

namespace Obrotro.Xaxd.Cloud.DocumentStore
{
    public sealed partial class MockClient : DocumentStoreClientBase, IClient
    {
        /// <summary>
        /// Per-key payload held in each tree node: the document with its metadata, plus data kept
        /// beside it and never merged into Values. Links collects the keys that were made symbolic
        /// links to this node; UpsertInternalAsync fills it when a link is set.
        /// </summary>
        internal class DocumentNode
        {
            /// <summary>
            /// The collections are created once here and exposed as get-only properties, so callers
            /// add and remove items but never replace the lists. Document stays null until
            /// UpsertInternalAsync assigns it.
            /// </summary>
            public DocumentNode()
            {
                Secrets = new List<DocumentSecret>();
                Links = new List<string>();
                // Maps an attachment name to the MemoryStream holding its bytes. The node owns
                // these streams, and the attachment methods dispose an old stream when they
                // replace or delete it.
                Attachments = new ConcurrentDictionary<string, Stream>();
            }

            public DocumentWithFullMetadata Document { get; set; }

            public List<DocumentSecret> Secrets { get; }

            public IDictionary<string, Stream> Attachments { get; }

            public List<string> Links { get; }
        }

        /// <summary>
        /// Array form so it can be passed to string.Split; element 0 is also used when segments are
        /// joined back together.
        /// </summary>
        private static readonly char[] KeyPathSeparator = {'/'};

        /// <summary>
        /// The whole in-memory store, also used as the lock object for every tree lookup or change.
        /// Monitor locks are re-entrant, so a helper that already holds the lock can call
        /// GetInternalAsync, GetDocumentChildrenAsync or itself recursively without deadlocking.
        /// </summary>
        private readonly Tree<DocumentNode> _tree;
        /// <summary>
        /// Both constructors start with an empty tree, so each MockClient is its own isolated store
        /// and nothing is shared between instances.
        /// </summary>
        public MockClient([JetBrains.Annotations.NotNull] ClientConfiguration configuration, IHttpClientFactory httpClientFactory) : base(configuration, httpClientFactory)
        {
            _tree = new Tree<DocumentNode>();
        }
        public MockClient([JetBrains.Annotations.NotNull] ClientConfiguration configuration) : base(configuration)
        {
            _tree = new Tree<DocumentNode>();
        }
        public ICollection<Store> GetDocumentStores(string obrotroTransactionId = null)
        {
            // Pattern shared by every synchronous wrapper here: the async method runs on a
            // thread-pool thread, and GetAwaiter().GetResult() blocks until it finishes and
            // rethrows the original exception rather than an AggregateException.
            var task = Task.Run(async () => await GetDocumentStoresAsync(obrotroTransactionId, CancellationToken.None).ConfigureAwait(false));
            return task.GetAwaiter().GetResult();
        }

        /// <summary>
        /// Reports one store rooted at "/" whatever the arguments, matching the single tree that
        /// holds every key.
        /// </summary>
        public Task<ICollection<Store>> GetDocumentStoresAsync(
            string obrotro_TransactionId = null,
            CancellationToken cancellationToken = default(CancellationToken))
        {
            var returnStores = new List<Store>();
            var store = new Store {RootPath = "/",};
            returnStores.Add(store);
            return Task.FromResult((ICollection<Store>) returnStores);
        }


        /// <summary>
        /// A missing key reaches the caller of this wrapper as the DocumentStoreClientException
        /// itself, with status 404.
        /// </summary>
        public DocumentWithFullMetadata GetDocument(string key, IEnumerable<string> valuesToReturn = null, bool? skipCache = null, string obrotro_TransactionId = null)
        {
            var task = Task.Run(async () => await GetDocumentAsync(key, valuesToReturn, skipCache, obrotro_TransactionId, CancellationToken.None).ConfigureAwait(false));
            return task.GetAwaiter().GetResult();
        }

        /// <summary>
        /// valuesToReturn and skipCache have no effect, so the full stored document is returned. A
        /// missing key throws at call time, because GetInternalAsync throws before any task is
        /// created.
        /// </summary>
        public Task<DocumentWithFullMetadata> GetDocumentAsync(
            string key, 
            IEnumerable<string> valuesToReturn = null, 
            bool? skipCache = null, 
            string obrotro_TransactionId = null,
            CancellationToken cancellationToken = default(CancellationToken))
        {
            return GetInternalAsync(key);
        }

        public DocumentWithFullMetadata UpsertDocument(
            string key, object document,
            bool? keyShouldNotExist = false,
            string obrotro_TransactionId = null)
        {
            var task = Task.Run(async () => await UpsertDocumentAsync(key, document, keyShouldNotExist, obrotro_TransactionId, CancellationToken.None).ConfigureAwait(false));
            return task.GetAwaiter().GetResult();
        }

        /// <summary>
        /// keyShouldNotExist is ignored, so an existing key is always overwritten. The object is
        /// stored through JToken.FromObject, so anything Json.NET can serialize can be written.
        /// </summary>
        public Task<DocumentWithFullMetadata> UpsertDocumentAsync(
            string key, 
            object document,
            bool? keyShouldNotExist = false,
            string obrotro_TransactionId = null,
            CancellationToken cancellationToken = default(CancellationToken))
        {
            return UpsertInternalAsync(key, document);
        }

        public DocumentWithFullMetadata PatchDocument(string key, DocumentPatchParams patchParams,
            string obrotro_TransactionId = null)
        {
            var task = Task.Run(async () => await PatchDocumentAsync(key, patchParams, obrotro_TransactionId, CancellationToken.None).ConfigureAwait(false));
            return task.GetAwaiter().GetResult();
        }

        /// <summary>
        /// Applies JSON Patch operations to the stored values. Example: values {"a":1} at version 3
        /// with a replace of /a to 2 end as {"a":2} at version 4 with a new ETag. For a missing key
        /// the patch is applied to {} and the result is created through UpsertInternalAsync.
        /// </summary>
        public async Task<DocumentWithFullMetadata> PatchDocumentAsync(
            string key, 
            DocumentPatchParams patchParams,
            string obrotro_TransactionId = null,
            CancellationToken cancellationToken = default(CancellationToken))
        {
            TreeNode<DocumentNode> docNode = null;
            lock (_tree)
            {
                // GetInternalFollowSymlinks returns the node at the key's own path even when that
                // node is a link. The loop therefore keeps following SymbolicLinkTarget until it
                // reaches a node that is not a link, and the patch lands on that target's values.
                docNode = GetInternalFollowSymlinks(key);
                while (docNode != null && !string.IsNullOrEmpty(docNode.Data.Document.SymbolicLinkTarget))
                {
                    docNode = GetInternalFollowSymlinks(docNode.Data.Document.SymbolicLinkTarget);
                }
            }

            // Values that are not already a JToken, such as the null Values of ancestors created
            // by upsert, are patched as an empty JSON object.
            JToken documentJson = docNode == null
                ? JToken.Parse("{}")
                : docNode.Data.Document.Values as JToken ?? JToken.FromObject(new Dictionary<string, string>());

            // JsonDiffPatch.PatchDocument is named in full because PatchDocument is also a method
            // of this class. Parse reads patchParams.Operations as a JSON Patch document.
            var patchDocument = JsonDiffPatch.PatchDocument.Parse(patchParams.Operations);
            // The token is passed by ref because an operation on the document root can replace the
            // whole token rather than change it in place.
            new JsonPatcher().Patch(ref documentJson, patchDocument);
            if (docNode == null)
            {
                return await UpsertInternalAsync(key, documentJson).ConfigureAwait(false);
            }

            // Same version, timestamp and ETag update as UpdateVersion, applied to the resolved
            // target's document.
            docNode.Data.Document.Values = documentJson;
            docNode.Data.Document.Version += 1;
            docNode.Data.Document.LastModified = DateTime.UtcNow;
            docNode.Data.Document.ETag = $"{docNode.Data.Document.Self}:{docNode.Data.Document.Version}".Sha1();
            return docNode.Data.Document;
        }

        public void HkmvDeleteDocument(string key, bool recursive, string correlationId = null)
        {
            // The wrapper returns nothing, but deletion errors such as a 404 still propagate
            // through GetResult.
            Task.Run(async () => await HkmvDeleteDocumentAsync(key, recursive, correlationId, CancellationToken.None).ConfigureAwait(false)).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Same deletion as DeleteDocumentAsync; the recursive flag is handed to the tree's Remove
        /// unchanged.
        /// </summary>
        public Task HkmvDeleteDocumentAsync(string key, bool recursive, string correlationId = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            return DeleteInternalAsync(key, recursive);
        }
        
        public DocumentWithFullMetadata DeleteDocument(string key, bool? recursive, string obrotro_TransactionId = null)
        {
            var task = Task.Run(async () => await DeleteDocumentAsync(key, recursive, obrotro_TransactionId, CancellationToken.None).ConfigureAwait(false));
            return task.GetAwaiter().GetResult();
        }

        public Task<DocumentWithFullMetadata> DeleteDocumentAsync(
            string key, 
            bool? recursive,
            string obrotro_TransactionId = null, 
            CancellationToken cancellationToken = default(CancellationToken))
        {
            // A null recursive flag counts as false.
            return DeleteInternalAsync(key, recursive ?? false);
        }

        public ICollection<DocumentWithRequestAndStatusCode> GetDocuments([JetBrains.Annotations.NotNull] IEnumerable<DocumentBulkQuery> requests, string obrotro_TransactionId = null)
        {
            var task = Task.Run(async () => await GetDocumentsAsync(requests, obrotro_TransactionId, CancellationToken.None).ConfigureAwait(false));
            return task.GetAwaiter().GetResult();
        }

        /// <summary>
        /// Requests are served one at a time, and the response keeps their order with one entry per
        /// request. A failed lookup never escapes this method: its message, source and stack trace
        /// are copied into an entry with status 404, whatever the failure was.
        /// </summary>
        public async Task<ICollection<DocumentWithRequestAndStatusCode>> GetDocumentsAsync(
            [JetBrains.Annotations.NotNull] IEnumerable<DocumentBulkQuery> requests, 
            string obrotro_TransactionId = null,
            CancellationToken cancellationToken = default)
        {
            var response = new Collection<DocumentWithRequestAndStatusCode>();
            foreach (var request in requests)
            {
                DocumentWithFullMetadata doc = null;
                // Exception here is the store's model type through the alias at the top, so the
                // catch names System.Exception explicitly. docEx is a plain data object that is
                // returned, not thrown.
                Exception docEx = null;
                try
                {
                    // request.SkipCache is passed on, but GetDocumentAsync does not use it.
                    doc = await GetDocumentAsync(request.Key, null, request.SkipCache, obrotro_TransactionId, cancellationToken)
                        .ConfigureAwait(false);
                }
                catch (System.Exception ex)
                {
                    docEx = new Exception
                    {
                        Message = ex.Message,
                        Source = ex.Source,
                        StackTrace = ex.StackTrace,
                    };
                }

                // doc is null when the lookup threw, and in that case the 404 entry carries the
                // captured exception; a successful lookup gives a 200 entry with no exception.
                response.Add(doc == null ? new DocumentWithRequestAndStatusCode
                {
                    Document = null,
                    Exception = docEx,
                    HttpStatusCode = (int)HttpStatusCode.NotFound,
                    Key = request.Key
                } : new DocumentWithRequestAndStatusCode
                {
                    Document = doc,
                    HttpStatusCode = (int)HttpStatusCode.OK,
                    Key = request.Key,
                    Exception = docEx
                });

                doc = null;
                docEx = null;
            }

            return response;
        }

        public DocumentWithFullMetadata SetDocumentSymbolicLink(
            string key, 
            string target, 
            bool? keyShouldNotExist = false,
            string obrotro_TransactionId = null)
        {
            // Blocks on SetDocumentSymbolicLinkAsync; a missing target surfaces here as a 404
            // DocumentStoreClientException.
            var task = Task.Run(async () => await SetDocumentSymbolicLinkAsync(key, target, keyShouldNotExist, obrotro_TransactionId, CancellationToken.None).ConfigureAwait(false));
            return task.GetAwaiter().GetResult();
        }

        /// <summary>
        /// Stores target as the link's SymbolicLinkTarget, and keyShouldNotExist is ignored. The
        /// target must already exist as a tree path or UpsertInternalAsync throws 404; on success
        /// the link key is recorded in the target's Links.
        /// </summary>
        public Task<DocumentWithFullMetadata> SetDocumentSymbolicLinkAsync(
            string key, 
            string target,
            bool? keyShouldNotExist = false,
            string obrotro_TransactionId = null,
            CancellationToken cancellationToken = default(CancellationToken))
        {
            return UpsertInternalAsync(key, target, true);
        }

        public ICollection<string> GetDocumentSymbolicLinks(
            string key, 
            string sinceLink = null, 
            int? limit = null,
            string obrotro_TransactionId = null)
        {
            var task = Task.Run(async () => await GetDocumentSymbolicLinksAsync(key, sinceLink, limit, obrotro_TransactionId, CancellationToken.None).ConfigureAwait(false));
            return task.GetAwaiter().GetResult();
        }

        public DocumentWithFullMetadata DeleteDocumentSymbolicLink(string key, string obrotro_TransactionId = null)
        {
            var task = Task.Run(async () => await DeleteDocumentSymbolicLinkAsync(key, obrotro_TransactionId, CancellationToken.None).ConfigureAwait(false));
            return task.GetAwaiter().GetResult();
        }

        /// <summary>
        /// Deletes the node at the key without recursion. DeleteInternalAsync follows links only at
        /// earlier segments, so a link at the last segment removes the link node and leaves its
        /// target in place.
        /// </summary>
        public Task<DocumentWithFullMetadata> DeleteDocumentSymbolicLinkAsync(string key, string obrotro_TransactionId = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            return DeleteInternalAsync(key);
        }

        public ICollection<AuditEntry> GetDocumentAudit(
            [JetBrains.Annotations.NotNull] string key, 
            string transactionId = null,
            long? startEpochMs = null,
            long? stopEpochMs = null,
            int? limit = null, string obrotro_TransactionId = null)
        {
            var task = Task.Run(async () => await GetDocumentAuditAsync(key, transactionId, startEpochMs, stopEpochMs, limit, obrotro_TransactionId, CancellationToken.None).ConfigureAwait(false));
            return task.GetAwaiter().GetResult();
        }

        public DocumentSecret GetDocumentSecret(string key, string secretName, bool? skipCache = null, string obrotro_TransactionId = null)
        {
            var task = Task.Run(async () => await GetDocumentSecretAsync(key, secretName, skipCache, obrotro_TransactionId, CancellationToken.None).ConfigureAwait(false));
            return task.GetAwaiter().GetResult();
        }

        /// <summary>
        /// Looks the secret up by name on the node that GetInternalFollowSymlinks returns; for a
        /// key ending in a link, that is the link node and not its target. A secret whose ExpiresAt
        /// is earlier than now is reported as not found, but it stays in the list.
        /// </summary>
        public Task<DocumentSecret> GetDocumentSecretAsync(string key, string secretName, bool? skipCache = null, string obrotro_TransactionId = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            TreeNode<DocumentNode> docNode;
            lock (_tree)
            {
                docNode = GetInternalFollowSymlinks(key);
            }

            if (docNode == null)
            {
                throw new DocumentStoreClientException($"The document key path '{key}' was not found in any of the mounted stores", (int)HttpStatusCode.NotFound, string.Empty, null);
            }

            // The name comparison ignores case, so "Token" and "token" find the same secret.
            var docSecret = docNode.Data.Secrets.FirstOrDefault(o => o.Name.Equals(secretName, StringComparison.OrdinalIgnoreCase));
            if (docSecret != null)
            {
                // Expiry is checked against UTC now; because of >=, a secret that expires exactly
                // now still counts as valid.
                if (docSecret.ExpiresAt >= DateTime.UtcNow)
                {
                    return Task.FromResult(docSecret);
                }
            }

            throw new DocumentStoreClientException($"The document secret '{secretName}' under key path '{key}' was not found in any of the mounted stores", (int)HttpStatusCode.NotFound, string.Empty, null);
        }
        public DocumentSecret DeleteDocumentSecret(string key, string secretName, string obrotro_TransactionId = null)
        {
            var task = Task.Run(async () => await DeleteDocumentSecretAsync(key, secretName, obrotro_TransactionId, CancellationToken.None).ConfigureAwait(false));
            return task.GetAwaiter().GetResult();
        }

        /// <summary>
        /// Removes the secret from the key's node and returns the removed instance. Unlike the get,
        /// this does not check expiry, so an expired secret can still be deleted.
        /// </summary>
        public Task<DocumentSecret> DeleteDocumentSecretAsync(string key, string secretName, string obrotro_TransactionId = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            TreeNode<DocumentNode> docNode;
            lock (_tree)
            {
                docNode = GetInternalFollowSymlinks(key);
            }

            if (docNode == null)
            {
                throw new DocumentStoreClientException($"The document key path '{key}' was not found in any of the mounted stores", (int)HttpStatusCode.NotFound, string.Empty, null);
            }

            var docSecret = docNode.Data.Secrets.FirstOrDefault(o => o.Name.Equals(secretName, StringComparison.OrdinalIgnoreCase));
            if (docSecret != null)
            {
                docNode.Data.Secrets.Remove(docSecret);
                return Task.FromResult(docSecret);
            }

            throw new DocumentStoreClientException($"The document secret '{secretName}' under key path '{key}' was not found in any of the mounted stores", (int)HttpStatusCode.NotFound, string.Empty, null);
        }
        public DocumentSecret UpsertDocumentSecret(string key, DocumentSecretParams value, string obrotro_TransactionId = null)
        {
            var task = Task.Run(async () => await UpsertDocumentSecretAsync(key, value, obrotro_TransactionId, CancellationToken.None).ConfigureAwait(false));
            return task.GetAwaiter().GetResult();
        }

        /// <summary>
        /// Upserts by case-insensitive name. An existing secret keeps its original Name and Created
        /// time, its value and expiry are replaced, and its Version goes up by one, e.g. 2 to 3. A
        /// new secret starts at version 1, with Created and LastModified set to now.
        /// </summary>
        public Task<DocumentSecret> UpsertDocumentSecretAsync(string key, DocumentSecretParams value, string obrotro_TransactionId = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            TreeNode<DocumentNode> docNode;
            lock (_tree)
            {
                docNode = GetInternalFollowSymlinks(key);
            }

            if (docNode == null)
            {
                throw new DocumentStoreClientException($"The document key path '{key}' was not found in any of the mounted stores", (int)HttpStatusCode.NotFound, string.Empty, null);
            }

            var docSecret = docNode.Data.Secrets.FirstOrDefault(o => o.Name.Equals(value.Name, StringComparison.OrdinalIgnoreCase));
            if (docSecret != null)
            {
                // Mutates the stored instance, so a DocumentSecret returned earlier by a get or
                // upsert shows this change too.
                docSecret.Value = value.Value;
                docSecret.ExpiresAt = value.ExpiresAt;
                docSecret.LastModified = DateTime.UtcNow;
                docSecret.Version += 1;
                return Task.FromResult(docSecret);
            }
            var secret = new DocumentSecret
            {
                Name = value.Name,
                Value = value.Value,
                ExpiresAt = value.ExpiresAt,
                LastModified = DateTime.UtcNow,
                Created = DateTime.UtcNow,
                Version = 1
            };
            docNode.Data.Secrets.Add(secret);
            return Task.FromResult(secret);
        }
        public ICollection<DocumentSecret> EnumerateDocumentSecret(string key, string sinceSecret = null, int? limit = null,
            string obrotro_TransactionId = null)
        {
            var task = Task.Run(async () => await EnumerateDocumentSecretAsync(key, sinceSecret, limit, obrotro_TransactionId, CancellationToken.None).ConfigureAwait(false));
            return task.GetAwaiter().GetResult();
        }

        /// <summary>
        /// sinceSecret and limit are not applied. Every unexpired secret on the node is returned in
        /// list order, in a new list, so later adds or removes on the node do not alter the result.
        /// </summary>
        public Task<ICollection<DocumentSecret>> EnumerateDocumentSecretAsync(
            string key, 
            string sinceSecret = null, 
            int? limit = null,
            string obrotro_TransactionId = null, 
            CancellationToken cancellationToken = default(CancellationToken))
        {
            TreeNode<DocumentNode> docNode;
            lock (_tree)
            {
                docNode = GetInternalFollowSymlinks(key);
            }

            if (docNode == null)
            {
                throw new DocumentStoreClientException($"The document key path '{key}' was not found in any of the mounted stores", (int)HttpStatusCode.NotFound, string.Empty, null);
            }


            return Task.FromResult((ICollection<DocumentSecret>)docNode.Data.Secrets.Where(secret => secret.ExpiresAt >= DateTime.UtcNow).ToList());
        }
        public FileResponse GetDocumentAttachment(string key, string attachmentName, string obrotro_TransactionId = null)
        {
            var task = Task.Run(async () => await GetDocumentAttachmentAsync(key, attachmentName, obrotro_TransactionId, CancellationToken.None).ConfigureAwait(false));
            return task.GetAwaiter().GetResult();
        }

        /// <summary>
        /// Returns a copy of the attachment bytes in a FileResponse with status 200 and no headers;
        /// the HttpClient and HttpResponseMessage handed in are new, empty instances.
        /// </summary>
        public async Task<FileResponse> GetDocumentAttachmentAsync(string key, string attachmentName, string obrotro_TransactionId = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            TreeNode<DocumentNode> docNode;
            lock (_tree)
            {
                docNode = GetInternalFollowSymlinks(key);
            }

            if (docNode == null)
            {
                throw new DocumentStoreClientException($"The document key path '{key}' was not found in any of the mounted stores", (int)HttpStatusCode.NotFound, string.Empty, null);
            }

            if (docNode.Data.Attachments.ContainsKey(attachmentName))
            {
                // copy the memory stream so caller doesn't need to care about disposing the stream for the document we are returning against.
                var stream = docNode.Data.Attachments[attachmentName];
                var copyStream = new MemoryStream();

                // Positions are reset before the copy so the whole stream is read, wherever an
                // earlier reader stopped. They are reset again afterwards so the next reader of
                // either stream starts at byte 0.
                stream.Position = 0;
                await stream.CopyToAsync(copyStream, cancellationToken).ConfigureAwait(false);
                copyStream.Position = 0;
                stream.Position = 0;

#pragma warning disable IDISP001
                // copyStream is not disposed here, because it belongs to the returned FileResponse
                // and its caller.
                return new FileResponse((int)HttpStatusCode.OK, new Dictionary<string, IEnumerable<string>>(), copyStream, new HttpClient(), new HttpResponseMessage());
#pragma warning restore IDISP001
            }

            throw new DocumentStoreClientException($"The document attachment under key path '{key}' was not found", (int)HttpStatusCode.NotFound, string.Empty, null);
        }
        public DocumentAttachment DeleteDocumentAttachment(string key, string attachmentName, string obrotro_TransactionId = null)
        {
            var task = Task.Run(async () => await DeleteDocumentAttachmentAsync(key, attachmentName, obrotro_TransactionId, CancellationToken.None).ConfigureAwait(false));
            return task.GetAwaiter().GetResult();
        }

        /// <summary>
        /// Removes the named attachment and disposes its stream. The returned metadata reports the
        /// stored size, an ETag derived from the name alone, and no content type, since none is
        /// kept.
        /// </summary>
        public Task<DocumentAttachment> DeleteDocumentAttachmentAsync(string key, string attachmentName, string obrotro_TransactionId = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            TreeNode<DocumentNode> docNode;
            lock (_tree)
            {
                docNode = GetInternalFollowSymlinks(key);
            }

            if (docNode == null)
            {
                throw new DocumentStoreClientException($"The document key path '{key}' was not found in any of the mounted stores", (int)HttpStatusCode.NotFound, string.Empty, null);
            }

            Task<DocumentAttachment> result;
            if (docNode.Data.Attachments.ContainsKey(attachmentName))
            {
                // Length is read inside the using block, before disposal, because a disposed
                // MemoryStream throws when Length is read.
                using (var existingStream = docNode.Data.Attachments[attachmentName])
                {
                    docNode.Data.Attachments.Remove(attachmentName);
                    result = Task.FromResult(new DocumentAttachment
                    {
                        ContentType = null,
                        ETag = attachmentName.Sha1(),
                        LastModified = DateTimeOffset.UtcNow,
                        Name = attachmentName,
                        Size = existingStream.Length,
                    });
                }
            }
            else
            {
                throw new DocumentStoreClientException($"The document attachment under key path '{key}' was not found", (int)HttpStatusCode.NotFound, string.Empty, null);
            }

            return result;
        }
        public DocumentAttachment UpsertDocumentAttachment(
            string key, 
            string attachmentName, 
            FileParameter file, 
            string contentType = null,
            string obrotro_TransactionId = null)
        {
            var task = Task.Run(async () => await UpsertDocumentAttachmentAsync(key, attachmentName, file, contentType, obrotro_TransactionId, CancellationToken.None).ConfigureAwait(false));
            return task.GetAwaiter().GetResult();
        }

        /// <summary>
        /// Adds or replaces an attachment. The uploaded data is copied in full into a new
        /// MemoryStream owned by the node, so the caller may close the FileParameter stream
        /// afterwards. contentType is echoed in the result but not kept.
        /// </summary>
        public async Task<DocumentAttachment> UpsertDocumentAttachmentAsync(
            string key, 
            string attachmentName, 
            FileParameter @file,
            string contentType = null,
            string obrotro_TransactionId = null, 
            CancellationToken cancellationToken = default(CancellationToken))
        {
            TreeNode<DocumentNode> docNode;
            lock (_tree)
            {
                docNode = GetInternalFollowSymlinks(key);
            }

            if (docNode == null)
            {
                throw new DocumentStoreClientException($"The document key path '{key}' was not found in any of the mounted stores", (int)HttpStatusCode.NotFound, string.Empty, null);
            }

            // A stream already stored under the same name is disposed and removed first, then the
            // new stream is stored under that name.
            if (docNode.Data.Attachments.ContainsKey(attachmentName))
            {
                using (docNode.Data.Attachments[attachmentName])
                {
                    docNode.Data.Attachments.Remove(attachmentName);
                }
            }

            var copyStream = new MemoryStream();
            // Copies from the file stream's current position. The stored copy is rewound to 0 so
            // later reads start at its first byte.
            await @file.Data.CopyToAsync(copyStream, cancellationToken).ConfigureAwait(false);
            copyStream.Position = 0;
            docNode.Data.Attachments[attachmentName] = copyStream;

            // The ETag comes from the attachment name only, so uploading different bytes under the
            // same name gives the same ETag.
            return new DocumentAttachment
            {
                ContentType = contentType,
                ETag = attachmentName.Sha1(),
                LastModified = DateTimeOffset.UtcNow,
                Name = attachmentName,
                Size = copyStream.Length,
            };
        }
        public DocumentAttachments EnumerateDocumentAttachment(
            string key, 
            string continuationToken = null, 
            int? limit = null,
            string obrotro_TransactionId = null)
        {
            var task = Task.Run(async () => await EnumerateDocumentAttachmentAsync(key, continuationToken, limit, obrotro_TransactionId, CancellationToken.None).ConfigureAwait(false));
            return task.GetAwaiter().GetResult();
        }

        public ICollection<string> GetDocumentChildren([JetBrains.Annotations.NotNull] string key = null, string childKeyPattern = null, string sinceChild = null, int? limit = null, bool? skipCache = null,
            string obrotro_TransactionId = null)
        {
            var task = Task.Run(async () => await GetDocumentChildrenAsync(key, childKeyPattern, sinceChild, limit, skipCache, obrotro_TransactionId, CancellationToken.None).ConfigureAwait(false));
            return task.GetAwaiter().GetResult();
        }

        /// <summary>
        /// Lists the child names of the node at key, filtered and paged, with the whole listing
        /// under the tree lock. A null limit becomes 0, and any limit of 0 or less gives an empty
        /// list even when children exist.
        /// </summary>
        public Task<ICollection<string>> GetDocumentChildrenAsync(
            [JetBrains.Annotations.NotNull] string key = null, 
            string childKeyPattern = null, 
            string sinceChild = null, 
            int? limit = null, 
            bool? skipCache = null,
            string obrotro_TransactionId = null, 
            CancellationToken cancellationToken = default(CancellationToken))
        {
            lock (_tree)
            {
                var docNode = GetInternalFollowSymlinks(key);

                if (docNode == null)
                {
                    throw new DocumentStoreClientException($"The document key path '{key}' was not found in any of the mounted stores", (int)HttpStatusCode.NotFound, string.Empty, null);
                }

                var localLimit = limit ?? 0;
                var children = new List<string>();
                ICollection<string> result = new List<string>();
                if (!string.IsNullOrEmpty(childKeyPattern))
                {
                    // The pattern is matched against each child name with
                    // StringUtilities.WildcardMatch; without a pattern every child is taken.
                    children.AddRange(docNode.Children.Where(o => StringUtilities.WildcardMatch(o.Name, childKeyPattern)).Select(o => o.Name));
                }
                else
                {
                    children.AddRange(docNode.Children.Select(o => o.Name));
                }
                // Sorting with the default string comparer gives the stable order that sinceChild
                // paging depends on.
                children.Sort();

                // sinceChild must be one of the sorted names. A name that is absent, including one
                // dropped by the pattern filter, throws ArgumentOutOfRangeException rather than
                // returning an empty list.
                var sinceIndex = string.IsNullOrEmpty(sinceChild) ? 0 : children.IndexOf(sinceChild);
                if (sinceIndex == -1)
                {
                    throw new ArgumentOutOfRangeException(nameof(sinceChild));
                }

                // takeCount only decides whether anything is returned; after sinceChild,
                // localLimit is applied again to what follows. Example: with children a, b, c, d,
                // sinceChild "b" and limit 2 give c and d, while sinceChild "d" gives an empty
                // list because nothing follows it.
                var takeCount = Math.Min(children.Count, localLimit);
                if (takeCount > 0)
                {
                    if (string.IsNullOrEmpty(sinceChild))
                    {
                        foreach(var child in children.Take(takeCount))
                        {
                            result.Add(child);
                        }
                    }
                    else
                    {
                        if (sinceIndex+1 < children.Count)
                        {
                            children = children.GetRange(sinceIndex + 1, children.Count - (sinceIndex + 1));
                            foreach (var child in children.Take(localLimit))
                            {
                                result.Add(child);
                            }
                        }
                    }
                }

                return Task.FromResult(result);
            }
        }
        public ScriptResponse ExecuteScript(string script, string obrotro_TransactionId = null)
        {
            var task = Task.Run(async () => await ExecuteScriptAsync(script, obrotro_TransactionId, CancellationToken.None).ConfigureAwait(false));
            return task.GetAwaiter().GetResult();
        }

        public void DeleteDocument(string key, bool recursive, bool skipCache, string correlationId = null)
        {
            Task.Run(async () => await DeleteDocumentAsync(key, recursive, skipCache, correlationId, CancellationToken.None).ConfigureAwait(false)).GetAwaiter().GetResult();
        }

        /// <summary>
        /// skipCache has no effect; the call goes straight to DeleteInternalAsync with the given
        /// recursive flag.
        /// </summary>
        public Task DeleteDocumentAsync(string key, bool recursive, bool skipCache, string correlationId = null,
            CancellationToken cancellationToken = default(CancellationToken))
        {
            return DeleteInternalAsync(key, recursive);
        }

        private HierarchicalKeyMultiValueWithFullMetadata HkmvGetInternal(
            string key, 
            int depth = 0, 
            int limit = 100, 
            IEnumerable<string> valuesToReturn = null,
            bool? skipCache = null,
            string xXdCorrelationId = null,
            string remainingKey = null)
        {
            bool isMultiKeyGet = false;
            if (key.Contains("/*/"))
            {
                // For a nested wildcard, the outer call's remaining key is first appended again,
                // so all later segments are split together.
                if (!string.IsNullOrEmpty(remainingKey))
                {
                    key = key + KeyPathSeparator[0] + remainingKey;
                }

                var splitKeys = key.Split(new[] {"/*/"}, StringSplitOptions.None);
                key = splitKeys.First();
                depth = depth + 1 + splitKeys.Skip(1).First().Count(c => KeyPathSeparator.Contains(c));
                remainingKey = String.Join("/*/", splitKeys.Skip(1));
                isMultiKeyGet = true;
            }

            lock (_tree)
            {
                // Round-trips the document through JSON to turn DocumentWithFullMetadata into
                // HierarchicalKeyMultiValueWithFullMetadata, carrying over properties whose JSON
                // names match. A missing key throws 404 here.
                var docJson = JsonConvert.SerializeObject(GetDocumentAsync(key, valuesToReturn, skipCache, xXdCorrelationId).GetAwaiter().GetResult());
                var doc = JsonConvert.DeserializeObject<HierarchicalKeyMultiValueWithFullMetadata>(docJson);
                if (doc == null)
                {
                    throw new DocumentStoreClientException($"Could not cast DocumentWithFullMetadata to  HierarchicalKeyMultiValueWithFullMetadata", (int)HttpStatusCode.InternalServerError, string.Empty, null);
                }

                if (depth > 0)
                {
                    // Children come back sorted and capped by limit under the rules of
                    // GetDocumentChildrenAsync. With the default limit of 100, at most 100
                    // children are expanded per level.
                    var children = GetDocumentChildrenAsync(key, null, null, limit, skipCache, xXdCorrelationId).GetAwaiter().GetResult();
                    // remainingKey is consumed only below a wildcard level. Its first segment
                    // chooses which children to keep, "*" keeps all of them, and the remaining
                    // segments are passed on to the recursive calls.
                    if (!isMultiKeyGet && !string.IsNullOrEmpty(remainingKey))
                    {
                        var parts = remainingKey.Split(KeyPathSeparator);
                        var nextChild = parts.First();
                        children = children.Where(c => nextChild == "*" || c == nextChild).ToList();
                        remainingKey = string.Join(KeyPathSeparator[0].ToString(), parts.Skip(1));
                    }
                    doc.Children = children.Select(child => 
                        HkmvGetInternal($"{key}/{child}", depth-1, limit, valuesToReturn, skipCache, xXdCorrelationId, remainingKey)).ToList();
                }
                return doc;
            }
        }
        /// <summary>
        /// skip and cancellationToken are not used. The tree is walked synchronously and the
        /// finished result is wrapped in a completed task, so errors such as a 404 surface from the
        /// call itself.
        /// </summary>
        public Task<HierarchicalKeyMultiValueWithFullMetadata> HkmvGetAsync(
            [NotNull] string key, 
            int depth = 0, 
            int limit = 100, 
            IEnumerable<string> valuesToReturn = null, 
            bool? skipCache = null, 
            string xXdCorrelationId = null, int? skip = null,
            CancellationToken cancellationToken = default(CancellationToken))
        {
            return Task.FromResult(HkmvGetInternal(key, depth, limit, valuesToReturn, skipCache, xXdCorrelationId));
        }

        public HierarchicalKeyMultiValueWithFullMetadata HkmvGet(
            [NotNull] string key, 
            int depth = 0,
            int limit = 100,
            IEnumerable<string> valuesToReturn = null, 
            bool? skipCache = null, 
            string xXdCorrelationId = null, int? skip = null)
        {
                var task = Task.Run(async () => await HkmvGetAsync(key, depth, limit, valuesToReturn, skipCache, xXdCorrelationId, skip).ConfigureAwait(false));
                return task.GetAwaiter().GetResult();
        }

        /// <summary>
        /// Serves each bulk request in order, with one reply per request; outputFormat is not
        /// applied. Example: a single-key request with Depth 1 is queried with depth 2, and one
        /// with no Depth is queried with depth 1.
        /// </summary>
        public async Task<IList<BulkQueryParamsResponse>> HkmvBulKGetAsync(
            [JetBrains.Annotations.NotNull] IEnumerable<BulkQueryParams> requests, 
            HierarchicalKeyMultiValueKeyOutputFormat outputFormat = HierarchicalKeyMultiValueKeyOutputFormat.ListWithRelativeValues, 
            string xXdCorrelationId = null,
            CancellationToken cancellationToken = default(CancellationToken))
        {
            var reply = new List<BulkQueryParamsResponse>();
            foreach (var request in requests)
            {
                if (request.OperationScope == HierarchicalKeyMultiValueKeyOperationScope.SingleKeyWithMultiValue)
                {
                    // this is a single key to discover its children values, because of how we do discovery, we need to "brute" force-ish
                    // since the service console only passes depth==1 as a query depth, we'll need to pass depth == query depth because what we want to get is 
                    // the children down to the next level

                    var queryDepth = request.Depth.HasValue ? request.Depth.Value + 1 : 1;
                    try
                    {
                        // Cache skipping and a skip of 10 are passed along, but neither changes
                        // what this client returns.
                        var result = await HkmvGetAsync(request.Key, queryDepth, request.Limit, request.ValuesToReturn, true, xXdCorrelationId, 10).ConfigureAwait(false);

                        reply.Add(new BulkQueryParamsResponse
                        {
                            Key = request.Key,
                            Depth = request.Depth,
                            HttpStatusCode = (int)HttpStatusCode.OK,
                            OperationScope = request.OperationScope,
                            Result = result
                        });
                    }
                    catch (DocumentStoreClientException ex) when (ex.StatusCode == (int)HttpStatusCode.NotFound)
                    {
                        reply.Add(new BulkQueryParamsResponse
                        {
                            Key = request.Key,
                            Depth = request.Depth,
                            HttpStatusCode = (int)HttpStatusCode.NotFound,
                            OperationScope = request.OperationScope,
                            Result = null
                        });
                    }
                }
                else
                {
                    throw new NotImplementedException();
                }
            }

            return reply;
        }


        public IList<BulkQueryParamsResponse> HkmvBulKGet(
            [JetBrains.Annotations.NotNull] IEnumerable<BulkQueryParams> requests, 
            HierarchicalKeyMultiValueKeyOutputFormat outputFormat = HierarchicalKeyMultiValueKeyOutputFormat.ListWithRelativeValues, 
            string xXdCorrelationId = null)
        {
            var task = Task.Run(async () => await HkmvBulKGetAsync(requests, outputFormat, xXdCorrelationId, CancellationToken.None).ConfigureAwait(false));
            return task.GetAwaiter().GetResult();
        }
        /// <summary>
        /// Shared version bump: Version goes up by one, LastModified becomes now, and ETag becomes
        /// the Sha1 of "Self:Version". Example: segment b moving from version 2 to 3 hashes "b:3".
        /// </summary>
        private static void UpdateVersion(DocumentNode node)
        {
            node.Document.Version += 1;
            node.Document.LastModified = DateTime.UtcNow;
            node.Document.ETag = $"{node.Document.Self}:{node.Document.Version}".Sha1();
        }

        /// <summary>
        /// Writes data at key and creates any missing ancestors on the way; when setSymbolicLink is
        /// true, it instead makes key a link whose target is data. The whole walk runs under the
        /// tree lock.
        /// </summary>
        private Task<DocumentWithFullMetadata> UpsertInternalAsync(string key, object data, bool setSymbolicLink = false)
        {
            lock (_tree)
            {
                // Segments are taken after Tree<DocumentNode>.FixupPath is applied, with empty
                // pieces dropped. buildPath grows one segment at a time, so "/a/b/c" yields "a",
                // then "a/b", then "a/b/c", each without a leading or trailing slash.
                var keyPaths = Tree<DocumentNode>.FixupPath(key).Split(KeyPathSeparator, StringSplitOptions.RemoveEmptyEntries);
                var buildPath = string.Empty;
                for (var i = 0; i < keyPaths.Length; i++)
                {
                    var keyPath = keyPaths[i];
                    var parentPath = buildPath;
                    buildPath += '/' + keyPath;
                    buildPath = buildPath.Trim('/');

                    var node = _tree.Get(buildPath);
                    if (node == null)
                    {
                        // A new node starts at version 1 with an ETag from "segment:1". Ancestors
                        // created on the way get null Values; only the last segment receives the
                        // data, and not even that when a link is being set.
                        var docNode = new DocumentNode
                        {
                            Document = new DocumentWithFullMetadata
                            {
                                Key = buildPath,
                                Self = keyPath,
                                Created = DateTime.UtcNow,
                                LastModified = DateTime.UtcNow,
                                Provider = "mock",
                                ProcessingNode = Environment.MachineName,
                                Version = 1,
                                Parent = parentPath,
                                ETag = (keyPath + ":1").Sha1(),
                                Values = (i == keyPaths.Length - 1 && !setSymbolicLink) ? JToken.FromObject(data) : null,
                            }
                        };

                        // For a link, the target path is kept as a string and Values stays null.
                        if (setSymbolicLink && i == keyPaths.Length - 1)
                        {
                            docNode.Document.SymbolicLinkTarget = (string) data;
                        }

                        // Nodes are keyed by the trimmed buildPath, the same form that
                        // GetInternalFollowSymlinks and DeleteInternalAsync pass to Get.
                        _tree.Add(buildPath, docNode);
                    }
                    else
                    {
                        // When an existing segment is a link (other than a last segment whose link
                        // is being set), the rest of the key is rebuilt under
                        // the link's target and the upsert starts over there. For example, with
                        // link "a" -> "t", upserting "a/b" writes "t/b".
                        if (!string.IsNullOrEmpty(node.Data.Document.SymbolicLinkTarget) && !(setSymbolicLink && i == keyPaths.Length - 1))
                        {
                            // continue the upsert below the symlink target with the remaining key path components
                            var symlinkUpsertPath = node.Data.Document.SymbolicLinkTarget;
                            for (var j = i + 1; j < keyPaths.Length; j++)
                            {
                                symlinkUpsertPath += '/' + keyPaths[j];
                            }

                            // The recursion creates any ancestors still missing under the target,
                            // and its result is the document at the rewritten path rather than at
                            // the key originally given.
                            return UpsertInternalAsync(symlinkUpsertPath, data, setSymbolicLink);
                        }

                        // An existing direct parent of the last segment gets a version bump, so
                        // its ETag changes when a child is written through it. Deeper ancestors
                        // keep their version.
                        if (i == keyPaths.Length - 2)
                        {
                            UpdateVersion(node.Data);
                        }
                        else if (i == keyPaths.Length - 1)
                        {
                            UpdateVersion(node.Data);
                            // Turning an existing document into a link clears its Values. Plain
                            // value writes never reach here for a link, because a link at the last
                            // segment was already redirected above.
                            if (!setSymbolicLink)
                            {
                                node.Data.Document.Values = JToken.FromObject(data);
                            }
                            else
                            {
                                node.Data.Document.SymbolicLinkTarget = (string) data;
                                node.Data.Document.Values = null;
                            }
                        }
                    }

                    // The target is looked up with _tree.Get rather than GetInternalFollowSymlinks
                    // and must exist, or a 404 is thrown. The key as passed is added to the
                    // target's Links at most once, so setting the same link again leaves a single
                    // entry.
                    if (i == keyPaths.Length - 1 && setSymbolicLink)
                    {
                        var symlinkTarget = _tree.Get((string)data);
                        if (symlinkTarget == null)
                        {
                            throw new DocumentStoreClientException("The target symlink path was not found in any of the mounted stores", (int)HttpStatusCode.NotFound, string.Empty, null);
                        }

                        if (!symlinkTarget.Data.Links.Contains(key))
                        {
                            symlinkTarget.Data.Links.Add(key);
                        }
                    }
                }

                // Reading back through GetInternalAsync also refreshes a link node's copied data
                // from its target, so the returned link shows the target's values.
                return GetInternalAsync(key);
            }
        }
        
        /// <summary>
        /// Removes the node at key and follows links found at earlier segments, so the removal
        /// lands under their targets. It returns the document as it was before removal, or throws
        /// 404 when a segment or link target on the way is missing or the key has no segments.
        /// </summary>
        private Task<DocumentWithFullMetadata> DeleteInternalAsync(string key, bool recursive = false)
        {
            lock (_tree)
            {
                // Unlike UpsertInternalAsync, the key is not passed through FixupPath. Splitting
                // with RemoveEmptyEntries alone drops the empty pieces from leading, trailing or
                // doubled slashes.
                var keyPaths = key.Split(KeyPathSeparator, StringSplitOptions.RemoveEmptyEntries);
                var buildPath = string.Empty;
                for (var i = 0; i < keyPaths.Length; i++)
                {
                    var keyPath = keyPaths[i];
                    buildPath += '/' + keyPath;

                    var node = _tree.Get(buildPath.Trim('/'));
                    if (node == null)
                    {
                        break;
                    }

                    var docData = node.Data.Document;
                    if (i < keyPaths.Length - 1 && !string.IsNullOrEmpty(docData.SymbolicLinkTarget))
                    {
                        // this is a composite key path with a symlink component. The server will treat this as a
                        // "compute" path, that is KeyPath:
                        //     conf/mycomputekey/children/foo  ->
                        //           Try symlink entry for conf/mycomputekey       -> NOT FOUND
                        //           Try symlink  entry for conf                   -> FOUND  -> TARGET: other/doc -> conf/mycomputekey/children/foo -> other/doc/children/foo
                        if(GetInternalFollowSymlinks(docData.SymbolicLinkTarget) == null)
                        {
                            break;
                        }
                        buildPath = docData.SymbolicLinkTarget;
                    }
                    // The parent of the node being removed gets a version bump in the same way as
                    // on upsert.
                    if (i == keyPaths.Length - 2)
                    {
                        UpdateVersion(node.Data);
                    }
                    else if (i == keyPaths.Length - 1)
                    {
                        // Removal uses the resolved link path. The
                        // returned document is the one captured before removal.
                        node = _tree.Remove(buildPath.Trim('/'), recursive);
                        return Task.FromResult(docData);
                    }
                }
                throw new DocumentStoreClientException("The document key path was not found in any of the mounted stores", (int)HttpStatusCode.NotFound, string.Empty, null);
            }
        }

        /// <summary>
        /// Resolves key one segment at a time and returns the node at the last segment. It returns
        /// null if any segment or link target is missing, or if the key has no segments. The caller
        /// must hold the _tree lock, and every caller here does.
        /// </summary>
        private TreeNode<DocumentNode> GetInternalFollowSymlinks(string key)
        {
            var keyPaths = key.Split(KeyPathSeparator, StringSplitOptions.RemoveEmptyEntries);
            var buildPath = string.Empty;
            for (var i = 0; i < keyPaths.Length; i++)
            {
                var keyPath = keyPaths[i];
                buildPath += '/' + keyPath;

                var node = _tree.Get(buildPath.Trim('/'));
                if (node == null)
                {
                    // incomplete key path
                    break;
                }

                var docData = node.Data.Document;
                if (!string.IsNullOrEmpty(docData.SymbolicLinkTarget))
                {
                    // Targets are resolved recursively, so a link that points at another link
                    // picks up data from the end of the chain. The link's own document is then
                    // overwritten with the target's values, version, timestamps and ETag, so
                    // reading a link shows the target's current data.
                    var symlinkNode = GetInternalFollowSymlinks(docData.SymbolicLinkTarget);
                    if (symlinkNode == null)
                    {
                        // symlink target not found - wouldn't happen since Set symlink looks for the pointed path
                        // but being defensive
                        break;
                    }

                    var symlinkDoc = symlinkNode.Data.Document;
                    docData.Values = symlinkDoc.Values;
                    docData.Version = symlinkDoc.Version;
                    docData.Created = symlinkDoc.Created;
                    docData.LastModified = symlinkDoc.LastModified;
                    docData.ETag = symlinkDoc.ETag;
                    // Later segments are looked up beneath the target. Example: with link "a"
                    // pointing to "t/u", key "a/b" resolves "t/u" and then looks up "t/u/b".
                    buildPath = docData.SymbolicLinkTarget;
                }

                // For a key whose last segment is a link, the node returned is the link node
                // itself with the copied data, not the target node. Secrets, attachments and
                // children read through it therefore belong to the link.
                if (i == keyPaths.Length - 1)
                {
                    return node;
                }
            }

            return null;
        }

        /// <summary>
        /// Returns the resolved document as a completed task. A missing key throws
        /// DocumentStoreClientException with status 404 at call time rather than producing a
        /// faulted task.
        /// </summary>
        private Task<DocumentWithFullMetadata> GetInternalAsync(string key)
        {
            lock (_tree)
            {
                var node = GetInternalFollowSymlinks(key);
                
                Task<DocumentWithFullMetadata> result;
                if (node != null)
                {
                    result = Task.FromResult(node.Data.Document);
                }
                else
                {
                    throw new DocumentStoreClientException("The document key path was not found in any of the mounted stores", (int)HttpStatusCode.NotFound, string.Empty, null);
                }
                    
                return result;
            }
        }
    }
}
