namespace Obrotro.Xaxd.Tenancy.Interfaces
{
    /// <summary>
    /// Reads the tenant id a request carries (implemented by TenantIdentifierFromHttpRequest).
    /// </summary>
    public interface ITenantIdentifierFromRequest<TRequest>
    {
        string GetTenantId(TRequest request);
    }
}
