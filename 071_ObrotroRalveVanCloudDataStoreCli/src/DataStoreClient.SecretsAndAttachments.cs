/*
 * Gives customer provisioning data, per-key secrets and attachments, and key values to callers of
 * the data store client, by forwarding each request to HkmvClient under a path that starts with
 * "controlplanes/{controlplane}". The customer methods find the control plane from the customer id
 * before the request, while the secret and attachment methods take it from the caller. Values are
 * read against HkmvClient.ControlPlaneId when no control plane is given. Each synchronous method
 * blocks on its async twin, so both forms reach the store the same way.
 */
using Obrotro.RalveVan.Cloud.DataStore.Models;
using System;
using System.Collections.Generic;

namespace Obrotro.RalveVan.Cloud.DataStore.Client
{
    public sealed partial class DataStoreClient : IDataStoreClient
    {
        /// <summary>
        /// Merges the given string pairs into the customer's provisioning node and returns the
        /// values the store sends back, read as a string dictionary.
        /// </summary>
        public async System.Threading.Tasks.Task<Dictionary<string, string>> SetProvisioningDataForCustomerAsync(string customerId, Dictionary<string, string> data)
        {
            // The whole dictionary goes as one JSON object, and no conditions are attached, so the
            // patch does not depend on what is stored now.
            var patchData = new PatchValueAndConditionsParams
            {
                Values = Newtonsoft.Json.Linq.JToken.FromObject(data),
                Conditions = null
            };
            // The control plane id is awaited while the path is built, so that lookup finishes
            // before the patch is sent. With customerId "c1" on control plane "cp9", the path is
            // "controlplanes/cp9/customers/c1/provisioning". Arrays are merged rather than
            // replaced, and only the value part of the key is asked for back.
            var returned =
                await HkmvClient.PatchAsync($"controlplanes/{await GetControlPlaneIdAsync(customerId).ConfigureAwait(false)}/customers/{customerId}/provisioning", patchData, arrayHandling: Newtonsoft.Json.Linq.MergeArrayHandling.Merge, outputFormat: HierarchicalKeyMultiValueKeyOutputFormat.ValueOnly).ConfigureAwait(false);
            // Gives null, not an empty dictionary, when the store returns nothing or a result
            // without values.
            return returned?.Values?.ToObject<Dictionary<string, string>>();
        }

        /// <summary>
        /// Blocks until the async call is done; GetResult throws the task's own exception rather
        /// than wrapping it in an AggregateException.
        /// </summary>
        public Dictionary<string, string> SetProvisioningDataForCustomer(string customerId, Dictionary<string, string> data)
        {
            return SetProvisioningDataForCustomerAsync(customerId, data).ConfigureAwait(false).GetAwaiter().GetResult();
        }

        public Dictionary<string, string> GetPtahDataForCustomer(string customerId)
        {
            return GetPtahDataForCustomerAsync(customerId).ConfigureAwait(false).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Reads the "ptah" child of the same customer provisioning path, after the same control
        /// plane lookup, and returns null when the response or its values are missing.
        /// </summary>
        public async System.Threading.Tasks.Task<Dictionary<string, string>> GetPtahDataForCustomerAsync(string customerId)
        {
            var returned =
                await HkmvClient.GetAsync($"controlplanes/{await GetControlPlaneIdAsync(customerId).ConfigureAwait(false)}/customers/{customerId}/provisioning/ptah").ConfigureAwait(false);
            return returned?.Values?.ToObject<Dictionary<string, string>>();
        }

        public Dictionary<string, string> SetPtahDataForCustomer(string customerId, Dictionary<string, string> data)
        {
            return SetPtahDataForCustomerAsync(customerId, data).ConfigureAwait(false).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Patches the "ptah" child node with the given pairs and no conditions.
        /// </summary>
        public async System.Threading.Tasks.Task<Dictionary<string, string>> SetPtahDataForCustomerAsync(string customerId, Dictionary<string, string> data)
        {
            var patchData = new PatchValueAndConditionsParams
            {
                Values = Newtonsoft.Json.Linq.JToken.FromObject(data),
                Conditions = null
            };

            // Unlike the provisioning patch, no array handling or output format is passed, so
            // HkmvClient's defaults apply to this node.
            var returned =
                await HkmvClient.PatchAsync($"controlplanes/{await GetControlPlaneIdAsync(customerId).ConfigureAwait(false)}/customers/{customerId}/provisioning/ptah", patchData).ConfigureAwait(false);
            return returned?.Values?.ToObject<Dictionary<string, string>>();
        }

        public HierarchicalKeyMultiValueSecret GetKeySecret(string controlplane, string key, string secretName)
        {
            return GetKeySecretAsync(controlplane, key, secretName).ConfigureAwait(false).GetAwaiter().GetResult();
        }

        /// <summary>
        /// The control plane is used as given and is not looked up, so key is joined straight after
        /// it: control plane "cp9" and key "a/b" give "controlplanes/cp9/a/b". The task from
        /// HkmvClient is returned without being awaited.
        /// </summary>
        public System.Threading.Tasks.Task<HierarchicalKeyMultiValueSecret> GetKeySecretAsync(string controlplane, string key, string secretName)
        {
            return HkmvClient.GetSecretAsync($"controlplanes/{controlplane}/{key}", secretName);
        }

        public System.Collections.Generic.IList<HierarchicalKeyMultiValueSecret> GetKeySecrets(string controlplane, string key, int skip, int limit)
        {

            return GetKeySecretsAsync(controlplane, key, skip, limit).ConfigureAwait(false).GetAwaiter().GetResult();
        }

        /// <summary>
        /// skip and limit are passed through unchanged, so paging is handled by HkmvClient.
        /// </summary>
        public System.Threading.Tasks.Task<System.Collections.Generic.IList<HierarchicalKeyMultiValueSecret>> GetKeySecretsAsync(string controlplane, string key, int skip, int limit)
        {
            return HkmvClient.GetSecretsAsync($"controlplanes/{controlplane}/{key}", skip, limit);
        }

        public HierarchicalKeyMultiValueSecret UpsertKeySecret(string controlplane, string key, string secretName, string value)
        {
            return UpsertKeySecretAsync(controlplane, key, secretName, value).ConfigureAwait(false).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Writes the named secret under the key's path with the given value and returns the secret
        /// object that HkmvClient reports.
        /// </summary>
        public System.Threading.Tasks.Task<HierarchicalKeyMultiValueSecret> UpsertKeySecretAsync(string controlplane, string key, string secretName, string value)
        {
            return HkmvClient.UpsertSecretAsync($"controlplanes/{controlplane}/{key}", secretName, value);
        }

        public HierarchicalKeyMultiValueSecret DeleteKeySecret(string controlplane, string key, string secretName)
        {
            return DeleteKeySecretAsync(controlplane, key, secretName).ConfigureAwait(false).GetAwaiter().GetResult();
        }

        public System.Threading.Tasks.Task<HierarchicalKeyMultiValueSecret> DeleteKeySecretAsync(string controlplane, string key, string secretName)
        {
            return HkmvClient.DeleteSecretAsync($"controlplanes/{controlplane}/{key}", secretName);
        }


        public System.Collections.Generic.IList<HierarchicalKeyMultiValueAttachment> DeleteKeyAttachment(string controlplane, string key, string attachmentName)
        {
            return DeleteKeyAttachmentAsync(controlplane, key, attachmentName).ConfigureAwait(false).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Returns the list of attachments that HkmvClient gives back after deleting the named one.
        /// </summary>
        public System.Threading.Tasks.Task<System.Collections.Generic.IList<HierarchicalKeyMultiValueAttachment>> DeleteKeyAttachmentAsync(string controlplane, string key, string attachmentName)
        {
            return HkmvClient.DeleteAttachmentAsync($"controlplanes/{controlplane}/{key}", attachmentName);
        }

        public HierarchicalKeyMultiValueAttachment UpsertKeyAttachment(string controlplane, string key, string attachmentName, string localFileName, string contentType)
        {
            return UpsertKeyAttachmentAsync(controlplane, key, attachmentName, localFileName, contentType).ConfigureAwait(false).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Reads the content from a local file by name; the overload below takes a stream instead.
        /// </summary>
        public System.Threading.Tasks.Task<HierarchicalKeyMultiValueAttachment> UpsertKeyAttachmentAsync(string controlplane, string key, string attachmentName, string localFileName, string contentType)
        {
            return HkmvClient.UpsertAttachmentAsync($"controlplanes/{controlplane}/{key}", attachmentName, localFileName, contentType);
        }

        public HierarchicalKeyMultiValueAttachment UpsertKeyAttachment(string controlplane, string key, string attachmentName, System.IO.Stream stream, string contentType)
        {
            return UpsertKeyAttachmentAsync(controlplane, key, attachmentName, stream, contentType).ConfigureAwait(false).GetAwaiter().GetResult();
        }

        /// <summary>
        /// The stream is handed on as is; this method does not open, rewind or dispose it.
        /// </summary>
        public System.Threading.Tasks.Task<HierarchicalKeyMultiValueAttachment> UpsertKeyAttachmentAsync(string controlplane, string key, string attachmentName, System.IO.Stream stream, string contentType)
        {
            return HkmvClient.UpsertAttachmentAsync($"controlplanes/{controlplane}/{key}", attachmentName, stream, contentType);
        }

        public bool GetKeyAttachment(string controlplane, string key, string attachmentName, System.IO.Stream stream)
        {
            return GetKeyAttachmentAsync(controlplane, key, attachmentName, stream).ConfigureAwait(false).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Writes the attachment's content into the caller's stream and passes on HkmvClient's
        /// boolean result.
        /// </summary>
        public System.Threading.Tasks.Task<bool> GetKeyAttachmentAsync(string controlplane, string key, string attachmentName, System.IO.Stream stream)
        {
            return HkmvClient.GetAttachmentAsync($"controlplanes/{controlplane}/{key}", attachmentName, stream);
        }

        public bool GetKeyAttachment(string controlplane, string key, string attachmentName, string localFileName)
        {
            return GetKeyAttachmentAsync(controlplane, key, attachmentName, localFileName).ConfigureAwait(false).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Same as the stream form, but the content goes to the named local file.
        /// </summary>
        public System.Threading.Tasks.Task<bool> GetKeyAttachmentAsync(string controlplane, string key, string attachmentName, string localFileName)
        {
            return HkmvClient.GetAttachmentAsync($"controlplanes/{controlplane}/{key}", attachmentName, localFileName);
        }

        public System.Collections.Generic.IList<HierarchicalKeyMultiValueAttachment> GetKeyAttachments(string controlplane, string key)
        {
            return GetKeyAttachmentsAsync(controlplane, key).ConfigureAwait(false).GetAwaiter().GetResult();
        }

        public System.Threading.Tasks.Task<System.Collections.Generic.IList<HierarchicalKeyMultiValueAttachment>> GetKeyAttachmentsAsync(string controlplane, string key)
        {
            return HkmvClient.GetAttachmentsAsync($"controlplanes/{controlplane}/{key}");
        }

        /// <summary>
        /// Uses the control plane that HkmvClient is set up with.
        /// </summary>
        public Dictionary<string, object> GetKeyValue(string key)
        {
            return GetKeyValue(HkmvClient.ControlPlaneId, key);
        }

        /// <summary>
        /// The untyped form is the generic form with T fixed to a dictionary of string to object.
        /// </summary>
        public Dictionary<string, object> GetKeyValue(string controlplane, string key)
        {
            return GetKeyValue<Dictionary<string, object>>(controlplane, key);
        }

        /// <summary>
        /// Each of these overloads ends in GetKeyValueAsync&lt;T&gt; with an explicit control
        /// plane, so both the default control plane and the typed read come from one path.
        /// </summary>
        public T GetKeyValue<T>(string key)
        {
            return GetKeyValue<T>(HkmvClient.ControlPlaneId, key);
        }

        public System.Threading.Tasks.Task<T> GetKeyValueAsync<T>(string key)
        {
            return GetKeyValueAsync<T>(HkmvClient.ControlPlaneId, key);
        }

        /// <summary>
        /// Blocks on the async read, and the async call's exceptions are thrown here unwrapped.
        /// </summary>
        public T GetKeyValue<T>(string controlplane, string key)
        {
            return GetKeyValueAsync<T>(controlplane, key).ConfigureAwait(false).GetAwaiter().GetResult();
        }
    }
}
