/*
 * Extends the bearer token contract with settable virtual site, affinity, machine and header name
 * strings.
 */
namespace Obrotro.Xaxd.Wcf.Client.Interfaces
{
    public interface IVirtualSiteBearerToken : IBearerToken
    {
        string VirtualSiteId { get; set; }

        string AffinityId { get; set; }

        string MachineId { get; set; }

        string HeaderName { get; set; }
    }
}
