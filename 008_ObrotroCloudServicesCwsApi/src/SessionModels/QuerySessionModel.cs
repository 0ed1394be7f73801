/*
 * Holds a session id as a plain string with no validation attributes, plus an internal sample.
 */
namespace Obrotro.CloudServices.Cws.Api.SessionModels
{
    public sealed class QuerySessionModel
    {
        public string SessionId { get; set; }

        internal static QuerySessionModel Sample
        {
            get
            {
                return new QuerySessionModel
                {
                    SessionId = "12sdw12sd132234"
                };
            }
        }
    }
}
