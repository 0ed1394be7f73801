namespace Obrotro.RalveVan.Cloud.DataStore.Models
{
    /// <summary>
    /// SymlinkTargetKey given here takes precedence over one in the document.
    /// </summary>
    public class SetParamsBase
    {
        /// <summary>
        /// The full path of the target key. This parameter can optionally be set to let the json text as the symlink
        /// if isSymbolicLink=True. When not specified, the document itself is converted to a symlink if 
        /// the target exists. If the document also has a SymlinkTargetKey specified, then the URI takes precedence
        /// over the document specified SymlinkTargetKey.
        /// </summary>
        public string SymlinkTargetKey { get; set; }


        /// <summary>
        /// Set this for instructing the provider that the HKMV being updated is a symbolic link. The underlying
        /// document is not touched and the SymbolicLinkTarget property needs to be set in the document to see
        /// the effect of setting this
        /// </summary>
        public bool IsSymbolicLink { get; set; }

        /// <summary>
        /// Specify this field if you want to indicate that this is a new key. The data store will helpfully throw when
        /// this is set to true rather than override the key by default.
        /// </summary>
        public bool KeyShouldNotExist { get; set; }

        /// <summary>
        /// The Operation to search, For example: secrets or audits or attachment or key  
        /// </summary>
        public HierarchicalKeyMultiValueKeyOperationScope OperationScope { get; set; }

        
        /// <summary>
        /// Used to specify the secret name
        /// </summary>
        public string SecretName { get; set; }
    }
}
