namespace Obrotro.Diagnostics.Tracing
{
    /// <summary>
    /// Represents a context in which a setting is retrieved.
    /// </summary>
    public class SettingGetterContext
    {
        /// <summary>
        /// A null value is allowed; GetAttribute then passes null to TraceProviderFactory, which
        /// decides where the setting comes from.
        /// </summary>
        internal readonly SettingGetter SettingGetter;

        /// <summary>
        /// Initializes a new instance of the <see cref="SettingGetterContext"/> class.
        /// </summary>
        /// <param name="provider">The <see cref="ITraceProviderInfo"/> related to this setting request.</param>
        /// <param name="settingGetter">A call back method to retrieve an attribute value.</param>
        public SettingGetterContext(ITraceProviderInfo provider, SettingGetter settingGetter)
        {
            Provider = provider;
            SettingGetter = settingGetter;
        }

        /// <summary>
        /// Gets the <see cref="ITraceProviderInfo"/> related to this setting request.
        /// </summary>
        public ITraceProviderInfo Provider { get; internal set; }

        /// <summary>
        /// Retrieves a setting.
        /// </summary>
        /// <param name="attributeName">The setting name.</param>
        /// <returns>The setting value.</returns>
        internal string GetAttribute(string attributeName)
        {
            // Every lookup goes through the factory, which receives this context so it can see the
            // provider making the request.
            return TraceProviderFactory.GetAttribute(this, attributeName, SettingGetter);
        }
    }
}
