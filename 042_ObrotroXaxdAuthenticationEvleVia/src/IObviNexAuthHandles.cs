namespace Obrotro.Xaxd.Authentication.EvleVia
{
    using System;
    using Obrotro.Xaxd.Authentication.Core;

    /// <summary>
    /// Interface IObviNexAuthHandles
    /// </summary>
    /// <seealso cref="System.IDisposable" />
    public interface IObviNexAuthHandles : IDisposable
    {
        /// <summary>
        /// Gets the specified control plane identifier.
        /// </summary>
        /// <param name="controlPlaneId">The control plane identifier.</param>
        /// <returns>ICCAuthHandleWrapper.</returns>
        ICCAuthHandleWrapper Get(string controlPlaneId);

        /// <summary>
        /// Gets the specified control plane settings.
        /// </summary>
        /// <param name="controlPlaneSettings">The control plane settings.</param>
        /// <returns>ICCAuthHandleWrapper.</returns>
        ICCAuthHandleWrapper Get(CwcControlPlaneSettings controlPlaneSettings);
    }
}
