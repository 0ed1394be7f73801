/*
 * Describes one tracked event: a required event name, an optional category, action and label, and
 * an integer value.
 */
using System;

using Obrotro.CloudServices.ApiModels.Sanitize;
using Obrotro.CloudServices.ApiModels.Validation;

using System.ComponentModel.DataAnnotations;

namespace Obrotro.CloudServices.Cws.Api.EventModels
{
    public class EventModel
    {
        [Required]
        [Sanitize]
        [Identifier]
        public string Event { get; set; }

        [Sanitize]
        [Identifier]
        public string Category { get; set; }

        [Sanitize]
        [Identifier]
        public string Action { get; set; }

        /// <summary>
        /// Label is free text of up to 8192 characters, checked by StringLength rather than
        /// Identifier.
        /// </summary>
        [Sanitize]
        [StringLength(8192)]
        public string Label { get; set; }

        /// <summary>
        /// Value is 0 when not supplied, and the sample does not set it.
        /// </summary>
        public int Value { get; set; }


        internal static EventModel Sample
        {
            get
            {
                return new EventModel()
                {
                    Event = "NPS Survey",
                    Category = "Navbar",
                    Action = "Dismissed"
                };
            }
        }
    }
}
