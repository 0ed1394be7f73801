using System;
using System.Linq;
using Obrotro.Fma.Sdk.Identity.Interface;

namespace Obrotro.Fma.Sdk.Identity
{
    /// <summary>
    /// Builds identity plugins from the type maps held on IdentityProvider, matching names without
    /// regard to letter case.
    /// </summary>
    public sealed class IdentityProviderFactory
    {
        /// <summary>
        /// Attempts to retrieve a new instance of an IIdentityProvider.
        /// </summary>
        /// <param name="name">Name of plugin</param>
        /// <returns>IIdentityProvider that is requested, or null</returns>
        public static IIdentityProvider CreatePluginInstance(string name)
        {
            // An unregistered map means no plugins of this kind, so callers get null rather than
            // an exception.
            if (IdentityProvider.IdentityProviderTypes == null)
            {
                return null;
            }

            // Each call builds a fresh instance, and the type must have a public parameterless
            // constructor or Activator throws. A null name matches no key, so the result is null.
            return (from plugin in IdentityProvider.IdentityProviderTypes where plugin.Key.Equals(name, StringComparison.OrdinalIgnoreCase) select (IIdentityProvider)Activator.CreateInstance(plugin.Value)).FirstOrDefault();
        }

        /// <summary>
        /// Attempts to retrieve a new instance of an IIdentitySettingsProvider.
        /// </summary>
        /// <param name="name">Name of plugin</param>
        /// <returns>IIdentitySettingsProvider that is requested, or null</returns>
        public static IIdentitySettingsProvider CreateSettingsPluginInstance(string name)
        {
            if (IdentityProvider.IdentitySettingsProviderTypes == null)
            {
                return null;
            }

            return (from plugin in IdentityProvider.IdentitySettingsProviderTypes where plugin.Key.Equals(name, StringComparison.OrdinalIgnoreCase) select (IIdentitySettingsProvider)Activator.CreateInstance(plugin.Value)).FirstOrDefault();
        }

        /// <summary>
        /// Attempts to retrieve a new instance of an IIdentityAuthenticationProvider.
        /// </summary>
        /// <param name="name">Name of plugin.</param>
        /// <returns>IIdentityAuthenticationProvider that is requested, or null</returns>
        public static IIdentityAuthenticationProvider CreateAuthenticationPluginInstance(string name)
        {
            if (IdentityProvider.IdentityAuthenticationProviderTypes == null)
            {
                return null;
            }

            return (from plugin in IdentityProvider.IdentityAuthenticationProviderTypes where plugin.Key.Equals(name, StringComparison.OrdinalIgnoreCase) select (IIdentityAuthenticationProvider)Activator.CreateInstance(plugin.Value)).FirstOrDefault();
        }

        /// <summary>
        /// Attempts to retrieve a new instance of an AtIdentity plugin. Throws an exception if the type is not a valid Identity plugin.
        /// </summary>
        /// <param name="name">Name of plugin</param>
        /// <returns>IIdentityProvider, IIdentitySettingsProvider, or IIdentityAuthenticationProvider that was requested.</returns>
        public static TIdentity CreateGenericPluginInstance<TIdentity>(string name)
        {
            // The type is compared exactly, so a derived or wider interface type falls through to
            // the exception below.
            if (typeof(TIdentity) == typeof(IIdentityProvider))
            {
                // Casting through object lets the concrete interface be returned as the generic
                // type; a null result stays null.
                return (TIdentity)(object)CreatePluginInstance(name);
            }
            if (typeof(TIdentity) == typeof(IIdentitySettingsProvider))
            {
                return (TIdentity)(object)CreateSettingsPluginInstance(name);
            }
            if (typeof(TIdentity) == typeof(IIdentityAuthenticationProvider))
            {
                return (TIdentity)(object)CreateAuthenticationPluginInstance(name);
            }

            // Only the three identity interfaces are supported here.
            throw new ArgumentException("Type " + typeof(TIdentity).Name + " was not a valid Identity Plugin type");
        }
    }
}
