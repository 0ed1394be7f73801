/*
 * Builds a Shared.Site from a site contract, copying locale, metadata and purge days directly and
 * parsing the logging state string into the Shared enum.
 */
using System;

namespace Obrotro.ConfigurationLogging.Sdk
{
    public static class SiteConverter
    {
        public static Shared.Site ContractToSdkObject(Site siteContract)
        {
            return new Shared.Site
            {
                Locale = siteContract.LoggingLocale,
                State = RetrieveState(siteContract.LoggingState),
                MetadataMap = siteContract.MetadataMap,
                LoggingDBPurgeDurationDays = siteContract.LoggingDBPurgeDurationDays
            };
        }

        /// <summary>
        /// Enum.Parse matches case-sensitively. An unknown name such as "Foo" throws
        /// ArgumentException, and null throws ArgumentNullException, which derives from it, so both
        /// give Unknown.
        /// </summary>
        private static Obrotro.ConfigurationLogging.Shared.LoggingState RetrieveState(string state)
        {
            try
            {
                return (Obrotro.ConfigurationLogging.Shared.LoggingState)Enum.Parse(typeof(Obrotro.ConfigurationLogging.Shared.LoggingState),state);
            }
            catch (ArgumentException)
            {
                return Shared.LoggingState.Unknown;
            }
            catch (OverflowException)
            {
                // Reached for a numeric string outside the enum's underlying range.
                return Shared.LoggingState.Unknown;
            }
        }
    }
}
