using Obrotro.Xaxd.Authentication.Interfaces;

namespace Obrotro.Xaxd.Authentication.Profiles
{
    /// <summary>
    ///     Profile Store model
    /// </summary>
    public sealed class ProfileStore
    {
        // ReSharper disable once AutoPropertyCanBeMadeGetOnly.Global
        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        public string Name { get; set; }

        /// <summary>
        ///     Location of the store.
        /// </summary>
        // ReSharper disable once AutoPropertyCanBeMadeGetOnly.Global
        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        public string Location { get; set; }

        // ReSharper disable once AutoPropertyCanBeMadeGetOnly.Global
        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        public bool IsEncrypted { get; set; }
    }
}
