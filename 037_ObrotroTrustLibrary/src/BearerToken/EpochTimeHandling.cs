using Microsoft.IdentityModel.Tokens;
using System;

namespace Obrotro.Trust.Library.BearerToken
{
    /// <summary>
    /// Date and Time Handling for unix time epoch
    /// </summary>
    internal static class EpochTimeHandling
    {
        internal static long ConvertToMsUnixTime(DateTime datetime)
        {
            var d = datetime.ToUniversalTime();
            // Times at or before 1970 are clamped to 0 rather than going negative.
            if (d <= EpochTime.UnixEpoch)
                return 0L;

            //wierd that local win64 uses 10,000xticks
            //But framework and .net (2) Reference uses DateTimeOffSet and Universal Epoc times
           
            return (Int64)(d - EpochTime.UnixEpoch).TotalMilliseconds;
        }
        internal static DateTime ConvertFromMsUnixTime(long millisecondsSinceUnixEpoch)
        {
            // Values of zero or less map back to the epoch, mirroring the clamp in
            // ConvertToMsUnixTime.
            if (millisecondsSinceUnixEpoch <= 0)
                return EpochTime.UnixEpoch;

            //length of dateTime * 1000 can overflow, based on SOAP documentation
            if (millisecondsSinceUnixEpoch > TimeSpan.MaxValue.TotalMilliseconds)
                return DateTimeUtil.Add(EpochTime.UnixEpoch, TimeSpan.MaxValue).ToUniversalTime();

            return EpochTime.UnixEpoch.AddMilliseconds(millisecondsSinceUnixEpoch);

        }
    }
}
