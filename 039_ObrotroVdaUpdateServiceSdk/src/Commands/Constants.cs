/*
 * Holds one schedule-duration limit, visible only inside this assembly.
 */
namespace Obrotro.VdaUpdateService.Sdk.Commands
{
    internal static class Constants
    {
        /// <summary>
        /// As a const, 24 is compiled into each caller that uses it.
        /// </summary>
        public const int MaxScheduleDurationInHours = 24;
    }
}
