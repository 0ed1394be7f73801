using System;
using System.Collections.Generic;

namespace Obrotro.RalveVan.Cloud.DataStore.Models
{
    /// <summary>
    /// Timestamps are stored as given and converted to UTC only when read.
    /// </summary>
    public class AclSlim
    {
        private DateTime _created;
        private DateTime _lastModified;

        /// <summary>
        /// The identity is normally the key on which we want to apply the ACL. If the identity is * then the ACL is
        /// treated as a wild card ACL
        /// </summary>
        public string Identity { get; set; }


        /// <summary>
        /// This is an optional red to an external entity. Clients may choose to use this for their own purposes
        /// </summary>
        public string LinkedIdentity { get; set; }


        /// <summary>
        /// The identity type determines whether the ACL is for a customer, a user or a service.
        /// </summary>
        public AclType Type { get; set; }


        /// <summary>
        /// This is the important property of an ACL as it determines what permissions to apply on a key.
        /// The permissions are of the format <![CDATA[IDictionary<the permission scope: key/directory, IDictionary<operation name, allowed conditions>]]>
        /// </summary>
        public IDictionary<string, IDictionary<string, IList<string>>> Permissions { get; set; }


        /// <summary>
        /// The last modified timestamp of this acl. This denotes the latest permissions for a key and is useful optimizing
        /// APIs for distributed caching of ACLs
        /// </summary>
        public DateTime LastModified
        {
            // ToUniversalTime treats an Unspecified kind as local time, so a value deserialised
            // without an offset is shifted by the local offset.
            get => _lastModified.ToUniversalTime();
            set => _lastModified = value;
        }


        /// <summary>
        /// The timestamp when this acl was created
        /// </summary>
        public DateTime Created
        {
            // Same conversion as LastModified: a Local or Unspecified value comes back as UTC, a
            // UTC value is unchanged.
            get => _created.ToUniversalTime();
            set => _created = value;
        }


        /// <summary>
        /// Provided for internal use. Need not be honored by other providers or other implementors
        /// </summary>
        public long Version { get; set; }


        /// <summary>
        /// The etag of this acl
        /// </summary>
        public string ETag { get; set; }
    }
}
