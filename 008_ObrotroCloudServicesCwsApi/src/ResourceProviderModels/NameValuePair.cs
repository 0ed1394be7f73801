/*
 * Holds one name/value string pair. Only Name carries Required, so Value may be null or empty.
 */
using System.ComponentModel.DataAnnotations;

namespace Obrotro.CloudServices.Cws.Api.ResourceProviderModels
{
    public sealed class NameValuePair
    {
        [Required]
        public string Name { get; set; }

        public string Value { get; set; }

        /// <summary>
        /// This internal sample builds a fresh pair on every read.
        /// </summary>
        internal static NameValuePair Sample
        {
            get
            {
                return new NameValuePair
                {
                    Name = "Label",
                    Value = "Test"
                };
            }
        }
    }
}
