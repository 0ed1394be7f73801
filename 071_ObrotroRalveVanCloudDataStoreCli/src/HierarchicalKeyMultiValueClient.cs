using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Obrotro.Xaxd.Authentication.Profiles;
using Obrotro.RalveVan.Cloud.DataStore.Models;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RestSharp;

namespace Obrotro.RalveVan.Cloud.DataStore.Client
{
    /// <summary>
    /// Hierarchical Key Multi Value client implementation
    /// </summary>
    public sealed class HierarchicalKeyMultiValueClient : DataStoreClientBase
    {
        #region Private Members

        /// <summary>
        /// The leading and trailing slashes are part of the prefix. Key paths are trimmed before
        /// they are appended so the joint has exactly one slash.
        /// </summary>
        private const string KeyPrefix = "/api/hkmv/";

        /// <summary>
        /// Routing template for the service addresses used by GetServiceBusConnection. It stays
        /// null until GetCWCServiceUri first loads it.
        /// </summary>
        private string m_CwcRoutingTemplate;

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor which reads in the customerId, controlPlaneId and environment from configurations
        /// </summary>
        /// <param name="logger">Optional Logging instance to use</param>
        public HierarchicalKeyMultiValueClient(ILogInstance logger = null)
           : base(logger)
        {
        }

        /// <summary>
        /// Constructor which takes the customerId, controlPlaneId to use and reads the environment from configurations
        /// </summary>
        /// <param name="serviceUri">address of the data store service</param>
        /// <param name="controlPlaneId">Control Plane ID to use for all operations</param>
        /// <param name="logger">Optional Logging instance to use</param>
        public HierarchicalKeyMultiValueClient(string serviceUri, string controlPlaneId, ILogInstance logger = null)
            : base(serviceUri, controlPlaneId, logger)
        {
        }

        /// <summary>
        /// Constructor which takes the customerId, controlPlaneId and authentication profile to use
        /// </summary>
        /// <param name="serviceUri">address of the data store service</param>
        /// <param name="controlPlaneId">Control Plane ID to use for all operations</param>
        /// <param name="profileName">Profile name that contains authentication credentials to connect to DS service</param>
        /// <param name="logger">Optional Logging instance to use</param>
        public HierarchicalKeyMultiValueClient(string serviceUri, string controlPlaneId, string profileName, ILogInstance logger = null)
            : base(serviceUri, controlPlaneId, profileName, logger)
        {
        }

        /// <summary>
        /// Constructor which takes the customerId, controlPlaneId and authentication credentials to use
        /// </summary>
        /// <param name="serviceUri">address of the data store service</param>
        /// <param name="controlPlaneId">Control Plane ID to use for all operations</param>
        /// <param name="credentials">Credentials to to connect to DS service</param>
        /// <param name="logger">Optional Logging instance to use</param>
        public HierarchicalKeyMultiValueClient(string serviceUri, string controlPlaneId, ObviNexAuthenticationProfile credentials, ILogInstance logger = null)
            : base(serviceUri, controlPlaneId, credentials, logger)
        {
        }

        /// <summary>
        /// Constructor which takes the customerId, controlPlaneId and authentication credentials to use
        /// </summary>
        /// <param name="serviceUri">address of the data store service</param>
        /// <param name="credentials">Credentials to to connect to DS service</param>
        /// <param name="logger">Optional Logging instance to use</param>
        public HierarchicalKeyMultiValueClient(string serviceUri, ObviNexAuthenticationProfile credentials, ILogInstance logger = null)
            : base(serviceUri, credentials, logger)
        {
        }
        #endregion

        #region Secrets

        /// <summary>
        /// Get a specific secret
        /// </summary>
        /// <param name="keyPath">Path of the key</param>
        /// <param name="secretName">Name of the secret</param>
        /// <exception cref="ArgumentNullException"> Invalid input</exception>
        /// <exception cref="NotFoundException"> Key or Secret doesn't exist</exception>
        /// <exception cref="ProhibitedException"> No access</exception>
        /// <exception cref="RestOperationException"> Service call failed</exception>
        public Task<HierarchicalKeyMultiValueSecret> GetSecretAsync(string keyPath, string secretName)
        {
            if (string.IsNullOrEmpty(keyPath))
            {
                throw new ArgumentNullException(nameof(keyPath), "A key path needs to be specified");
            }

            if (string.IsNullOrEmpty(secretName))
            {
                throw new ArgumentNullException(nameof(secretName), "An secret name needs to be specified");
            }

            // Trimming slashes from both ends keeps the joined path free of doubled or trailing
            // slashes. For example, "/a/b/" becomes "/api/hkmv/a/b". A path made only of slashes,
            // such as "/", passes the empty check above but turns into the bare prefix
            // "/api/hkmv/".
            var servicePath = $"{KeyPrefix}{keyPath.Trim('/')}";

            // OperationScope tells the service to act on the key's secrets instead of its values.
            // SecretName then picks one secret.
            var parameters = new Dictionary<string, object>
               {
                  { "OperationScope", "Secret" },
                  { "SecretName", secretName }
               };

            return DataStoreClient.DoHttpCallAsync<HierarchicalKeyMultiValueSecret>(Method.GET, servicePath, null, null, parameters, null);
        }

        /// <summary>
        /// Get a specific secret
        /// </summary>
        /// <param name="keyPath">Path of the key</param>
        /// <param name="secretName">Name of the secret</param>
        /// <exception cref="ArgumentNullException"> Invalid input</exception>
        /// <exception cref="NotFoundException"> Key or Secret doesn't exist</exception>
        /// <exception cref="ProhibitedException"> No access</exception>
        /// <exception cref="RestOperationException"> Service call failed</exception>
        public HierarchicalKeyMultiValueSecret GetSecret(string keyPath, string secretName)
        {
            // The blocking wrapper waits on the async call. GetAwaiter().GetResult() rethrows the
            // original exception rather than wrapping it in an AggregateException, so callers
            // catch the same types as the async form. ConfigureAwait(false) does not affect the
            // context here: the blocking wait still runs on the caller's thread.
            return GetSecretAsync(keyPath, secretName).ConfigureAwait(false).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Get secrets under a specific key
        /// </summary>
        /// <param name="keyPath">Path of the key</param>
        /// <param name="skip">The number of secret to be skipped</param>
        /// <param name="limit">Max return numbers</param>
        /// <exception cref="ArgumentNullException"> Invalid input</exception>
        /// <exception cref="NotFoundException"> Key or Secret doesn't exist</exception>
        /// <exception cref="ProhibitedException"> No access</exception>
        /// <exception cref="RestOperationException"> Service call failed</exception>
        public async Task<IList<HierarchicalKeyMultiValueSecret>> GetSecretsAsync(string keyPath, int skip = 0, int limit = 100)
        {
            if (string.IsNullOrEmpty(keyPath))
            {
                throw new ArgumentNullException(nameof(keyPath), "A key path needs to be specified");
            }

            var servicePath = $"{KeyPrefix}{keyPath.Trim('/')}";

            // Skip and Limit page through the secrets. With the defaults, one call returns at most
            // the first 100; passing skip 100 asks for the next 100.
            var parameters = new Dictionary<string, object>
               {
                  { "OperationScope", "Secret" },
                  { "Skip", skip },
                  { "Limit", limit }
               };

            var result = await DataStoreClient.DoHttpCallAsync<IList<HierarchicalKeyMultiValueSecret>>(Method.GET, servicePath, null, null, parameters, null).ConfigureAwait(false);
            // An empty or null response body becomes an empty array, so callers never receive null
            // from this method.
            return result ?? Array.Empty<HierarchicalKeyMultiValueSecret>();
        }

        /// <summary>
        /// Get secrets under a specific key
        /// </summary>
        /// <param name="keyPath">Path of the key</param>
        /// <param name="skip">The number of secret to be skipped</param>
        /// <param name="limit">Max return numbers</param>
        /// <exception cref="ArgumentNullException"> Invalid input</exception>
        /// <exception cref="NotFoundException"> Key or Secret doesn't exist</exception>
        /// <exception cref="ProhibitedException"> No access</exception>
        /// <exception cref="RestOperationException"> Service call failed</exception>
        public IList<HierarchicalKeyMultiValueSecret> GetSecrets(string keyPath, int skip = 0, int limit = 100)
        {
            return GetSecretsAsync(keyPath, skip, limit).ConfigureAwait(false).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Create or update a basic secret
        /// </summary>
        /// <param name="keyPath">Path of the key</param>
        /// <param name="secretName">Name of the secret</param>
        /// <param name="value">Value of the secret</param>
        /// <exception cref="ArgumentNullException"> Invalid input</exception>
        /// <exception cref="NotFoundException"> Key or Secret doesn't exist</exception>
        /// <exception cref="ProhibitedException"> No access</exception>
        /// <exception cref="RestOperationException"> Service call failed</exception>
        public Task<HierarchicalKeyMultiValueSecret> UpsertSecretAsync(string keyPath, string secretName, string value)
        {
            if (string.IsNullOrEmpty(keyPath))
            {
                throw new ArgumentNullException(nameof(keyPath), "A key path needs to be specified");
            }

            if (string.IsNullOrEmpty(secretName))
            {
                throw new ArgumentNullException(nameof(secretName), "A secret name needs to be specified");
            }

            // An empty secret value is rejected here, just as a null one is.
            if (string.IsNullOrEmpty(value))
            {
                throw new ArgumentNullException(nameof(value), "A secret value needs to be specified");
            }

            var servicePath = $"{KeyPrefix}{keyPath.Trim('/')}";

            var queryParams = new Dictionary<string, object>
            {
                { "OperationScope", "Secret" },
                { "SecretName", secretName }
            };


            // The secret value is sent as a plain text body, not as JSON. The name goes in the
            // query string and the value in the body.
            return DataStoreClient.DoHttpCallAsync<HierarchicalKeyMultiValueSecret>(Method.PUT, servicePath, null, null, queryParams, value, DataFormat.Text, null);
        }

        /// <summary>
        /// Create or update a basic secret
        /// </summary>
        /// <param name="keyPath">Path of the key</param>
        /// <param name="secretName">Name of the secret</param>
        /// <param name="value">Value of the secret</param>
        /// <exception cref="ArgumentNullException"> Invalid input</exception>
        /// <exception cref="NotFoundException"> Key or Secret doesn't exist</exception>
        /// <exception cref="ProhibitedException"> No access</exception>
        /// <exception cref="RestOperationException"> Service call failed</exception>
        public HierarchicalKeyMultiValueSecret UpsertSecret(string keyPath, string secretName, string value)
        {
            return UpsertSecretAsync(keyPath, secretName, value).ConfigureAwait(false).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Delete a secret
        /// </summary>
        /// <param name="keyPath">Path of the key</param>
        /// <param name="secretName">Name of the secret</param>
        /// <exception cref="ArgumentNullException"> Invalid input</exception>
        /// <exception cref="NotFoundException"> Key or Secret doesn't exist</exception>
        /// <exception cref="RestOperationException"> Service call failed</exception>
        public Task<HierarchicalKeyMultiValueSecret> DeleteSecretAsync(string keyPath, string secretName)
        {
            if (string.IsNullOrEmpty(keyPath))
            {
                throw new ArgumentNullException(nameof(keyPath), "A key path needs to be specified");
            }

            if (string.IsNullOrEmpty(secretName))
            {
                throw new ArgumentNullException(nameof(secretName), "A secret name needs to be specified");
            }

            var servicePath = $"{KeyPrefix}{keyPath.Trim('/')}";

            var queryParams = new Dictionary<string, object>
            {
                { "OperationScope", "Secret" },
                { "SecretName", secretName }
            };


            // Deletes only the named secret; the key itself is left in place. The deleted secret
            // is returned as the response type.
            return DataStoreClient.DoHttpCallAsync<HierarchicalKeyMultiValueSecret>(Method.DELETE, servicePath, null, null, queryParams, null);
        }

        /// <summary>
        /// Delete a secret
        /// </summary>
        /// <param name="keyPath">Path of the key</param>
        /// <param name="secretName">Name of the secret</param>
        /// <exception cref="ArgumentNullException"> Invalid input</exception>
        /// <exception cref="NotFoundException"> Key or Secret doesn't exist</exception>
        /// <exception cref="RestOperationException"> Service call failed</exception>
        public HierarchicalKeyMultiValueSecret DeleteSecret(string keyPath, string secretName)
        {
            return DeleteSecretAsync(keyPath, secretName).ConfigureAwait(false).GetAwaiter().GetResult();
        }

        #endregion

        #region Attachments
        /// <summary>
        /// Gets a list of attachment metadata under a data store key/folder
        /// </summary>
        /// <param name="keyPath">data store key/folder</param>
        /// <returns>List of HierarchicalKeyMultiValueAttachment</returns>
        /// <exception cref="ArgumentNullException"> Invalid input</exception>
        /// <exception cref="NotFoundException"> Key or Secret doesn't exist</exception>
        /// <exception cref="ProhibitedException"> No access</exception>
        /// <exception cref="RestOperationException"> Service call failed</exception>
        public async Task<IList<HierarchicalKeyMultiValueAttachment>> GetAttachmentsAsync(string keyPath)
        {
            if (string.IsNullOrEmpty(keyPath))
            {
                throw new ArgumentNullException(nameof(keyPath), "A key path needs to be specified");
            }

            var servicePath = $"{KeyPrefix}{keyPath.Trim('/')}";

            // Selects attachments for this key. No name is given, so the service lists all of
            // them.
            var parameters = new Dictionary<string, object>
            {
                { "operationScope", "Attachment" }
            };

            var result = await DataStoreClient.DoHttpCallAsync<IList<HierarchicalKeyMultiValueAttachment>>(Method.GET, servicePath, null, null, parameters, null).ConfigureAwait(false);
            // A null body is mapped to an empty array, so the list is never null.
            return result ?? Array.Empty<HierarchicalKeyMultiValueAttachment>();
        }


        /// <summary>
        /// Gets a list of attachment metadata under a data store key/folder
        /// </summary>
        /// <param name="keyPath">data store key/folder</param>
        /// <returns>List of HierarchicalKeyMultiValueAttachment</returns>
        /// <exception cref="ArgumentNullException"> Invalid input</exception>
        /// <exception cref="NotFoundException"> Key or Secret doesn't exist</exception>
        /// <exception cref="ProhibitedException"> No access</exception>
        /// <exception cref="RestOperationException"> Service call failed</exception>
        public IList<HierarchicalKeyMultiValueAttachment> GetAttachments(string keyPath)
        {
            return GetAttachmentsAsync(keyPath).ConfigureAwait(false).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Deletes an attachment under a data store key/folder
        /// </summary>
        /// <param name="keyPath">data store key/folder</param>
        /// <param name="attachmentName">attachment file name</param>
        /// <returns>List of HierarchicalKeyMultiValueAttachment</returns>
        /// <exception cref="ArgumentNullException"> Invalid input</exception>
        /// <exception cref="NotFoundException"> Key or Secret doesn't exist</exception>
        /// <exception cref="RestOperationException"> Service call failed</exception>
        public Task<IList<HierarchicalKeyMultiValueAttachment>> DeleteAttachmentAsync(string keyPath, string attachmentName)
        {
            if (string.IsNullOrEmpty(keyPath))
            {
                throw new ArgumentNullException(nameof(keyPath), "A key path needs to be specified");
            }

            if (string.IsNullOrEmpty(attachmentName))
            {
                throw new ArgumentNullException(nameof(attachmentName), "An attachment name needs to be specified");
            }

            var servicePath = $"{KeyPrefix}{keyPath.Trim('/')}";

            var parameters = new Dictionary<string, object>
            {
                { "OperationScope", "Attachment" },
                { "AttachmentName", attachmentName }
            };

            // The response is read as a list of attachments, not as the single removed item.
            return DataStoreClient.DoHttpCallAsync<IList<HierarchicalKeyMultiValueAttachment>>(Method.DELETE, servicePath, null, null, parameters, null);
        }

        /// <summary>
        /// Deletes an attachment under a data store key/folder
        /// </summary>
        /// <param name="keyPath">data store key/folder</param>
        /// <param name="attachmentName">attachment file name</param>
        /// <returns>List of HierarchicalKeyMultiValueAttachment</returns>
        /// <exception cref="ArgumentNullException"> Invalid input</exception>
        /// <exception cref="NotFoundException"> Key or Secret doesn't exist</exception>
        /// <exception cref="RestOperationException"> Service call failed</exception>
        public IList<HierarchicalKeyMultiValueAttachment> DeleteAttachment(string keyPath, string attachmentName)
        {
            return DeleteAttachmentAsync(keyPath, attachmentName).ConfigureAwait(false).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Uploads a file as an attachment to a data store key/folder
        /// </summary>
        /// <param name="keyPath">data store key/folder</param>
        /// <param name="attachmentName">attachment file name</param>
        /// <param name="localFileName">local file name</param>
        /// <param name="contentType">content type metadata</param>
        /// <returns>HierarchicalKeyMultiValueAttachment</returns>
        /// <exception cref="ArgumentNullException"> Invalid input</exception>
        /// <exception cref="NotFoundException"> Key or Secret doesn't exist</exception>
        /// <exception cref="ProhibitedException"> No access</exception>
        /// <exception cref="RestOperationException"> Service call failed</exception>
        public Task<HierarchicalKeyMultiValueAttachment> UpsertAttachmentAsync(string keyPath, string attachmentName, string localFileName, string contentType)
        {
            if (string.IsNullOrEmpty(keyPath))
            {
                throw new ArgumentNullException(nameof(keyPath), "A key path needs to be specified");
            }

            if (string.IsNullOrEmpty(attachmentName))
            {
                throw new ArgumentNullException(nameof(attachmentName), "An attachment name needs to be specified");
            }

            var servicePath = $"{KeyPrefix}{keyPath.Trim('/')}";

            // The content type is sent both in the query string and to the upload call. It may be
            // null, because it is not checked.
            var queryParams = new Dictionary<string, object>
            {
                { "OperationScope", "Attachment" },
                { "AttachmentName", attachmentName },
                { "ContentType", contentType }
            };

            // This overload reads the file from disk by path. The attachment name goes only in the
            // query string; the upload itself is given the local path.
            return DataStoreClient.DoFileUploadAsync<HierarchicalKeyMultiValueAttachment>(Method.POST, servicePath, localFileName, contentType, queryParams);
        }

        /// <summary>
        /// Uploads a file as an attachment to a data store key/folder
        /// </summary>
        /// <param name="keyPath">data store key/folder</param>
        /// <param name="attachmentName">attachment file name</param>
        /// <param name="localFileName">local file name</param>
        /// <param name="contentType">content type metadata</param>
        /// <returns>HierarchicalKeyMultiValueAttachment</returns>
        /// <exception cref="ArgumentNullException"> Invalid input</exception>
        /// <exception cref="NotFoundException"> Key or Secret doesn't exist</exception>
        /// <exception cref="ProhibitedException"> No access</exception>
        /// <exception cref="RestOperationException"> Service call failed</exception>
        public HierarchicalKeyMultiValueAttachment UpsertAttachment(string keyPath, string attachmentName, string localFileName, string contentType)
        {
            return UpsertAttachmentAsync(keyPath, attachmentName, localFileName, contentType).ConfigureAwait(false).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Uploads a stream as an attachment to a data store key/folder
        /// </summary>
        /// <param name="keyPath">data store key/folder</param>
        /// <param name="attachmentName">attachment file name</param>
        /// <param name="stream">File stream to upload</param>
        /// <param name="contentType">content type metadata</param>
        /// <returns>HierarchicalKeyMultiValueAttachment</returns>
        /// <exception cref="ArgumentNullException"> Invalid input</exception>
        /// <exception cref="NotFoundException"> Key or Secret doesn't exist</exception>
        /// <exception cref="ProhibitedException"> No access</exception>
        /// <exception cref="RestOperationException"> Service call failed</exception>
        public Task<HierarchicalKeyMultiValueAttachment> UpsertAttachmentAsync(string keyPath, string attachmentName, Stream stream, string contentType)
        {
            if (string.IsNullOrEmpty(keyPath))
            {
                throw new ArgumentNullException(nameof(keyPath), "A key path needs to be specified");
            }

            if (string.IsNullOrEmpty(attachmentName))
            {
                throw new ArgumentNullException(nameof(attachmentName), "An attachment name needs to be specified");
            }

            var servicePath = $"{KeyPrefix}{keyPath.Trim('/')}";

            var queryParams = new Dictionary<string, object>
            {
                { "OperationScope", "Attachment" },
                { "AttachmentName", attachmentName },
                { "ContentType", contentType }
            };

            // For a stream, the attachment name also serves as the file name in the upload,
            // because there is no local path to take it from. The stream is passed as is and is
            // not disposed here.
            return DataStoreClient.DoFileUploadAsync<HierarchicalKeyMultiValueAttachment>(Method.POST, servicePath, attachmentName, stream, contentType, queryParams);
        }


        /// <summary>
        /// Uploads a stream as an attachment to a data store key/folder
        /// </summary>
        /// <param name="keyPath">data store key/folder</param>
        /// <param name="attachmentName">attachment file name</param>
        /// <param name="stream">File stream to upload</param>
        /// <param name="contentType">content type metadata</param>
        /// <returns>HierarchicalKeyMultiValueAttachment</returns>
        /// <exception cref="ArgumentNullException"> Invalid input</exception>
        /// <exception cref="NotFoundException"> Key or Secret doesn't exist</exception>
        /// <exception cref="ProhibitedException"> No access</exception>
        /// <exception cref="RestOperationException"> Service call failed</exception>
        public HierarchicalKeyMultiValueAttachment UpsertAttachment(string keyPath, string attachmentName, Stream stream, string contentType)
        {
            return UpsertAttachmentAsync(keyPath, attachmentName, stream, contentType).ConfigureAwait(false).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Downloads an attachment under a data store key/folder
        /// </summary>
        /// <param name="keyPath">data store key/folder</param>
        /// <param name="attachmentName">attachment file name</param>
        /// <param name="stream">File stream to Write to</param>
        /// <returns>True if file exists and downloads succesfully</returns>
        /// <exception cref="ArgumentNullException"> Invalid input</exception>
        /// <exception cref="NotFoundException"> Key or Secret doesn't exist</exception>
        /// <exception cref="ProhibitedException"> No access</exception>
        /// <exception cref="RestOperationException"> Service call failed</exception>
        public Task<bool> GetAttachmentAsync(string keyPath, string attachmentName, Stream stream)
        {
            if (string.IsNullOrEmpty(keyPath))
            {
                throw new ArgumentNullException(nameof(keyPath), "A key path needs to be specified");
            }

            if (string.IsNullOrEmpty(attachmentName))
            {
                throw new ArgumentNullException(nameof(attachmentName), "An attachment name needs to be specified");
            }

            var servicePath = $"{KeyPrefix}{keyPath.Trim('/')}";

            var parameters = new Dictionary<string, object>
            {
                { "OperationScope", "Attachment" },
                { "AttachmentName", attachmentName }
            };

            // The download is written into the caller's stream, and the caller keeps ownership of
            // it. The bool result comes straight from the download call.
            return DataStoreClient.DoFileDownloadAsync(Method.GET, servicePath, parameters, stream);
        }

        /// <summary>
        /// Downloads an attachment under a data store key/folder
        /// </summary>
        /// <param name="keyPath">data store key/folder</param>
        /// <param name="attachmentName">attachment file name</param>
        /// <param name="stream">File stream to Write to</param>
        /// <returns>True if file exists and downloads succesfully</returns>
        /// <exception cref="ArgumentNullException"> Invalid input</exception>
        /// <exception cref="NotFoundException"> Key or Secret doesn't exist</exception>
        /// <exception cref="ProhibitedException"> No access</exception>
        /// <exception cref="RestOperationException"> Service call failed</exception>
        public bool GetAttachment(string keyPath, string attachmentName, Stream stream)
        {
            return GetAttachmentAsync(keyPath, attachmentName, stream).ConfigureAwait(false).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Downloads an attachment under a data store key/folder
        /// </summary>
        /// <param name="keyPath">data store key/folder</param>
        /// <param name="attachmentName">attachment file name</param>
        /// <param name="localFileName">local file name</param>
        /// <exception cref="ArgumentNullException"> Invalid input</exception>
        /// <exception cref="NotFoundException"> Key or Secret doesn't exist</exception>
        /// <exception cref="ProhibitedException"> No access</exception>
        /// <exception cref="RestOperationException"> Service call failed</exception>
        public async Task<bool> GetAttachmentAsync(string keyPath, string attachmentName, string localFileName)
        {
            if (string.IsNullOrEmpty(keyPath))
            {
                throw new ArgumentNullException(nameof(keyPath), "A key path needs to be specified");
            }

            if (string.IsNullOrEmpty(attachmentName))
            {
                throw new ArgumentNullException(nameof(attachmentName), "An attachment name needs to be specified");
            }

            var servicePath = $"{KeyPrefix}{keyPath.Trim('/')}";

            var parameters = new Dictionary<string, object>
            {
                { "OperationScope", "Attachment" },
                { "AttachmentName", attachmentName }
            };

            // File.Create creates the file, or truncates it if it exists, before any request is
            // made. The file therefore exists even if the download fails or returns false. The
            // using declaration keeps it open until the awaited download finishes, then closes it.
            using var writer = File.Create(localFileName);
            // The await must stay inside this method. Returning the task without awaiting would
            // dispose the file while it is still being written.
            return await DataStoreClient.DoFileDownloadAsync(Method.GET, servicePath, parameters, writer).ConfigureAwait(false);
        }


        /// <summary>
        /// Downloads an attachment under a data store key/folder
        /// </summary>
        /// <param name="keyPath">data store key/folder</param>
        /// <param name="attachmentName">attachment file name</param>
        /// <param name="localFileName">local file name</param>
        /// <exception cref="ArgumentNullException"> Invalid input</exception>
        /// <exception cref="NotFoundException"> Key or Secret doesn't exist</exception>
        /// <exception cref="ProhibitedException"> No access</exception>
        /// <exception cref="RestOperationException"> Service call failed</exception>
        public bool GetAttachment(string keyPath, string attachmentName, string localFileName)
        {
            return GetAttachmentAsync(keyPath, attachmentName, localFileName).ConfigureAwait(false).GetAwaiter().GetResult();
        }

        #endregion

        #region KeyValues

        /// <summary>
        /// Get a specific key
        /// </summary>
        /// <param name="keyPath">Path of the key</param>
        /// <param name="limit">Max child keys to return</param>
        /// <param name="skip">Child keys to skip</param>
        /// <param name="depth">Depth</param>
        /// <param name="outputFormat">Output format of the response payload</param>
        /// <param name="skipCache">flag to skip cache at CWL layer</param>
        /// <param name="valuesToReturn">Specific values to return based on key</param>
        /// <param name="transactionId">Unique transaction identifier that is used as a guide for the scheduled task to log forensic details</param>
        /// <exception cref="ArgumentNullException"> Invalid input</exception>
        /// <exception cref="InvalidCastException"> Datatypes mis match with what user is expecting</exception>
        /// <exception cref="NotFoundException"> Key or Secret doesn't exist</exception>
        /// <exception cref="ProhibitedException"> No access</exception>
        /// <exception cref="RestOperationException"> Service call failed</exception>
        public Task<T> GetAsync<T>(
            string keyPath, 
            int limit = 100, 
            int skip = 0, 
            int depth = 1, 
            HierarchicalKeyMultiValueKeyOutputFormat outputFormat = HierarchicalKeyMultiValueKeyOutputFormat.v1, 
            string[] valuesToReturn = null,
            bool skipCache = false,
            string transactionId = null)
        {

            // keyPath is not checked in this method. Callers must pass a non-null path, or Trim
            // fails before any request is sent.
            var servicePath = $"{KeyPrefix}{keyPath.Trim('/')}";

            // Depth controls how many levels of child keys come back with the key; 1 is the
            // default. SkipCache is always sent, including when it is false.
            var queryParams = new Dictionary<string, object>()
            {
                { "outputFormat", outputFormat },
                { "Limit", limit },
                { "Skip", skip },
                { "Depth", depth },
                { "SkipCache", skipCache },
            };
            // ValuesToReturn is added only when given, so a null array leaves it off the query and
            // the key's values are returned as the service defaults them.
            if (valuesToReturn != null)
            {
                queryParams.Add("ValuesToReturn", valuesToReturn);
            }

            // transactionId is passed through to the call only here. Enumerate sends null in its
            // place.
            return DataStoreClient.DoHttpCallAsync<T>(Method.GET, servicePath, null, null, queryParams, null, DataFormat.Json, transactionId);
        }

        /// <summary>
        /// Get a specific key
        /// </summary>
        /// <param name="keyPath">Path of the key</param>
        /// <param name="limit">Max child keys to return</param>
        /// <param name="skip">Child keys to skip</param>
        /// <param name="depth">Depth</param>
        /// <param name="outputFormat">Output format of the response payload</param>
        /// <param name="skipCache">flag to skip cache at CWL layer</param>
        /// <param name="valuesToReturn">Specific values to return based on key</param>
        /// <param name="transactionId">Unique transaction identifier that is used as a guide for the scheduled task to log forensic details</param>
        /// <exception cref="ArgumentNullException"> Invalid input</exception>
        /// <exception cref="InvalidCastException"> Datatypes mis match with what user is expecting</exception>
        /// <exception cref="NotFoundException"> Key or Secret doesn't exist</exception>
        /// <exception cref="ProhibitedException"> No access</exception>
        /// <exception cref="RestOperationException"> Service call failed</exception>
        public Task<dynamic> GetAsync(
            string keyPath, 
            int limit = 100, 
            int skip = 0, 
            int depth = 1,
            HierarchicalKeyMultiValueKeyOutputFormat outputFormat = HierarchicalKeyMultiValueKeyOutputFormat.v1, 
            string[] valuesToReturn = null, 
            bool skipCache = false,
            string transactionId = null)
        {
            // The untyped overloads return the body as dynamic. Any cast mismatch shows up later,
            // when the caller uses the result.
            return GetAsync<dynamic>(keyPath, limit, skip, depth, outputFormat, valuesToReturn, skipCache, transactionId);
        }


        /// <summary>
        /// Get a specific key
        /// </summary>
        /// <param name="keyPath">Path of the key</param>
        /// <param name="limit">Max child keys to return</param>
        /// <param name="skip">Child keys to skip</param>
        /// <param name="depth">Depth</param>
        /// <param name="outputFormat">Output format of the response payload</param>
        /// <param name="skipCache">flag to skip cache at CWL layer</param>
        /// <param name="valuesToReturn">Specific values to return based on key</param>
        /// <param name="transactionId">Unique transaction identifier that is used as a guide for the scheduled task to log forensic details</param>
        /// <exception cref="ArgumentNullException"> Invalid input</exception>
        /// <exception cref="InvalidCastException"> Datatypes mis match with what user is expecting</exception>
        /// <exception cref="NotFoundException"> Key or Secret doesn't exist</exception>
        /// <exception cref="ProhibitedException"> No access</exception>
        /// <exception cref="RestOperationException"> Service call failed</exception>
        public T Get<T>(
            string keyPath, 
            int limit = 100, 
            int skip = 0, 
            int depth = 1, 
            HierarchicalKeyMultiValueKeyOutputFormat outputFormat = HierarchicalKeyMultiValueKeyOutputFormat.v1, 
            string[] valuesToReturn = null, 
            bool skipCache = false,
            string transactionId = null)
        {
            return GetAsync<T>(keyPath, limit, skip, depth, outputFormat, valuesToReturn, skipCache, transactionId).ConfigureAwait(false).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Get a specific key
        /// </summary>
        /// <param name="keyPath">Path of the key</param>
        /// <param name="limit">Max child keys to return</param>
        /// <param name="skip">Child keys to skip</param>
        /// <param name="depth">Depth</param>
        /// <param name="outputFormat">Output format of the response payload</param>
        /// <param name="skipCache">flag to skip cache at CWL layer</param>
        /// <param name="valuesToReturn">Specific values to return based on key</param>
        /// <param name="transactionId">Unique transaction identifier that is used as a guide for the scheduled task to log forensic details</param>
        /// <exception cref="ArgumentNullException"> Invalid input</exception>
        /// <exception cref="InvalidCastException"> Datatypes mis match with what user is expecting</exception>
        /// <exception cref="NotFoundException"> Key or Secret doesn't exist</exception>
        /// <exception cref="ProhibitedException"> No access</exception>
        /// <exception cref="RestOperationException"> Service call failed</exception>
        public dynamic Get(
            string keyPath, 
            int limit = 100, 
            int skip = 0, 
            int depth = 1, 
            HierarchicalKeyMultiValueKeyOutputFormat outputFormat = HierarchicalKeyMultiValueKeyOutputFormat.v1, 
            string[] valuesToReturn = null, 
            bool skipCache = false,
            string transactionId = null)
        {
            return GetAsync<dynamic>(keyPath, limit, skip, depth, outputFormat, valuesToReturn, skipCache, transactionId).ConfigureAwait(false).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Enumerate child keys under a certain key
        /// </summary>
        /// <param name="keyPath">Path of the key</param>
        /// <param name="limit">Max child keys to return</param>
        /// <param name="skip">Child keys to skip</param>
        /// <param name="depth">Depth</param>
        /// <param name="outputFormat">Output format of the response payload</param>
        /// <param name="valuesToReturn">Specific values to return based on key</param>
        /// <exception cref="ArgumentNullException"> Invalid input</exception>
        /// <exception cref="InvalidCastException"> Datatypes mis match with what user is expecting</exception>
        /// <exception cref="NotFoundException"> Key or Secret doesn't exist</exception>
        /// <exception cref="ProhibitedException"> No access</exception>
        /// <exception cref="RestOperationException"> Service call failed</exception>
        public Task<T> EnumerateAsync<T>(
            string keyPath, 
            int limit = 100, 
            int skip = 0, 
            int depth = 1, 
            HierarchicalKeyMultiValueKeyOutputFormat outputFormat = HierarchicalKeyMultiValueKeyOutputFormat.v1, 
            string[] valuesToReturn = null)
        {

            // keyPath is trimmed with no null check. A null path fails at Trim before any request
            // is sent.
            var servicePath = $"{KeyPrefix}{keyPath.Trim('/')}";

            // Unlike Get, this sends no SkipCache flag. Otherwise the query is the same, so it
            // reads the same key and its children.
            var queryParams = new Dictionary<string, object>
            {
                { "outputFormat", outputFormat },
                { "Limit", limit },
                { "Skip", skip },
                { "Depth", depth }
            };
            if (valuesToReturn != null)
            {
                queryParams.Add("ValuesToReturn", valuesToReturn);
            }

            return DataStoreClient.DoHttpCallAsync<T>(Method.GET, servicePath, null, null, queryParams, null, DataFormat.Json, null);
        }

        /// <summary>
        /// Enumerate child keys under a certain key
        /// </summary>
        /// <param name="keyPath">Path of the key</param>
        /// <param name="limit">Max child keys to return</param>
        /// <param name="skip">Child keys to skip</param>
        /// <param name="depth">Depth</param>
        /// <param name="outputFormat">Output format of the response payload</param>
        /// <param name="valuesToReturn">Specific values to return based on key</param>
        /// <exception cref="ArgumentNullException"> Invalid input</exception>
        /// <exception cref="InvalidCastException"> Datatypes mis match with what user is expecting</exception>
        /// <exception cref="NotFoundException"> Key or Secret doesn't exist</exception>
        /// <exception cref="ProhibitedException"> No access</exception>
        /// <exception cref="RestOperationException"> Service call failed</exception>
        public Task<dynamic> EnumerateAsync(
            string keyPath, 
            int limit = 100, 
            int skip = 0, 
            int depth = 1, 
            HierarchicalKeyMultiValueKeyOutputFormat outputFormat = HierarchicalKeyMultiValueKeyOutputFormat.v1, 
            string[] valuesToReturn = null)
        {
            return EnumerateAsync<dynamic>(keyPath, limit, skip, depth, outputFormat, valuesToReturn);
        }

        /// <summary>
        /// Enumerate child keys under a certain key
        /// </summary>
        /// <param name="keyPath">Path of the key</param>
        /// <param name="limit">Max child keys to return</param>
        /// <param name="skip">Child keys to skip</param>
        /// <param name="depth">Depth</param>
        /// <param name="outputFormat">Output format of the response payload</param>
        /// <param name="valuesToReturn">Specific values to return based on key</param>
        /// <exception cref="ArgumentNullException"> Invalid input</exception>
        /// <exception cref="InvalidCastException"> Datatypes mis match with what user is expecting</exception>
        /// <exception cref="NotFoundException"> Key or Secret doesn't exist</exception>
        /// <exception cref="ProhibitedException"> No access</exception>
        /// <exception cref="RestOperationException"> Service call failed</exception>
        public T Enumerate<T>(
            string keyPath, 
            int limit = 100, 
            int skip = 0, 
            int depth = 1, 
            HierarchicalKeyMultiValueKeyOutputFormat outputFormat = HierarchicalKeyMultiValueKeyOutputFormat.v1, 
            string[] valuesToReturn = null)
        {
            return EnumerateAsync<T>(keyPath, limit, skip, depth, outputFormat, valuesToReturn).ConfigureAwait(false).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Efficient small scale parallel query for data items by keys
        /// </summary>
        /// <param name="queryParams">query parameters</param>
        /// <param name="outputFormat">Output format of the response payload</param>
        /// <exception cref="ArgumentNullException"> Invalid input</exception>
        /// <exception cref="InvalidCastException"> Datatypes mis match with what user is expecting</exception>
        /// <exception cref="NotFoundException"> Key or Secret doesn't exist</exception>
        /// <exception cref="ProhibitedException"> No access</exception>
        /// <exception cref="RestOperationException"> Service call failed</exception>
        public Task<T> BulkGetAsync<T>(IList<BulkQueryParams> queryParams, HierarchicalKeyMultiValueKeyOutputFormat outputFormat = HierarchicalKeyMultiValueKeyOutputFormat.v1)
        {
            // KeyPrefix.Trim('/') gives "api/hkmv", so the path becomes "api/hkmv_batch". The
            // batch route sits next to the key tree rather than under it, and unlike the other
            // paths it has no leading slash.
            var servicePath = $"{KeyPrefix.Trim('/')}_batch";

            var qParams = new Dictionary<string, object>()
            {
                { "outputFormat", outputFormat },
            };

            // All the per-key queries travel in the POST body. Only outputFormat goes on the query
            // string.
            return DataStoreClient.DoHttpCallAsync<T>(Method.POST, servicePath, null, null, qParams, queryParams);
        }

        /// <summary>
        /// Efficient small scale parallel query for data items by keys
        /// </summary>
        /// <param name="queryParams">query parameters</param>
        /// <param name="outputFormat">Output format of the response payload</param>
        /// <exception cref="ArgumentNullException"> Invalid input</exception>
        /// <exception cref="InvalidCastException"> Datatypes mis match with what user is expecting</exception>
        /// <exception cref="NotFoundException"> Key or Secret doesn't exist</exception>
        /// <exception cref="ProhibitedException"> No access</exception>
        /// <exception cref="RestOperationException"> Service call failed</exception>
        public Task<dynamic> BulkGetAsync(IList<BulkQueryParams> queryParams, HierarchicalKeyMultiValueKeyOutputFormat outputFormat = HierarchicalKeyMultiValueKeyOutputFormat.v1)
        {
            return BulkGetAsync<dynamic>(queryParams, outputFormat);
        }

        /// <summary>
        /// Efficient small scale parallel query for data items by keys
        /// </summary>
        /// <param name="queryParams">batch query parameters</param>
        /// <param name="outputFormat">Output format of the response payload</param>
        /// <exception cref="ArgumentNullException"> Invalid input</exception>
        /// <exception cref="InvalidCastException"> Datatypes mis match with what user is expecting</exception>
        /// <exception cref="NotFoundException"> Key or Secret doesn't exist</exception>
        /// <exception cref="ProhibitedException"> No access</exception>
        /// <exception cref="RestOperationException"> Service call failed</exception>
        public T BulkGet<T>(IList<BulkQueryParams> queryParams, HierarchicalKeyMultiValueKeyOutputFormat outputFormat = HierarchicalKeyMultiValueKeyOutputFormat.v1)
        {
            return BulkGetAsync<T>(queryParams, outputFormat).ConfigureAwait(false).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Set symbolic link
        /// </summary>
        /// <param name="keyPath">Path of the key</param>
        /// <param name="symlinkTarget">Target key for the symbolic link</param>
        /// <param name="outputFormat">Output format of the response payload</param>
        /// <exception cref="ArgumentNullException"> Invalid input</exception>
        /// <exception cref="ProhibitedException"> No Access</exception>
        /// <exception cref="RestOperationException"> Service Call Failed</exception>
        public Task<T> SetSymbolicLinkAsync<T>(string keyPath, string symlinkTarget, HierarchicalKeyMultiValueKeyOutputFormat outputFormat = HierarchicalKeyMultiValueKeyOutputFormat.v1)
        {
            // keyPath is trimmed with no null check, so callers must pass a non-null path.
            var servicePath = $"{KeyPrefix}{keyPath.Trim('/')}";
            // IsSymbolicLink true, together with SymlinkTargetKey, makes this PUT write a link to
            // the target rather than a value. The target is passed as given, with no trimming.
            var queryParams = new Dictionary<string, object>()
            {
                { "SymlinkTargetKey", symlinkTarget },
                { "IsSymbolicLink", true },
                { "outputFormat", outputFormat }
            };

            // The link is described entirely by the query string, so the body is an empty object.
            return DataStoreClient.DoHttpCallAsync<T>(Method.PUT, servicePath, null, null, queryParams, new {});
        }

        /// <summary>
        /// Create symbolic link
        /// </summary>
        /// <param name="keyPath">Path of the key</param>
        /// <param name="symlinkTarget">Target key for the symbolic link</param>
        /// <param name="outputFormat">Output format of the response payload</param>
        /// <exception cref="ArgumentNullException"> Invalid input</exception>
        /// <exception cref="ProhibitedException"> No Access</exception>
        /// <exception cref="RestOperationException"> Service Call Failed</exception>
        public Task<dynamic> SetSymbolicLinkAsync(string keyPath, string symlinkTarget, HierarchicalKeyMultiValueKeyOutputFormat outputFormat = HierarchicalKeyMultiValueKeyOutputFormat.v1)
        { 
            return SetSymbolicLinkAsync<dynamic>(keyPath, symlinkTarget, outputFormat);
        }

        /// <summary>
        /// Create symbolic link
        /// </summary>
        /// <param name="keyPath">Path of the key</param>
        /// <param name="symlinkTarget">Target key for the symbolic link</param>
        /// <param name="outputFormat">Output format of the response payload</param>
        /// <exception cref="ArgumentNullException"> Invalid input</exception>
        /// <exception cref="ProhibitedException"> No Access</exception>
        /// <exception cref="RestOperationException"> Service Call Failed</exception>
        public T SetSymbolicLink<T>(string keyPath, string symlinkTarget, HierarchicalKeyMultiValueKeyOutputFormat outputFormat = HierarchicalKeyMultiValueKeyOutputFormat.v1)
        {
            return SetSymbolicLinkAsync<T>(keyPath, symlinkTarget, outputFormat).ConfigureAwait(false).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Set a key (key can be a value)
        /// </summary>
        /// <param name="keyPath">Path of the key</param>
        /// <param name="data">Value of the key</param>
        /// <param name="encrypt">True if gateway is used which does the encryption</param>
        /// <param name="outputFormat">Output format of the response payload</param>
        /// <exception cref="ArgumentNullException"> Invalid input</exception>
        /// <exception cref="ProhibitedException"> No Access</exception>
        /// <exception cref="RestOperationException"> Service Call Failed</exception>
        public Task<T> SetAsync<T>(string keyPath, object data, bool encrypt = false, HierarchicalKeyMultiValueKeyOutputFormat outputFormat = HierarchicalKeyMultiValueKeyOutputFormat.v1)
        {
            var servicePath = $"{KeyPrefix}{keyPath.Trim('/')}";
            // IsSymbolicLink is sent as false explicitly. That marks this PUT as writing a value,
            // which keeps it apart from SetSymbolicLinkAsync on the same route.
            var queryParams = new Dictionary<string, object>()
            {
                { "Encrypt", encrypt },
                { "IsSymbolicLink", false },
                { "outputFormat", outputFormat }
            };

            // data becomes the request body as given. Encrypt only sets a query flag; this client
            // does not transform the data itself.
            return DataStoreClient.DoHttpCallAsync<T>(Method.PUT, servicePath, null, null, queryParams, data);
        }

        /// <summary>
        /// Set a key (key can be a value)
        /// </summary>
        /// <param name="keyPath">Path of the key</param>
        /// <param name="data">Value of the key</param>
        /// <param name="encrypt">True if gateway is used which does the encryption</param>
        /// <param name="outputFormat">Output format of the response payload</param>
        /// <exception cref="ArgumentNullException"> Invalid input</exception>
        /// <exception cref="ProhibitedException"> No Access</exception>
        /// <exception cref="RestOperationException"> Service Call Failed</exception>
        public Task<dynamic> SetAsync(string keyPath, object data, bool encrypt = false, HierarchicalKeyMultiValueKeyOutputFormat outputFormat = HierarchicalKeyMultiValueKeyOutputFormat.v1)
        {
            return SetAsync<dynamic>(keyPath, data, encrypt, outputFormat);
        }

        /// <summary>
        /// Set a key (key can be a value)
        /// </summary>
        /// <param name="keyPath">Path of the key</param>
        /// <param name="data">Value of the key</param>
        /// <param name="encrypt">True if gateway is used which does the encryption</param>
        /// <param name="outputFormat">Output format of the response payload</param>
        /// <exception cref="ArgumentNullException"> Invalid input</exception>
        /// <exception cref="ProhibitedException"> No Access</exception>
        /// <exception cref="RestOperationException"> Service Call Failed</exception>
        public T Set<T>(string keyPath, object data, bool encrypt = false, HierarchicalKeyMultiValueKeyOutputFormat outputFormat = HierarchicalKeyMultiValueKeyOutputFormat.v1)
        {
            return SetAsync<T>(keyPath, data, encrypt, outputFormat).ConfigureAwait(false).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Patches a key with keys/values if the conditions specified match on the key
        /// </summary>
        /// <param name="keyPath">Path of the key</param>
        /// <param name="valueAndConditions">Data to be patched</param>
        /// <param name="outputFormat">Output format of the response payload</param>
        /// <param name="arrayHandling">Array handling when patching</param>
        /// <exception cref="ArgumentNullException"> Invalid input</exception>
        /// <exception cref="ProhibitedException"> No Access</exception>
        /// <exception cref="RestOperationException"> Service Call Failed</exception>
        public Task<T> PatchAsync<T>(string keyPath, PatchValueAndConditionsParams valueAndConditions, MergeArrayHandling arrayHandling, HierarchicalKeyMultiValueKeyOutputFormat outputFormat = HierarchicalKeyMultiValueKeyOutputFormat.v1)
        {
            var servicePath = $"{KeyPrefix}{keyPath.Trim('/')}";

            // arrayHandling has no default, so every caller must choose how arrays are merged.
            var queryParams = new Dictionary<string, object>()
            {
                { "arrayHandling", arrayHandling },
                { "outputFormat", outputFormat },
            };

            // The patch values and the conditions they depend on travel together in the PATCH
            // body.
            return DataStoreClient.DoHttpCallAsync<T>(Method.PATCH, servicePath, null, null, queryParams, valueAndConditions);
        }

        /// <summary>
        /// Patches a key with keys/values if the conditions specified match on the key
        /// </summary>
        /// <param name="keyPath">Path of the key</param>
        /// <param name="valueAndConditions">Data to be patched</param>
        /// <param name="outputFormat">Output format of the response payload</param>
        /// <param name="arrayHandling">Array handling when patching</param>
        /// <exception cref="ArgumentNullException"> Invalid input</exception>
        /// <exception cref="ProhibitedException"> No Access</exception>
        /// <exception cref="RestOperationException"> Service Call Failed</exception>
        public Task<dynamic> PatchAsync(string keyPath, PatchValueAndConditionsParams valueAndConditions, MergeArrayHandling arrayHandling = MergeArrayHandling.Merge, HierarchicalKeyMultiValueKeyOutputFormat outputFormat = HierarchicalKeyMultiValueKeyOutputFormat.v1)
        {
            return PatchAsync<dynamic>(keyPath, valueAndConditions, arrayHandling, outputFormat);
        }

        /// <summary>
        /// Patches a key with keys/values if the conditions specified match on the key
        /// </summary>
        /// <param name="keyPath">Path of the key</param>
        /// <param name="valueAndConditions">Data to be patched</param>
        /// <param name="outputFormat">Output format of the response payload</param>
        /// <param name="arrayHandling">Array handling when patching</param>
        /// <exception cref="ArgumentNullException"> Invalid input</exception>
        /// <exception cref="ProhibitedException"> No Access</exception>
        /// <exception cref="RestOperationException"> Service Call Failed</exception>
        public T Patch<T>(string keyPath, PatchValueAndConditionsParams valueAndConditions, MergeArrayHandling arrayHandling = MergeArrayHandling.Merge, HierarchicalKeyMultiValueKeyOutputFormat outputFormat = HierarchicalKeyMultiValueKeyOutputFormat.v1)
        {
            return PatchAsync<T>(keyPath, valueAndConditions, arrayHandling, outputFormat).ConfigureAwait(false).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Delete values under a certain key
        /// </summary>
        /// <param name="keyPath">Path of the key</param>
        /// <param name="valuesToDelete">Specific values to delete</param>
        /// <param name="conditions">Conditions under which a key is to be deleted</param>
        /// <param name="outputFormat">Output format of the response payload</param>
        /// <exception cref="ArgumentNullException"> Invalid input</exception>
        /// <exception cref="ProhibitedException"> No Access</exception>
        /// <exception cref="RestOperationException"> Service Call Failed</exception>
        public Task<T> DeleteValuesAsync<T>(string keyPath, string[] valuesToDelete, string conditions, HierarchicalKeyMultiValueKeyOutputFormat outputFormat = HierarchicalKeyMultiValueKeyOutputFormat.v1) 
        { 
            var servicePath = $"{KeyPrefix}{keyPath.Trim('/')}";

            // DeleteEntireKey false removes values but keeps the key. Conditions is always sent,
            // including when it is null.
            var queryParams = new Dictionary<string, object>
            {
                { "DeleteEntireKey", false },
                { "Conditions", conditions },
                { "outputFormat", outputFormat }
            };
            // ValuesToDelete is added only when given. A null array leaves it off the query, and
            // the service then decides which values to remove.
            if (valuesToDelete != null)
            {
                queryParams.Add("ValuesToDelete", valuesToDelete);
            }

            return DataStoreClient.DoHttpCallAsync<T>(Method.DELETE, servicePath, null, null, queryParams, null);
        }


        /// <summary>
        /// Delete values under a certain key
        /// </summary>
        /// <param name="keyPath">Path of the key</param>
        /// <param name="valuesToDelete">Specific values to delete</param>
        /// <param name="conditions">Conditions under which a key is to be deleted</param>
        /// <param name="outputFormat">Output format of the response payload</param>
        /// <exception cref="ArgumentNullException"> Invalid input</exception>
        /// <exception cref="ProhibitedException"> No Access</exception>
        /// <exception cref="RestOperationException"> Service Call Failed</exception>
        public Task<dynamic> DeleteValuesAsync(string keyPath, string[] valuesToDelete, string conditions = null, HierarchicalKeyMultiValueKeyOutputFormat outputFormat = HierarchicalKeyMultiValueKeyOutputFormat.v1)
        {
            return DeleteValuesAsync<dynamic>(keyPath, valuesToDelete, conditions, outputFormat);
        }

        /// <summary>
        /// Delete values under a certain key
        /// </summary>
        /// <param name="keyPath">Path of the key</param>
        /// <param name="valuesToDelete">Specific values to delete</param>
        /// <param name="conditions">Conditions under which a key is to be deleted</param>
        /// <param name="outputFormat">Output format of the response payload</param>
        /// <exception cref="ArgumentNullException"> Invalid input</exception>
        /// <exception cref="ProhibitedException"> No Access</exception>
        /// <exception cref="RestOperationException"> Service Call Failed</exception>
        public T DeleteValues<T>(string keyPath, string[] valuesToDelete, string conditions, HierarchicalKeyMultiValueKeyOutputFormat outputFormat = HierarchicalKeyMultiValueKeyOutputFormat.v1)
        {
            return DeleteValuesAsync<T>(keyPath, valuesToDelete, conditions, outputFormat).ConfigureAwait(false).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Delete a key
        /// </summary>
        /// <param name="keyPath">Path of the key</param>
        /// <param name="recursive">True if delete child keys also</param>
        /// <param name="outputFormat">Output format of the response payload</param>
        /// <exception cref="ArgumentNullException"> Invalid input</exception>
        /// <exception cref="ProhibitedException"> No Access</exception>
        /// <exception cref="RestOperationException"> Service Call Failed</exception>
        public Task<T> DeleteAsync<T>(string keyPath, bool recursive, HierarchicalKeyMultiValueKeyOutputFormat outputFormat = HierarchicalKeyMultiValueKeyOutputFormat.v1)
        {
            var servicePath = $"{KeyPrefix}{keyPath.Trim('/')}";

            // DeleteEntireKey true removes the key itself. Recursive decides whether its child
            // keys go too.
            var queryParams = new Dictionary<string, object>
                {
                    { "DeleteEntireKey", true },
                    { "Recursive", recursive },
                    { "outputFormat", outputFormat }
                };

            return DataStoreClient.DoHttpCallAsync<T>(Method.DELETE, servicePath, null, null, queryParams, null);
        }


        /// <summary>
        /// Delete a key
        /// </summary>
        /// <param name="keyPath">Path of the key</param>
        /// <param name="recursive">True if delete child keys also</param>
        /// <param name="outputFormat">Output format of the response payload</param>
        /// <exception cref="ArgumentNullException"> Invalid input</exception>
        /// <exception cref="ProhibitedException"> No Access</exception>
        /// <exception cref="RestOperationException"> Service Call Failed</exception>
        public Task<dynamic> DeleteAsync(string keyPath, bool recursive = false, HierarchicalKeyMultiValueKeyOutputFormat outputFormat = HierarchicalKeyMultiValueKeyOutputFormat.v1)
        {
            return DeleteAsync<dynamic>(keyPath, recursive, outputFormat);
        }

        /// <summary>
        /// Delete a key
        /// </summary>
        /// <param name="keyPath">Path of the key</param>
        /// <param name="recursive">True if delete child keys also</param>
        /// <param name="outputFormat">Output format of the response payload</param>
        /// <exception cref="ArgumentNullException"> Invalid input</exception>
        /// <exception cref="ProhibitedException"> No Access</exception>
        /// <exception cref="RestOperationException"> Service Call Failed</exception>
        public T Delete<T>(string keyPath, bool recursive, HierarchicalKeyMultiValueKeyOutputFormat outputFormat = HierarchicalKeyMultiValueKeyOutputFormat.v1)
        {
            return DeleteAsync<T>(keyPath, recursive, outputFormat).ConfigureAwait(false).GetAwaiter().GetResult();
        }

        #endregion

        #region  Misc

        /// <summary>
        /// Ping the Data Store service
        /// </summary>
        /// <exception cref="ArgumentNullException"> Invalid input</exception>
        /// <exception cref="ProhibitedException"> No Access</exception>
        /// <exception cref="RestOperationException"> Service Call Failed</exception>
        public Task<string> PingAsync()
        {
            // The ping route sits outside the /api/hkmv/ key tree.
            var servicePath = $"/api/ping";

            return DataStoreClient.DoHttpCallAsync<string>(Method.GET, servicePath, null, null, null, null, DataFormat.Json, null);
        }

        /// <summary>
        /// Ping the Data Store service
        /// </summary>
        /// <exception cref="ArgumentNullException"> Invalid input</exception>
        /// <exception cref="ProhibitedException"> No Access</exception>
        /// <exception cref="RestOperationException"> Service Call Failed</exception>
        public string Ping()
        {
            // The blocking form calls the synchronous DoHttpCall directly rather than waiting on
            // PingAsync. Both forms build the same request.
            var servicePath = $"/api/ping";

            return DataStoreClient.DoHttpCall<string>(Method.GET, servicePath, null, null, null, null, DataFormat.Json, null);
        }

        /// <summary>
        /// Get current customer's service bus connection string parameters 
        /// </summary>
        /// <exception cref="ArgumentNullException"> Invalid input</exception>
        /// <exception cref="ProhibitedException"> No Access</exception>
        /// <exception cref="RestOperationException"> Service Call Failed</exception>
        public Dictionary<string, string> GetServiceBusConnection()
        {
            // Builds a separate RestClient for each call, pointed at the "agenthub" route instead
            // of the data store address. It reuses this client's control plane, customer and
            // credentials. Resolving that address may itself read the data store first (see
            // GetCWCServiceUri).
            var serviceUri = GetCWCServiceUri("agenthub");
            // With no routing template there is no agenthub address, so there is no connection
            // to read and null is returned.
            if (serviceUri == null)
            {
                return null;
            }

            var client = new RestClient(serviceUri, ControlPlaneId, CustomerId, null, null, null, Credentials, null, null, 15);

            // This path is relative to the agenthub address, not to the data store address. It
            // does not carry the /api/hkmv/ prefix.
            var servicePath = $"/ServiceBusConnection";

            // The response is read as a flat string-to-string map of connection parameters. The
            // call is synchronous, and this class has no async form of it.
            return client.DoHttpCall<Dictionary<string, string>>(Method.GET, servicePath, null, null, null, null, DataFormat.Json);
        }

        #endregion

        #region CWC

        /// <summary>
        /// Returns the address of the named service for the current customer, or null when no
        /// routing template is found. The routing template
        /// is fetched from the data store on the first call and kept in m_CwcRoutingTemplate, so
        /// later calls skip that request. A lookup that returns null is not kept, so the next call
        /// asks the data store again.
        /// </summary>
        private string GetCWCServiceUri(string service)
        {
            // The null test is what triggers the fetch, so a null template also means "not looked
            // up yet". This check and the assignment below are separate steps with no lock between
            // them.
            if (m_CwcRoutingTemplate == null)
            {
                m_CwcRoutingTemplate = GetCWCRoutingTemplate();
            }

            // Both placeholders are filled from the one cached template. Only the service name
            // changes between calls; CustomerId comes from the client's configuration. With no
            // template there is no address, and null is returned.
            return m_CwcRoutingTemplate == null ? null : GenerateServiceUri(m_CwcRoutingTemplate, service, CustomerId);

        }

        /// <summary>
        /// Reads the key controlplanes/{ControlPlaneId}/services/cwc/ through this same client and
        /// returns its routingTemplateUri value. It returns null when the key read gives nothing or
        /// the key has no values.
        /// </summary>
        private string GetCWCRoutingTemplate()
        {
            var path = $"controlplanes/{ControlPlaneId}/services/cwc/";

            // Depth 0 asks for the key itself and none of its children; limit 100 and skip 0 are
            // just the usual defaults passed by position. This uses the blocking Get, so the whole
            // routing lookup waits on a data store round trip.
            HierarchicalKeyMultiValue results = this.Get<HierarchicalKeyMultiValue>(path, 100, 0, 0);

            // A null result ends here with null rather than reaching ToObject below.
            if (results == null)
            {
                return null;
            }

            // Values is a JSON token that is turned into a string-to-string map, so every value
            // under the key must convert to a string. If Values is null the null-conditional
            // returns null. If the map exists but has no routingTemplateUri entry, the Dictionary
            // indexer throws KeyNotFoundException.
            return results.Values?.ToObject<Dictionary<string, string>>()["routingTemplateUri"];
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Fills the [customer] and [service] placeholders in a routing template by plain text
        /// replacement, and replaces every occurrence. For example, "[service]-[customer]" with
        /// service "agenthub" and customer "c1" gives "agenthub-c1". A null argument leaves its
        /// placeholder in the result as literal text.
        /// </summary>
        private static string GenerateServiceUri(string format, string service, string customer)
        {
            if (customer != null)
            {
                // The placeholder text is matched exactly, brackets included, and the match is
                // case-sensitive.
                format = format.Replace(@"[customer]", customer);
            }

            if (service != null)
            {
                format = format.Replace(@"[service]", service);
            }

            return format;
        }

        #endregion
    }
}
