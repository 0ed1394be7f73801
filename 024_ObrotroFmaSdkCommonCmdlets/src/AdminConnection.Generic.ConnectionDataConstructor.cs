namespace Obrotro.Fma.Sdk.CommonCmdlets
{
    using System;

    /// <content>The cache entry's constructor.</content>
    public partial class AdminConnection<T>
    {
        private sealed partial class ConnectionData
        {
            /// <summary>Caches a connection, counting it as used now.</summary>
            public ConnectionData(AdminConnection<T> connectionInstance)
            {
                this.ConnectionInstance = connectionInstance;
                this.TimeLastUsed = DateTime.UtcNow;
            }
        }
    }
}
