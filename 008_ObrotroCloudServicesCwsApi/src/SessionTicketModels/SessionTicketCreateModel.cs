using Obrotro.CloudServices.ApiModels.Sanitize;
using Obrotro.CloudServices.ApiModels.Validation;
using System.ComponentModel.DataAnnotations;

namespace Obrotro.CloudServices.Cws.Api.SessionTicketModels
{
    /// <summary>
    /// Request to create a session ticket. Type must name a SessionTicketType member, and its
    /// comparison is case-sensitive because IgnoreCase is not set.
    /// </summary>
    public sealed class SessionTicketCreateModel
    {
        /// <summary>
        /// Session ticket type
        /// </summary>
        [CustomEnum(typeof(SessionTicketType))]
        [Sanitize]
        [ShortString]
        public string Type { get; set; }
        /// <summary>
        /// Session ticket name.
        /// </summary>
        /// <remark>The optional tag being a prefix of ticket name.
        /// From CDF backend validation:
        /// VRUtils.ValidateRule(UtilityRegularExpressions.STICKET_NAME, isPublishedsStickets ? this.Tag + "-" + this.Name : this.Name, `Session Ticket Name`);
        /// From CDF backend configuration:
        /// UtilityRegularExpressions.STICKET_NAME: /^[a-zA-Z0-9_.-]{0,40}$/</remark>
        [Required]
        [Sanitize]
        [ShortString]
        public string Name { get; set; }
        /// <summary>
        /// Ticket value
        /// </summary>
        [Required]
        [Sanitize]
        [LongString]
        public string Value { get; set; }
        /// <summary>
        /// Session ticket refreshable flag.
        /// </summary>
        public bool IsRefreshable { get; set; }
        /// <summary>
        /// Session ticket lifetime in seconds
        /// </summary>
        public int LifetimeSeconds { get; set; }
        /// <summary>
        /// Session ticket tag.
        /// </summary>
        /// <remark>The optional tag being a prefix of ticket name.
        /// From CDF backend validation:
        /// VRValidator.startsWith(req.body.tag, req.body.name);
        /// From CDF backend configuration:
        /// UtilityRegularExpressions.STICKET_TAG: /^([a-zA-Z0-9_]{1,40})?$/</remark>
        [Sanitize]
        [ShortString]
        public string Tag { get; set; }

        /// <summary>
        /// Type uses the enum's ToString, so it always matches the case-sensitive CustomEnum check.
        /// LifetimeSeconds 3600 is one hour.
        /// </summary>
        internal static SessionTicketCreateModel Sample
        {
            get
            {
                return new SessionTicketCreateModel
                {
                    Name = "Password",
                    Value = "SomePassword",
                    Type = SessionTicketType.SingleUse.ToString(),
                    IsRefreshable = false,
                    LifetimeSeconds = 3600,      
                    Tag = "Obrotro"
                };
            }
        }
    }
}
