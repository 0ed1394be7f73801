namespace Obrotro.MachineCreation.Sdk
{
    /// <summary>
    /// The nouns the cmdlet names are built from: Prov + Scheme gives "ProvScheme".
    /// </summary>
    internal static class ObjectType
    {
        internal const string Prov = "Prov";
        internal const string Scheme = "Scheme";
        internal const string SchemeName = "SchemeName";
        internal const string SetProv = "SetProv";
        internal const string Available = "Available";
        internal const string VM = "VM";
        internal const string Snapshot = "Snapshot";
        internal const string Master = "Master";
        internal const string Image = "Image";
        internal const string Definition = "Definition";
        internal const string Version = "Version";
        internal const string Spec = "Spec";
        internal const string InventoryItem = "InventoryItem";
    }

    /// <summary>
    /// Length and character rules for the names of provisioning schemes and image definitions.
    /// </summary>
    internal static class MachineCreationStringLengths
    {
        internal const int MinNameLen = 1;
        internal const int MaxNameLen = 64;
        internal const string InvalidNameEntities = "\\/;:#.*?=<>|[]()\"'";
    }
}
