/*
 * Holds the directory attributes of one user or group account as plain settable properties, with
 * no checks. Any of them may be unset: reference-typed properties then stay null, Guid stays
 * Guid.Empty, and the numbers and flags stay zero or false.
 */
using System;
using System.Security.Principal;

namespace Obrotro.Fma.Sdk.ActiveDirectory.Interfaces;
/// <summary>
/// Details of a user (or group) account
/// </summary>
public class UserDetails
{
   public string SamName { get; set; }
   public string SamAccountName { get; set; }
   public string Name { get; set; }
   public string CommonName { get; set; }
   public string PrincipalName { get; set; }
   /// <summary>
   /// This is a framework SecurityIdentifier rather than the library's wrapped identifier, so it
   /// can be passed straight to System.Security.Principal calls.
   /// </summary>
   public SecurityIdentifier Sid { get; set; }
   public Guid Guid { get; set; }
   public bool IsGroup { get; set; }
   public string CanonicalName { get; set; }
   public string DistinguishedName { get; set; }
   public string StreetAddress { get; set; }
   public string City { get; set; }
   public string State { get; set; }
   public string Country { get; set; }
   public string Mail { get; set; }
   public string TelephoneNumber { get; set; }
   public string HomePhone { get; set; }
   public string Mobile { get; set; }
   /// <summary>
   /// Days since the password was last set
   /// </summary>
   public long PasswordLastChanged { get; set; }
   public int UserAccountControl { get; set; }
   public string DirectoryServer { get; set; }
   public string DomainName { get; set; }
   public string ForestName { get; set; }
   public bool PossibleLookupFailure { get; set; }
}
