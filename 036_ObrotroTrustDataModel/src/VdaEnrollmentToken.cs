/*
 * Defines the enrollment token record that the SDK generator exposes with new, get and remove
 * operations over TrustSchema.VdaEnrollmentTokenMetaData, along with the claim names used in JWTs
 * for these tokens. TokenName, NumMachinesAllowed and CatalogId are required on creation, and
 * IssuedToUser, the two validity dates and HostConnectionId are optional. Fields such as usage
 * counts and revocation have no creation marker and come back through the getter query. Token has
 * no column mapping, so it moves only through the data contract.
 */
namespace Obrotro.Trust.DataModel
{
    using System;
    using System.Runtime.Serialization;    
    using Obrotro.Fma.Sdk.SDKTools.Sdk.AutoGeneration;
    using Obrotro.Fma.Sdk.SDKTools.SdkDal.AutoGeneration;

    [SdkObject(Name = "VdaEnrollmentToken", NewOperationWanted = true, GetOperationWanted = true, GroupOperationWanted = false, SetOperationWanted = false, RenameOperationWanted = false, RemoveOperationWanted = true)]
    [SdkDalGetter(SqlFromClause = "TrustSchema.VdaEnrollmentTokenMetaData Z")]
    [DataContract]
    public class VdaEnrollmentToken
    {
        /// <summary>
        /// It is the SDK unique id mapped to Z.Id; because EmitDefaultValue is false, an empty Guid
        /// is left out when serialized.
        /// </summary>
        [SdkUniqueId]
        [SdkDalGetterField(SqlName = "Z.Id", SqlType = "uniqueidentifier")]
        [DataMember(EmitDefaultValue = false)]
        public Guid Id { get; set; }

        /// <summary>
        /// It is the SDK name of the object and is required on creation.
        /// </summary>
        [SdkName]
        [SdkRequiredForNew]
        [SdkDalGetterField(SqlName = "Z.TokenName", SqlType = "nvarchar")]
        [DataMember(EmitDefaultValue = false)]
        public string TokenName { get; set; }

        [SdkDalGetterField(SqlName = "Z.IssuerId", SqlType = "TrustSchema.UserName")]
        [DataMember(EmitDefaultValue = false)]
        public string IssuerId { get; set; }

        [SdkDalGetterField(SqlName = "Z.IssuedToUser", SqlType = "TrustSchema.UserName")]
        [SdkOptionalForNew]
        [DataMember(EmitDefaultValue = false)]
        public string IssuedToUser { get; set; }

        [SdkDalGetterField(SqlName = "Z.DateIssued", SqlType = "datetime")]
        [DataMember(EmitDefaultValue = false)]
        public DateTime DateIssued { get; set; }

        /// <summary>
        /// It is nullable, so an unset expiry stays null and is omitted from the serialized output
        /// instead of being written as a DateTime value.
        /// </summary>
        [SdkDalGetterField(SqlName = "Z.ExpirationDate", SqlType = "datetime")]
        [SdkOptionalForNew]
        [DataMember(EmitDefaultValue = false)]
        public DateTime? ExpirationDate { get; set; }

        [SdkDalGetterField(SqlName = "Z.NotValidBeforeDate", SqlType = "datetime")]
        [SdkOptionalForNew]
        [DataMember(EmitDefaultValue = false)]
        public DateTime? NotValidBeforeDate { get; set; }

        /// <summary>
        /// It is required on creation; because EmitDefaultValue is false, a value of 0 is not
        /// written when serialized.
        /// </summary>
        [SdkDalGetterField(SqlName = "Z.NumMachinesAllowed", SqlType = "int")]
        [SdkRequiredForNew]
        [DataMember(EmitDefaultValue = false)]
        public int NumMachinesAllowed { get; set; }

        /// <summary>
        /// This is the only field in this class that is filterable for SDK get operations.
        /// </summary>
        [SdkDalGetterField(SqlName = "Z.CatalogId", SqlType = "uniqueidentifier")]
        [SdkGetFilterable]
        [SdkRequiredForNew]
        [DataMember(EmitDefaultValue = false)]
        public Guid CatalogId { get; set; }

        [SdkDalGetterField(SqlName = "Z.HostConnectionId", SqlType = "uniqueidentifier")]
        [SdkOptionalForNew]
        [DataMember(EmitDefaultValue = false)]
        public Guid? HostConnectionId { get; set; }

        /// <summary>
        /// IsRevoked and NumTimesUsed have no creation marker, and false and 0 are omitted when
        /// serialized because EmitDefaultValue is false.
        /// </summary>
        [SdkDalGetterField(SqlName = "Z.IsRevoked", SqlType = "TrustSchema.Bool")]
        [DataMember(EmitDefaultValue = false)]
        public bool IsRevoked { get; set; }

        [SdkDalGetterField(SqlName = "Z.LastUsed", SqlType = "datetime")]
        [DataMember(EmitDefaultValue = false)]
        public DateTime? LastUsed { get; set; }

        [SdkDalGetterField(SqlName = "Z.NumTimesUsed", SqlType = "int")]
        [DataMember(EmitDefaultValue = false)]
        public int NumTimesUsed { get; set; }

        /// <summary>
        /// It has no SdkDalGetterField, so the getter query does not select the token string and it
        /// travels only through the data contract.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public string Token { get; set; }

        public override string ToString()
        {
            // Builds a one-line trace of every field except Token; null strings and null nullable
            // values format as empty, so an unset ExpirationDate yields "/ExpirationDate:  ".
            return string.Format("Id: {0} ", Id)
                + "/TokenName: " + TokenName + " /IssuerId: " + IssuerId + " "
                + string.Format("/DateIssued: {0} ", DateIssued)
                + "/IssuedToUser: " + IssuedToUser + " "
                + string.Format("/CatalogId; {0} ", CatalogId)
                + string.Format("/HostConnectionId; {0} ", HostConnectionId)
                + string.Format("/NumMachinesAllowed: {0} ", NumMachinesAllowed)
                + string.Format("/ExpirationDate: {0} ", ExpirationDate)
                + string.Format("/NotValidBeforeDate: {0} ", NotValidBeforeDate)
                + string.Format("/NumTimesUsed: {0} ", NumTimesUsed)
                + string.Format("/IsRevoked: {0} ", IsRevoked)
                + string.Format("/LastUsed: {0}", LastUsed);
        }
    }

    /// <summary>
    /// Holds the claim names: the first six are registered JWT claims, and the remaining seven are
    /// service-specific names for enrollment details.
    /// </summary>
    public static class VdaEnrollmentTokenClaims
    {
        #region Bearer token constants

        // These enrollment token constants are also used in Trust Service bearer token validation, the JWT claims used for generating tokens should have the same claim name
        // Some claims listed below are standard jwt claims
        public const string JwtIssuer = "iss"; // "iss" claim: identifies the principal that issued the JWT
        public const string Subject = "sub"; // "sub" claim: identifies the subject of the JWT
        public const string ExpirationDate = "exp"; // "exp" claim, identifies the expiration time on or after which the JWT must not be accepted for processing
        public const string Audience = "aud";  // "aud" claim: identifies the recipients that the JWT is intended for
        public const string IssuedAtDate = "iat"; // "iat" claim, identifies the time at which the JWT was issued
        public const string JwtId = "jti"; // "jti" claim, the unique identifier of this claim

        public const string IssuerId = "issuer_id";
        public const string NumAllowed = "num_allowed";
        public const string CatId = "cat_id";
        public const string HostConnectionId = "host_connection_id";
        public const string CustomerId = "customer_id";
        public const string EnrollmentApis = "enrollment_apis";
        public const string CatalogSessionType = "cat_session_type";
        #endregion
    }
}
