namespace Obrotro.CloudServices.Identity.Api
{
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Defines the API RequestEntityAttributes object.
    /// </summary>
    [SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses", Justification = "Model class")]
    public sealed class RequestEntityAttributes
    {
        /// <summary>
        /// The list starts empty and non-null, so ToString can read Count on an instance built
        /// through this constructor.
        /// </summary>
        public RequestEntityAttributes()
        {
            Attributes = new List<string>();
        }

        /// <summary>
        /// Gets or sets the entity attributes.
        /// </summary>
        public List<string> Attributes { get; set; }

        /// <inheritdoc />
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "Obrotro.CloudServices.Identity.Api.RequestEntityAttributes.#ToString()", Justification = "Not to be used at run-time")]
        public override string ToString()
        {
            // NOTE: Since the underlying model uses a string split comparison to get the individual attribute names
            //       We must take care to actually produce a properly delimited string!
            var joined = "";
            // An empty list yields an empty string.
            if (Attributes.Count > 0)
            {
                foreach (var attribute in Attributes)
                {
                    // A separator is added only once the string is non-empty, so the attributes a,
                    // b, c give "a,b,c". An empty first item leaves joined empty, so the next item
                    // gets no leading comma.
                    joined += (!string.IsNullOrEmpty(joined)) ? "," : "";
                    joined += attribute;
                }
            }

            return joined;
        }

        internal static RequestEntityAttributes Sample
        {
            get
            {
                // The collection initializer adds to the list the constructor made; it does not
                // replace it.
                return new RequestEntityAttributes { Attributes = { "accountName", "firstName", "lastName", "displayName" } };
            }
        }
    }
}
