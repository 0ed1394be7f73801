using System;

namespace Obrotro.ConfigurationLogging.Sdk
{
    public static class DateTimeHelper
    {
        //checks whether the DateTime is Utc. if not converts it 
        public static DateTime? EnsureUtcIfSpecified(this DateTime? dateTime)
        {
            var utcDateTime = dateTime;
            if (dateTime != null)
            {
                //check if dateTime is utc 
                if (dateTime.Value.Kind != DateTimeKind.Utc)
                {
                    utcDateTime = dateTime.Value.ToUniversalTime(); //convert to utc 
                }
            }

            return utcDateTime;
        }
    }
}
