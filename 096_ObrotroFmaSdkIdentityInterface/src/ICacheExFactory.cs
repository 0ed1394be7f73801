namespace Obrotro.Fma.Sdk.Identity.Interface
{
    /// <summary>
    /// A factory for constructing instances of <see cref="ICacheEx{TKey, TValue}"/>.  
    /// </summary>
    /// <remarks>
    /// This interface simplifies unit testing by allowing a mock implementation to be used with any cache library.
    /// </remarks>
    public interface ICacheExFactory
    {
        /// <summary>
        /// Keys are always strings here, whatever TValue is. Expiry falls back to the settings'
        /// TimeToLiveInMinutes unless Add is called with its own expiry.
        /// </summary>
        ICacheEx<string, TValue> CreateInstance<TValue>(ICacheExSettings settings);
    }
}
