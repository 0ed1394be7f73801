/*
 * Turns a validated caller identity into a GenericPrincipal. GetIdentityClaims reflects over the
 * whitelisted properties of the validation result and emits one claim per non-null value.
 * ProcessValidatedRequestAsync starts from those claims and the control plane id, then branches on
 * whether a service key is present. Service callers get service roles, service-name and IsSelf
 * claims, and for single-tenant keys the requested customer id. User callers get a User role, a
 * JSON-packed user, directory and group claim, and administrator claims. Telemetry tags go on the
 * optional Activity along the way.
 */
using Obrotro.CloudServices.Security.CCAuth;
using Obrotro.CloudServices.Security.CCAuth.Security;
using Obrotro.Xaxd.Authentication.Core;
using Obrotro.Xaxd.Authentication.Models;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Security.Claims;
using System.Security.Principal;
using System.Threading.Tasks;

namespace Obrotro.Xaxd.Authentication.EvleVia
{
    /// <summary>
    /// Extensions for use with the Obrotro Cloud .NET libraries.
    /// </summary>
    public static class ExtensionMethods
    {
        /// <summary>
        /// Drops null members when the composite user claim is serialized, so a missing directory
        /// block or a null user field is left out of the JSON rather than written as null.
        /// </summary>
        private static readonly JsonSerializerSettings JsonSerializerSettings = new()
        {
            NullValueHandling = NullValueHandling.Ignore
        };

        /// <summary>
        /// Gets a list of claims based on a validated identity.
        /// </summary>
        /// <param name="identityValidationResult">The identity validation result.</param>
        /// <returns>A list of <see cref="Claim" />.</returns>
        public static IEnumerable<Claim> GetIdentityClaims(this IIdentityValidationResult identityValidationResult)
        {
            // Interface-typed values are serialized to JSON and all others use ToString; bool
            // properties get the XML Schema boolean URI and the rest the string URI. Example: a
            // true IsMultiTenantService becomes a claim named IsMultiTenantService with value
            // "True" and the boolean type.
            return CwcAuthConstants.ValidationResultProperties
                .Select(property => new
                {
                    Property = property,
                    Value = property.GetValue(identityValidationResult)
                })
                .Where(propertyValue => propertyValue.Value != null)
                .Select(propertyValue =>
                    new Claim(
                        propertyValue.Property.Name,
                        propertyValue.Property.PropertyType.IsInterface ? JsonConvert.SerializeObject(propertyValue.Value) : propertyValue.Value.ToString(),
                        propertyValue.Property.PropertyType == typeof(bool) ? "http://www.w3.org/2001/XMLSchema#boolean" : "http://www.w3.org/2001/XMLSchema#string"));
        }

        /// <summary>
        /// Extension to convert a <see cref="IIdentityValidationResult" /> from the CWS .NET library to a <see cref="GenericPrincipal" />.
        /// </summary>
        /// <param name="identityValidationResult">The result from a VerifyAccess operation.</param>
        /// <param name="controlPlaneSettings">The <see cref="CwcControlPlaneSettings" />.</param>
        /// <param name="customerId">Customer id to validate and add to claim.</param>
        /// <param name="activity">Open telemetry activity.</param>
        /// <returns>A <see cref="GenericPrincipal" />.</returns>
        public static Task<GenericPrincipal> ProcessValidatedRequestAsync(this IIdentityValidationResult identityValidationResult, CwcControlPlaneSettings controlPlaneSettings, string customerId, Activity? activity = null)
        {
            // A non-empty ServiceKey marks a service caller; anything else is handled as a user
            // bearer token.
            bool isServiceKey = !string.IsNullOrEmpty(identityValidationResult.ServiceKey);
            // Single-tenant means a service key from a service that is not multi-tenant, so user
            // callers are never single-tenant.
            bool isSingleTenant = isServiceKey && !identityValidationResult.IsMultiTenantService;

            // There are two types of access tokens: SingleTenant and MultiTenant.
            // A single-tenant token must have the correct customerId to be treated as self-signed.
            // A multi-tenant token is never checked against the customerId.
            string serviceName = isServiceKey ? identityValidationResult.ServiceName! : (!string.IsNullOrEmpty(identityValidationResult.UserPrincipal) ? identityValidationResult.UserPrincipal : identityValidationResult.UserId)!;
            // For a user caller this compares the UserPrincipal, or UserId when that is empty,
            // with the control plane's ServiceName, ignoring case.
            bool isSelfSigned = isServiceKey ? identityValidationResult.ServiceName!.Equals(controlPlaneSettings.ServiceName, StringComparison.OrdinalIgnoreCase) : serviceName.Equals(controlPlaneSettings.ServiceName, StringComparison.OrdinalIgnoreCase);

            // Example: a single-tenant key naming this service, called with customerId "c1" while
            // TenantId is "c2", ends with isSelfSigned false; multi-tenant keys keep the name-only
            // result.
            if (isSingleTenant && isSelfSigned)
            {
                // isSelfSigned requires that customerId is the same as the identity in the ServiceKey.
                // This is a check to prevent a service to self-elevate to another customer.
                isSelfSigned = customerId.Equals(controlPlaneSettings.TenantId, StringComparison.OrdinalIgnoreCase);
            }

            var identity = new ObviNexIdentity(serviceName, identityValidationResult.ServiceInstanceId!, isSelfSigned, null, true);

            // Roles are collected per branch and fixed into the principal only at the end.
            List<string> roles = new();
            // The whitelisted validation-result claims go in first, so the branch-specific claims
            // below are added after them.
            identity.AddClaims(identityValidationResult.GetIdentityClaims());
            // Every principal, service or user, is tagged with the control plane's Id.
            identity.AddClaim(new Claim("ControlPlaneId", controlPlaneSettings.Id, CwcAuthConstants.StringClaimType));

            // The null-conditional calls make every tag a no-op when no Activity is supplied.
            if (isServiceKey)
            {
                activity?.SetTag("obvinex.caller_service_name", identityValidationResult.ServiceName);
                activity?.SetTag("obvinex.caller_service_instance_id", identityValidationResult.ServiceInstanceId);
                activity?.SetTag("obvinex.is_multi_tenant_service", identityValidationResult.IsMultiTenantService);
                activity?.SetTag("obvinex.is_single_tenant_service", isSingleTenant);
                activity?.SetTag("obvinex.is_self_signed", isSelfSigned);
                activity?.SetTag("obvinex.type", "service_key");

                // Service callers get exactly two roles; a single-tenant key yields Service and
                // SingleTenantService, a multi-tenant key Service and MultiTenantService.
                roles.Add("Service");
                roles.Add(isSingleTenant ? "SingleTenantService" : "MultiTenantService");

                if (isSingleTenant)
                {
                    // For multi-tenant token, the customerId is a wildcard.
                    // We inject the customerId for a single-tenant token.
                    identity.AddClaim(new Claim(CwcAuthConstants.CustomerIdClaim, customerId, CwcAuthConstants.StringClaimType));
                }

                identity.AddClaim(new Claim(CwcAuthConstants.ServiceNameClaim, identityValidationResult.ServiceName!, CwcAuthConstants.StringClaimType));
                // The value is the text form of identity.IsSelf, such as "True" or "False", tagged
                // with the short bool type.
                identity.AddClaim(new Claim(CwcAuthConstants.IsSelfServiceClaim, identity.IsSelf.ToString(), CwcAuthConstants.BoolClaimType));
            }
            else
            {
                activity?.SetTag("obvinex.type", "bearer");
                activity?.SetTag("obvinex.caller_user_name", serviceName);

                roles.Add("User");

                // Without UserClaims neither the composite userClaim nor the customerId claim is
                // added in this branch.
                if (identityValidationResult.UserClaims != null)
                {
                    // Always serialized, so a user with no matching groups yields an empty groups
                    // array.
                    List<object> groups = new();
                    if (identityValidationResult.UserGroups != null)
                    {
                        foreach (string userGroup in identityValidationResult.UserGroups)
                        {
                            // Only groups prefixed SID: or OID: in any case are kept, with the
                            // prefix included in the value; for example "SID:S-1" becomes
                            // {"sid":"SID:S-1"}. Any other group is dropped.
                            if (userGroup.StartsWith("SID:", StringComparison.OrdinalIgnoreCase))
                            {
                                groups.Add(new { sid = userGroup });
                            }
                            else if (userGroup.StartsWith("OID:", StringComparison.OrdinalIgnoreCase))
                            {
                                groups.Add(new { oid = userGroup });
                            }
                        }
                    }

                    // The anonymous objects define the JSON shape: a user object, a directory
                    // object or null when DirectoryClaims is missing, and the groups list.
                    var claims = new
                    {
                        user = new
                        {
                            oid = identityValidationResult.UserClaims.Oid,
                            sid = identityValidationResult.UserClaims.Sid,
                            upn = identityValidationResult.UserClaims.Upn,
                            email = identityValidationResult.UserClaims.Email
                        },
                        directory = identityValidationResult.DirectoryClaims != null ? new
                        {
                            forest = identityValidationResult.DirectoryClaims.Forest,
                            domain = identityValidationResult.DirectoryClaims.Domain,
                            tenant = identityValidationResult.DirectoryClaims.Tenant,
                            idp = identityValidationResult.DirectoryClaims.IdentityProvider
                        } : null,
                        groups
                    };

                    identity.AddClaims(new[]
                    {
                        new Claim(CwcAuthConstants.UniversalClaim, JsonConvert.SerializeObject(claims, JsonSerializerSettings), CwcAuthConstants.StringClaimType),
                        new Claim(CwcAuthConstants.CustomerIdClaim, customerId, CwcAuthConstants.StringClaimType)
                    });
                }

                // Any administrator type other than None is recorded by its enum name.
                if (identityValidationResult.AdministratorType != AdministratorType.None)
                {
                    identity.AddClaim(new Claim(CwcAuthConstants.AdministratorClaim, identityValidationResult.AdministratorType.ToString(), CwcAuthConstants.StringClaimType));
                }

                // Groups are only recorded for customer administrators with at least one group,
                // joined by commas; groups g1 and g2 become "g1,g2".
                if (identityValidationResult.AdministratorType == AdministratorType.Customer && identityValidationResult.AdminClaims != null && identityValidationResult.AdminClaims.Groups != null && identityValidationResult.AdminClaims.Groups.Count > 0)
                {
                    identity.AddClaim(new Claim(CwcAuthConstants.AdministratorClaimGroups, string.Join(",", identityValidationResult.AdminClaims.Groups), CwcAuthConstants.StringClaimType));
                }
            }

            // Nothing is awaited, so the principal is returned in an already completed task.
            return Task.FromResult(new GenericPrincipal(identity, roles.ToArray()));
        }
    }
}
