/*
 * Shapes for raising a health-data request against one object: the request names the object by
 * identifier and by type, the result reports one success flag, and RequestPayloadModel carries
 * only a request id; each class exposes an internal Sample instance.
 */
using Obrotro.CloudServices.ApiModels.Validation;
using Obrotro.CloudServices.ApiModels.Sanitize;
using System.ComponentModel.DataAnnotations;

namespace Obrotro.CloudServices.Cws.Api.HealthDataRequestModels
{

    public sealed class RaiseHealthDataRequestModel
    {
        /// <summary>
        /// Must be present and non-blank (Required) and no longer than 8192 characters.
        /// </summary>
        [Required]
        [Sanitize]
        [StringLength(8192)]
        public string ObjectIdentifier { get; set; }

        /// <summary>
        /// Must match a name of RaiseHealthDataRequestObjectType; IgnoreCase lets the same name in
        /// other casing pass, and Required makes omission fail.
        /// </summary>
        [Sanitize]
        [CustomEnum(typeof(RaiseHealthDataRequestObjectType), Required = true, IgnoreCase = true)]
        public string ObjectType { get; set; }

        internal static RaiseHealthDataRequestModel Sample => new RaiseHealthDataRequestModel()
        {
            ObjectType = "Customer",
            ObjectIdentifier = "ACME"
        };
    }

    public sealed class RaiseHealthDataRequestResultModel
    {
        public bool Success { get; set; }

        internal static RaiseHealthDataRequestResultModel Sample => new RaiseHealthDataRequestResultModel()
        {
            Success = true
        };
    }

    public sealed class RequestPayloadModel
    {
        public string RequestId { get; set; }

        internal static RequestPayloadModel Sample => new RequestPayloadModel()
        {
            RequestId = "123"
        };
    }
}
