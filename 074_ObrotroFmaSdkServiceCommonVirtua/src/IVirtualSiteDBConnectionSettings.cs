namespace Obrotro.Fma.Sdk.ServiceCommon.VirtualSite
{
    /// <summary>
    /// Settings a virtual site's database connection is read from (the connection string and SQL logins).
    /// </summary>
    public interface IVirtualSiteDBConnectionSettings
    {
        string GetString(string name, string defaultValue);
    }
}
