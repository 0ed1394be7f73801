/*
 * Runs each validation attribute through one theory fed by Cases, where each row holds a
 * configured attribute, a value it must accept and a value it must reject. A separate fact covers
 * null and wrong-typed input. Boundary rows pin each rule exactly: 8192 characters accepted and
 * 8193 refused, or a GUID that is one hex digit short.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Obrotro.CloudServices.ApiModels.Validation;
using Xunit;
using CollectionAttribute = Obrotro.CloudServices.ApiModels.Validation.CollectionAttribute;

namespace CloudClients.Tests
{
    /// <summary>126: each validation attribute accepts what its name says and nothing else.</summary>
    public sealed class ValidationTests
    {
        public enum Color { Red, Green }

        /// <summary>
        /// Id carries Required and GuidDataType, so the last Cases row checks that
        /// CollectionAttribute validates the annotated members of each element, not just the
        /// collection itself.
        /// </summary>
        public sealed class Item
        {
            [Required]
            [GuidDataType]
            public string Id { get; set; }
        }

        /// <summary>
        /// CustomerIdAttribute appears twice. By default it accepts root but refuses a value with a
        /// space; constructed with false it accepts an underscored id and refuses root.
        /// CustomEnumAttribute matches names case-insensitively only when IgnoreCase is set.
        /// </summary>
        public static IEnumerable<object[]> Cases() => new[]
        {
            new object[] { new IdentifierAttribute(), "Bob.Belcher@bobsburgers.net", "a<script>" },
            new object[] { new NameAttribute(), "Renée O'Neil", "Bob; DROP" },
            new object[] { new ShortStringAttribute(), "OU=MyUsers,DC=example,DC=com", "line\nbreak" },
            new object[] { new LongStringAttribute(), new string('x', 8192), new string('x', 8193) },
            new object[] { new CustomerIdAttribute(), "root", "acme corp" },
            new object[] { new CustomerIdAttribute(false), "customer_test", "root" },
            new object[] { new OrgIdAttribute(), "51093142", "5109a" },
            new object[] { new PersonIdAttribute(), "12292906", "" },
            new object[] { new IntNumberAttribute(), "0002", "2.5" },
            new object[] { new GuidDataTypeAttribute(), "8fd094be-554f-4640-b3cf-6888719b997a", "84c448d-53b4-4fba-8d76-a37dd40bfa07" },
            new object[] { new UrlDataTypeAttribute(), "https://www.example.com/a?b=c", "ftp://example.com" },
            new object[] { new VersionTypeAttribute(), "1.0", "v1" },
            new object[] { new DataTimeOffsetTypeAttribute(), "1/25/2016 10:04:59 PM", "yesterday" },
            new object[] { new InvalidCharactersAttribute("<>*&%:\\/?#"), "xenmobile-1", "a/b" },
            new object[] { new CustomEnumAttribute(typeof(Color)) { IgnoreCase = true }, "green", "Blue" },
            new object[] { new CustomEnumAttribute(typeof(Color)), "Green", "green" },
            new object[] { new DictionaryContentAttribute(), new Dictionary<string, object> { ["claim"] = "v" }, new Dictionary<string, object> { [""] = "v" } },
            new object[] { new CollectionAttribute { MinLength = 1, MaxLength = 2 }, new[] { "a" }, new[] { "a", "b", "c" } },
            new object[] { new CollectionAttribute { AllowEmpty = false }, new List<int> { 1 }, new List<int>() },
            new object[] { new CollectionAttribute(), new[] { new Item { Id = Guid.NewGuid().ToString() } }, new[] { new Item { Id = "not-a-guid" } } },
        };

        [Theory]
        [MemberData(nameof(Cases))]
        public void Attribute_AcceptsValidAndRejectsInvalid(ValidationAttribute attribute, object valid, object invalid)
        {
            Assert.True(attribute.IsValid(valid));
            Assert.False(attribute.IsValid(invalid));
        }

        [Fact]
        public void NullPassesUnlessTheRuleAsksForAValue()
        {
            // null is valid unless AllowNull is false or Required is set. A non-string value is
            // refused by ShortStringAttribute rather than converted.
            Assert.True(new IdentifierAttribute().IsValid(null));
            Assert.True(new CollectionAttribute().IsValid(null));
            Assert.False(new CollectionAttribute { AllowNull = false }.IsValid(null));
            Assert.False(new CustomEnumAttribute(typeof(Color)) { Required = true }.IsValid(null));
            Assert.False(new ShortStringAttribute().IsValid(42));
        }
    }
}
