/*
 * Read-only settings for domain lookups; each implementer supplies every value, and nothing here
 * bounds them.
 */
namespace Obrotro.Fma.Sdk.ActiveDirectory.Interfaces;
public interface IDomainInfoSettings
{
   string TrustedDomainName { get; }
   bool DisableDomainCaching { get; }
   bool DisableAutomaticDomainTrustSearch { get; }
   int RefreshIntervalMins { get; }
   int MaxThreads { get; }
}
