namespace PluginUtilities.Contexts
{
    /// <summary>
    /// Enum indicating the provisioning action being performed.
    /// For example:
    /// New - A New Provisioning Scheme
    /// Set - Update a Provisioning Scheme
    /// </summary>
    public enum ProvisioningAction
    {
        /// <summary>
        /// None is the default value (0), so a context created without setting Action reports None.
        /// </summary>
        None,
        NewProvisioningScheme,
        SetProvisioningScheme,
        NewVirtualMachine,
        PublishImage,
        NewImageVersion,
        SetProvisioningSchemeImage,
        NewImageScheme,
        ResetVmDisk,
        NewProvImageVersionSpec
    }
}
