/*
 * Describes a request to create a directory container, optionally under a parent container. Only
 * Name and Provider are marked required, so the admin account and its password key may be left
 * out.
 */
namespace Obrotro.CloudServices.Identity.Api
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Request/Response classes for Domain related Apis
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1054:UriParametersShouldNotBeStrings", MessageId = "0#", Justification = "Input object and should not be converted to Uri")]
    public class ApiCreateDomainContainerRequest
    {
        public ApiCreateDomainContainerRequest()
        {
            // This sets the bool's default value explicitly, so a request that omits
            // IsDemoContainer stays false.
            IsDemoContainer = false;
        }

        [Required]
        public string Name { get; set; }

        public bool IsDemoContainer { get; set; }

        public string ParentContainer { get; set; }

        [Required]
        public string Provider { get; set; }

        public string Admin { get; set; }

        public string AdminPasswordKey { get; set; }

        internal static ApiCreateDomainContainerRequest Sample
        {
            get
            {
                return new ApiCreateDomainContainerRequest { IsDemoContainer = false, ParentContainer = "CN=Containers,DC=example,DC=com", Name = "TestContainer1", Provider = "AD" };
            }
        }
    }
}
