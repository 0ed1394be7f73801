/*
 * Describes one pipeline event as a required type string and a required payload string. Each is
 * marked with Sanitize and capped by StringLength, and a static example instance is provided.
 */
using System.ComponentModel.DataAnnotations;
using Obrotro.CloudServices.ApiModels.Sanitize;

namespace Obrotro.CloudServices.Cws.Api.PipelineEventsModels
{
    public sealed class PipelineEventsModel
    {
        /// <summary>
        /// Required rejects null and, by default, empty strings. StringLength(4096) caps Type at
        /// 4096 characters.
        /// </summary>
        [Required]
        [Sanitize]
        [StringLength(4096)]
        public string Type { get; set; }

        /// <summary>
        /// PayLoad is a plain string of up to 8192 characters. The sample stores escaped JSON text
        /// in it.
        /// </summary>
        [Required]
        [Sanitize]
        [StringLength(8192)]
        public string PayLoad { get; set; }

        public static PipelineEventsModel Sample
        {
            get
            {
                return new PipelineEventsModel
                {
                    Type = "UiEvent:CCConsole:AdministratorLogon",
                    PayLoad = "{\"CustomerId\":\"test1\",\"Principal\":\"admin.user@company.example\",\"OrgId\":\"51093142\",\"LogonTime\":\"2017-03-09T02:40:52.7190211Z\"}"
                };
            }
        }
    }
}
