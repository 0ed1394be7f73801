/*
 * Plain settable details of one directory object, with no logic or checks.
 */
using System;
using System.Collections.Generic;

namespace Obrotro.Fma.Sdk.ActiveDirectory.Interfaces;
/// <summary>
/// Represents basic details for an AD object
/// </summary>
public class AdObjectBasicDetails
{
   public string Name { get; set; }
   public Guid Guid { get; set; }
   /// <summary>
   /// Holds a sequence of class names, not one value, so an object may list several.
   /// </summary>
   public IEnumerable<string> Class { get; set; }
   public string DistinguishedName { get; set; }
   public string CanonicalName { get; set; }
   public string DomainName { get; set; }
   public string ForestName { get; set; }
   public string DirectoryServer { get; set; }
}
