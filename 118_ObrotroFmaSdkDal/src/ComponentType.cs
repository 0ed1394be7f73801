namespace Obrotro.Fma.Sdk.Dal
{
    /// <summary>
    /// Designates whether a component builds on top of a target storage 
    /// system or if it is reusable common schema.
    /// </summary>
    public enum ComponentType
    {
        /// <summary>
        /// Service fragments define the root and secondary schemas; their SQL is not
        /// placeholder-substituted.
        /// </summary>
        Service,        // A component used to construct an FMA production service.
        /// <summary>
        /// Sdk fragments are relocated into service schemas by tag, otherwise into the root schema.
        /// </summary>
        Sdk             // A reusable component common in multiple services schemas.
    }
}
