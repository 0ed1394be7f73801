using System.Text;
using Microsoft.Extensions.ObjectPool;

namespace Obrotro.Fma.Sdk.Utilities.Pools
{
    /// <summary>
    /// The builders log formatting borrows; Return clears them.
    /// </summary>
    public static class StringBuilderPool
    {
        public static readonly ObjectPool<StringBuilder> Pool = new DefaultObjectPoolProvider().CreateStringBuilderPool();
    }
}
