/*
 * Validates CWS API models with Validator.TryValidateObject and collects every failure rather than
 * stopping at the first. Most tests start from a model's Sample, change one or more properties,
 * and check the results by member name or by message. Saml applies the given change to
 * SamlConnectionModel.Sample and returns that model.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using Obrotro.CloudServices.Cws.Api;
using Obrotro.CloudServices.Cws.Api.IdentityProvidersModels;
using Obrotro.CloudServices.Cws.Api.SubscriptionModels;
using Obrotro.CloudServices.Cws.Api.Validation;
using Xunit;

namespace Cws.Tests
{
    /// <summary>The CWS API models' validation rules (008).</summary>
    public sealed class ValidationTests
    {
        private static List<ValidationResult> Validate(object model)
        {
            var results = new List<ValidationResult>();
            // true validates every property, not only the Required ones. The bool result is
            // ignored because the tests inspect the results list.
            Validator.TryValidateObject(model, new ValidationContext(model), results, true);
            return results;
        }

        private static SamlConnectionModel Saml(Action<SamlConnectionModel> change)
        {
            var model = SamlConnectionModel.Sample;
            change(model);
            return model;
        }

        [Fact]
        public void SamlConnection_SampleIsValid_OptionValuesIgnoreCase()
        {
            Assert.Empty(Validate(SamlConnectionModel.Sample));
            // Option values match without regard to case, and a null logout URL is allowed.
            Assert.Empty(Validate(Saml(m => { m.SamlSignAuthRequest = "NO"; m.SamlSingleSignOnServiceBinding = "httppost"; m.SamlAuthenticationContextComparison = "exact"; m.SamlLogoutUrl = null; })));
        }

        /// <summary>
        /// These rows show that the SSO URL is rejected both when it is missing and when it is a
        /// plain http address. The logout URL may be null, but a host path without a scheme is
        /// rejected.
        /// </summary>
        [Theory]
        [InlineData(nameof(SamlConnectionModel.SamlSignAuthRequest), "maybe")]
        [InlineData(nameof(SamlConnectionModel.SamlCertFileName), "cert.txt")]
        [InlineData(nameof(SamlConnectionModel.SamlSingleSignOnServiceUrl), "http://idp.example")]
        [InlineData(nameof(SamlConnectionModel.SamlSingleSignOnServiceUrl), null)]
        [InlineData(nameof(SamlConnectionModel.SamlLogoutUrl), "idp.example/logout")]
        public void SamlConnection_RejectsValue(string property, string value)
        {
            // The property is set by reflection, so one theory covers several string properties.
            // The property only needs to appear among the failing member names.
            var model = Saml(m => typeof(SamlConnectionModel).GetProperty(property).SetValue(m, value));
            Assert.Contains(property, Validate(model).SelectMany(r => r.MemberNames));
        }

        [Fact]
        public void SamlCertificate_ExpiredOrUnreadableDateIsRejected()
        {
            var cert = SamlCertInfoModel.Sample;
            Assert.Empty(Validate(cert));

            // A NotAfter one day in the past, written in round-trip format, yields exactly one
            // error, and its message names the provider from the sample.
            cert.NotAfter = DateTimeOffset.UtcNow.AddDays(-1).ToString("o");
            Assert.Equal("SAML sso.example SSO Provider certificate in SAML provider has expired", Validate(cert).Single().ErrorMessage);

            // Text that is not a date also fails, and the failure is reported against NotAfter
            // rather than as an expiry.
            cert.NotAfter = "next year";
            Assert.Equal(nameof(SamlCertInfoModel.NotAfter), Validate(cert).Single().MemberNames.Single());
        }

        [Fact]
        public void AzureAdPermission_NamesAnApplication()
        {
            var rule = new AzureAdPermissionAttribute();
            // DefaultApp must return an accepted permission for either flag value.
            Assert.True(rule.IsValid(AzureAdApplicationsHelper.DefaultApp(false)));
            Assert.True(rule.IsValid(AzureAdApplicationsHelper.DefaultApp(true)));
            Assert.False(rule.IsValid("CcNothing"));
            Assert.False(rule.IsValid("1"));
            Assert.Equal("Permission is invalid", Validate(new AzureAdConnectionSettings { AppPermission = "x" }).Single().ErrorMessage);
        }

        [Fact]
        public void AzureAdResources_MustBeKnown_AndNeedAadGraph()
        {
            // Info builds a model with a fixed permission and the given resources; calling it with
            // no arguments gives an empty list.
            AzureAdInfoModel Info(params string[] resources) => new AzureAdInfoModel { permission = "CcXme", ResourceList = resources.ToList() };

            // Resource names match without regard to case. Microsoft_Graph alone fails because it
            // needs AAD Graph, an unknown name fails even beside a valid one, and an empty list
            // has its own message.
            Assert.Empty(Validate(Info("Microsoft_Graph", "azuread_graph")));
            Assert.Empty(Validate(Info("AzureAd_Graph")));
            Assert.Contains("Resource Microsoft_Graph is not valid without AAD Graph", Validate(Info("Microsoft_Graph")).Select(r => r.ErrorMessage));
            Assert.Contains("Resource is invalid", Validate(Info("AzureAd_Graph", "Other")).Select(r => r.ErrorMessage));
            Assert.Contains("Resource is invalid. No Resource specified", Validate(Info()).Select(r => r.ErrorMessage));
        }

        [Fact]
        public void UniversalClaimsUser_WithCompatibilityIsValidated()
        {
            // An account name plus a compatible nested model is enough to produce no errors.
            Assert.Empty(Validate(new UniversalClaimsUserResultModel { AccountName = "ann", Compatibility = new CompatibilityModel { IsCompatible = true } }));
        }

        [Fact]
        public void EmailAddress_OptionalUnlessRequired()
        {
            // null passes unless Required is set, and Required also makes the empty string fail.
            // An address in display-name form with angle brackets and a bare word are both
            // refused.
            Assert.True(new CustomEmailAddressAttribute().IsValid(null));
            Assert.False(new CustomEmailAddressAttribute { Required = true }.IsValid(""));
            Assert.True(new CustomEmailAddressAttribute().IsValid("ann@contoso.example"));
            Assert.False(new CustomEmailAddressAttribute().IsValid("Ann <ann@contoso.example>"));
            Assert.False(new CustomEmailAddressAttribute().IsValid("ann"));

            // When the rule sits on a model property, the failure reports the member name
            // UserEmail.
            var subscription = new CreateSubscriptionModel { UserEmail = "not-an-address" };
            Assert.Contains(nameof(CreateSubscriptionModel.UserEmail), Validate(subscription).SelectMany(r => r.MemberNames));
        }
    }
}
