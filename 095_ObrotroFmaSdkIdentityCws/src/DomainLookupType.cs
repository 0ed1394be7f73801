namespace Obrotro.Fma.Sdk.Identity.Cws
{
    /// <summary>
    /// Which field of a domain ObjectDetailsProvider.LocateDomain matches a value against.
    /// </summary>
    public enum DomainLookupType
    {
        Sid,
        Name,
        NetBiosName,
        /// <summary>Name, NetBIOS name or SID.</summary>
        Any
    }
}
