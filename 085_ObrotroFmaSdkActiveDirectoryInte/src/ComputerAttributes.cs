using System;
using System.Security.Principal;

namespace Obrotro.Fma.Sdk.ActiveDirectory.Interfaces;

/// <summary>
/// A bag class to help with computer attributes retrieval query.
/// </summary>
public class ComputerAttributes
{
   /// <summary>
   /// Only the attributes asked for in the query are filled, so any of these may be left null or
   /// empty.
   /// </summary>
   public string[] Spns { get; set; }
   public string Dns { get; set; }
   public string SamAccountName { get; set; }
   public Guid Guid { get; set; }
   public string CanonicalName { get; set; }
   public string DistinguishedName { get; set; }
   public SecurityIdentifier Sid { get; set; }
}
