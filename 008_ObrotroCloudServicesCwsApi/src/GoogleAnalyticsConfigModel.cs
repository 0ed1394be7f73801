namespace Obrotro.CloudServices.Cws.Api
{
    /// <summary>
    /// Model for Obrotro's Google Analytics
    /// </summary>
    public sealed class GoogleAnalyticsConfigModel
    {
        /// <summary>
        /// Is Google Analytics enabled?
        /// </summary>
        /// <value>
        /// Is Google Analytics enabled?
        /// </value>
        public bool IsEnabled { get; set; }

        /// <summary>
        /// Gets a sample of the model
        /// </summary>
        /// <value>
        /// The sample.
        /// </value>
        public static GoogleAnalyticsConfigModel Sample
        {
            get
            {
                // Unlike the other samples, this one is public.
                return new GoogleAnalyticsConfigModel
                {
                    IsEnabled = true
                };
            }
        }
    }
}
