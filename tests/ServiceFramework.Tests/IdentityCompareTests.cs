/*
 * Checks that User.Compare returns UserProperties flags naming the properties that differ between
 * two users, with case ignored by default.
 */
using Obrotro.Fma.Sdk.Identity.Common;
using Obrotro.Fma.Sdk.Identity.Interface;
using Xunit;

namespace ServiceFramework.Tests;

// IDENTITY: comparing two identity objects names the properties that differ.
public class IdentityCompareTests
{
    [Fact]
    public void CompareNamesTheDifferingPropertiesHonouringCase()
    {
        var a = new User { SamName = "CORP\\alice", TelephoneNumber = "100", PasswordCanExpire = true };
        var b = new User { SamName = "corp\\ALICE", TelephoneNumber = "200", PasswordCanExpire = false };

        // The SAM names differ only in case and add no flag; the PasswordCanExpire difference is
        // reported as PasswordExpiry.
        var diff = a.Compare(b);
        Assert.Equal(UserProperties.TelephoneNumber | UserProperties.PasswordExpiry, diff);
        Assert.True((a.Compare(b, ignoreCase: false) & UserProperties.SamName) != 0);
        // Comparing with null reports every property.
        Assert.Equal(UserProperties.All, a.Compare(null));
    }
}
