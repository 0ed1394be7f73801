namespace Obrotro.CloudServices.Cws.Api.Validation
{
    /// <summary>
    /// Constants for validation purpose.
    /// </summary>
    internal static class Consts
    {
        /// <summary>
        /// The B2 question Id length.
        /// </summary>
        public const int B2QuestionIdLength = 11;
    }
}
