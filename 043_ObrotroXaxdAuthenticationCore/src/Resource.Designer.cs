namespace Obrotro.Xaxd.Authentication.Core
{
    using System.Globalization;
    using System.Resources;

    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings (Resource.resx).
    /// </summary>
    internal static class Resource
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager =>
            resourceMan ??= new ResourceManager("Obrotro.Xaxd.Authentication.Core.Resource", typeof(Resource).Assembly);

        internal static CultureInfo Culture { get; set; }

        /// <summary>Looks up a localized string similar to The configuration section is missing..</summary>
        internal static string ConfigurationSectionMissing => ResourceManager.GetString("ConfigurationSectionMissing", Culture);

        /// <summary>Looks up a localized string similar to The control plane id was not specified..</summary>
        internal static string ControlPlaneIdNotSpecified => ResourceManager.GetString("ControlPlaneIdNotSpecified", Culture);

        /// <summary>Looks up a localized string similar to The cloud service key was not specified..</summary>
        internal static string CwcServiceKeyNotSpecified => ResourceManager.GetString("CwcServiceKeyNotSpecified", Culture);

        /// <summary>Looks up a localized string similar to The cloud service name was not specified..</summary>
        internal static string CwcServiceNameSpecified => ResourceManager.GetString("CwcServiceNameSpecified", Culture);

        /// <summary>Looks up a localized string similar to The cloud service URI template was not specified..</summary>
        internal static string CwcServiceUriTemplateNotSpecified => ResourceManager.GetString("CwcServiceUriTemplateNotSpecified", Culture);

        /// <summary>Looks up a localized string similar to The cloud settings are missing..</summary>
        internal static string CwcSettingsMissing => ResourceManager.GetString("CwcSettingsMissing", Culture);
    }
}
