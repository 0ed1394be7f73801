/*
 * These tests cover the string helpers: boolean and duration parsing, wildcard matching, token
 * replacement and SHA-1 hashing. They also cover the secret holders, which round-trip a
 * SecureString and clear their buffers on Dispose.
 */
using System;
using Obrotro.Xaxd.Utils.SecretBuffer;
using Obrotro.Xaxd.Utils.Strings;
using Xunit;

namespace Auth.Tests
{
    public class StringsTests
    {
        /// <summary>
        /// Surrounding spaces are ignored and case does not matter for "TRUE". Both "0" and null
        /// give false instead of throwing.
        /// </summary>
        [Theory]
        [InlineData(" TRUE ", true)]
        [InlineData("0", false)]
        [InlineData(null, false)]
        public void ToBool(string value, bool expected)
        {
            Assert.Equal(expected, value.ToBool());
        }

        [Fact]
        public void ToTimeSpan()
        {
            // The suffixes s, ms and m pick the unit. A value with no suffix is read in TimeSpan's
            // hh:mm:ss form, and anything else throws FormatException.
            Assert.Equal(TimeSpan.FromSeconds(30), "30s".ToTimeSpan());
            Assert.Equal(TimeSpan.FromMilliseconds(250), "250ms".ToTimeSpan());
            Assert.Equal(TimeSpan.FromMinutes(5), "5m".ToTimeSpan());
            Assert.Equal(TimeSpan.FromHours(2), "02:00:00".ToTimeSpan());
            Assert.Throws<FormatException>(() => "soon".ToTimeSpan());
        }

        [Fact]
        public void WildcardMatch()
        {
            // "*" matches a run of characters such as "abc", "?" matches exactly one character (so
            // "key10" fails), and "." is only a literal. Matching is case-sensitive unless the
            // third argument is false.
            Assert.True(StringUtilities.WildcardMatch("tenants/abc/sites", "tenants/*/sites"));
            Assert.True(StringUtilities.WildcardMatch("key1", "key?"));
            Assert.False(StringUtilities.WildcardMatch("key10", "key?"));
            Assert.False(StringUtilities.WildcardMatch("a.b", "a?c"));
            Assert.False(StringUtilities.WildcardMatch("KEY1", "key?"));
            Assert.True(StringUtilities.WildcardMatch("KEY1", "key?", false));
        }

        [Fact]
        public void SecretsRoundTripAndAreWipedOnDispose()
        {
            var secure = "p@ss".ToSecureString();
            Assert.Equal("p@ss", secure.ToManagedString());

            var container = PasswordContainer.FromSecureString(secure);
            // The array is captured before Dispose. It is the same buffer that Dispose fills with
            // '\0', and the Password property becomes null afterwards.
            var chars = container.Password;
            Assert.Equal("p@ss", new string(chars));
            container.Dispose();
            Assert.Null(container.Password);
            Assert.All(chars, c => Assert.Equal('\0', c));
            // A null SecureString gives a container whose Password is null rather than an
            // exception.
            Assert.Null(PasswordContainer.FromSecureString(null).Password);

            using var buffer = SecretStringBuffer.FromSecureString(secure);
            Assert.Equal("p@ss", new string(buffer.GetBuffer()));
            Assert.Equal("p@ss", buffer.AsSecureString.ToManagedString());
        }

        [Fact]
        public void ReplaceTokensAndSha1()
        {
            // "{Site}" is replaced by the value under key "site", so token names are matched
            // without regard to case.
            Assert.Equal("/tenants/t1/sites/s2", "/tenants/{tenant}/sites/{Site}".ReplaceTokens(new System.Collections.Generic.Dictionary<string, string> { ["tenant"] = "t1", ["site"] = "s2" }));
            // The digest is returned as 40 lowercase hexadecimal characters.
            Assert.Equal("a9993e364706816aba3e25717850c26c9cd0d89d", "abc".Sha1());
        }
    }
}
