using System;
using System.Linq;
using Obrotro.Xaxd.Authentication.Core;
using Microsoft.AspNetCore.Authentication;
using Microsoft.Extensions.Options;

namespace Obrotro.Xaxd.Authentication.AspNetCore.ObviNex
{
    /// <summary>
    /// Configuration settings for CWS ASP.NET core authentication middleware provider.
    /// The options allow to change whether the middleware is enabled, provide URI transform options to the verification process,
    /// and changing CWC options.
    /// </summary>
    public sealed class CwcAuthOptions : AuthenticationSchemeOptions
    {
        /// <summary>
        /// Gets the name of scheme.
        /// </summary>
        public static string Scheme => "CWSAuth";

        /// <summary>
        /// Gets or sets Obrotro Workspace Services (CWC) settings.
        /// </summary>
        public Core.CwcSettings CwcSettings { get; set; }

        /// <summary>
        /// Gets or sets an indicator of whether the CWS authentication middleware should be enabled or bypassed when this and
        /// impacted by opt-in control logic.
        /// </summary>
        public bool Enabled { get; set; }
        
        /// <inheritdoc />
        public override void Validate()
        {
            // The checks run only when Enabled is true, so a disabled configuration may leave
            // CwcSettings null.
            if (Enabled)
            {
                if (CwcSettings == null)
                {
                    throw new ArgumentNullException(nameof(CwcSettings), @"No CWC settings were specified");
                }
                
                // Any() throws if ControlPlanes is null, so that list must be set when enabled.
                if (!CwcSettings.ControlPlanes.Any())
                {
                    throw new ArgumentNullException(nameof(CwcSettings.ControlPlanes), @"No CWC control plane settings were specified");
                }
                                
                // Name and DefaultControlPlaneId must be non-empty, but they are only checked
                // after ControlPlanes.
                if (String.IsNullOrEmpty(CwcSettings.Name))
                {
                    throw new ArgumentNullException(nameof(CwcSettings.Name), @"No Provider name was not set");
                }
                
                if (String.IsNullOrEmpty(CwcSettings.DefaultControlPlaneId))
                {
                    throw new ArgumentNullException(nameof(CwcSettings.DefaultControlPlaneId), @"No default control plane name was specified");
                }
            }
        }
    }
}
