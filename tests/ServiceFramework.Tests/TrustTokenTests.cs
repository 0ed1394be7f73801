/*
 * Checks that FmaTokenHandler, built from an RSA signing key, creates JWTs that it validates only
 * when they were signed by its own key and left unaltered. Array claims come back comma-joined. It
 * also checks PrivateKey's encoding round trip and the inputs it refuses.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using Obrotro.CloudServices.Security.Cryptography;
using Obrotro.Trust.Library.BearerToken;
using Obrotro.Trust.Library.Key;
using Xunit;

namespace ServiceFramework.Tests;

// IDENTITY: trust tokens (create and validate a JWT).
public class TrustTokenTests
{
    [Fact]
    public void CreatedTokenValidatesWithItsClaims()
    {
        using var key = RSA.Create(2048);
        var handler = FmaTokenHandler.FromSigningKey(key);
        var token = handler.CreateToken(new Dictionary<string, object> { ["sub"] = "alice", ["amr"] = new[] { "pwd", "mfa" } }, TimeSpan.FromMinutes(5));

        // A JWT has three dot-separated parts: header, payload and signature.
        Assert.Equal(3, token.Split('.').Length);
        Assert.True(handler.TryValidateToken(token, out var claims));
        Assert.Equal("alice", claims["sub"]);
        // The array claim is read back as one comma-joined string.
        Assert.Equal("pwd,mfa", claims["amr"]);
    }

    [Fact]
    public void TokenSignedByAnotherKeyOrAlteredIsRejected()
    {
        using var key = RSA.Create(2048);
        using var otherKey = RSA.Create(2048);
        var token = FmaTokenHandler.FromSigningKey(otherKey).CreateToken(new Dictionary<string, object> { ["sub"] = "bob" }, TimeSpan.FromMinutes(5));
        var handler = FmaTokenHandler.FromSigningKey(key);

        Assert.False(handler.TryValidateToken(token, out _));
        var own = handler.CreateToken(new Dictionary<string, object> { ["sub"] = "bob" }, TimeSpan.FromMinutes(5));
        var parts = own.Split('.');
        // Replaces the last two characters of the payload with "AA" and keeps the header and
        // signature, so the signature no longer matches.
        var altered = parts[0] + "." + parts[1].Substring(0, parts[1].Length - 2) + "AA." + parts[2];
        Assert.False(handler.TryValidateToken(altered, out _));
    }

    [Fact]
    public void PrivateKeyRoundTripsThroughItsEncodingAndRejectsShortKeysAndJunk()
    {
        using var key = PrivateKey.Create(2048);
        // The encoded form rebuilds a key with the same public key.
        using var copy = new PrivateKey(key.EncodedKey);
        Assert.Equal(key.PublicKey, copy.PublicKey);
        // A 2048-bit key is accepted but a 1024-bit one is out of range.
        Assert.Throws<ArgumentOutOfRangeException>(() => PrivateKey.Create(1024));
        Assert.Throws<CryptographicException>(() => new PrivateKey("not a key"));
        Assert.Null(RSACryptoHelper.DecodeKey(""));
    }
}
