using System;
using System.DirectoryServices.ActiveDirectory;
using System.Security.Principal;

namespace Obrotro.Fma.Sdk.ActiveDirectory.Interfaces;

/// <summary>
/// A bag class to hold all the domain details.
/// </summary>
public class DomainDetails
{
   /// <summary>
   /// Domain sid
   /// </summary>
   public SecurityIdentifier Sid { get; set; }

   /// <summary>
   /// Domain guid
   /// </summary>
   public Guid Guid { get; set; }

   /// <summary>
   /// Domain DNS name.
   /// </summary>
   public string Name { get; set; }

   /// <summary>
   /// Domain NetBIOS name.
   /// </summary>
   public string NetBIOSName { get; set; }

   /// <summary>
   /// Domain parent domain DNS name
   /// </summary>
   public string ParentDomainName { get; set; }
   
   /// <summary>
   /// Domain child domain netbios names
   /// </summary>
   public string[] ChildDomainNames { get; set; }

   /// <summary>
   /// Domain distinguished name.
   /// </summary>
   public string DistinguishedName { get; set; }

   /// <summary>
   /// Domain controllers of this domain.
   /// </summary>
   public string[] DomainControllers { get; set; }

   /// <summary>
   /// Default domain controller in DNS format
   /// </summary>
   public string DefaultDomainController { get; set; }

   /// <summary>
   /// Forest in DNS format
   /// </summary>
   public string ForestName { get; set; }

   /// <summary>
   /// If true then it external domain.
   /// </summary>
   public bool IsExternal { get; set; }

   /// <summary>
   /// DsDomain object
   /// </summary>
   public Domain Domain { get; set; }
   
   /// <summary>
   /// If failure is possible then
   /// might need to consider using full path.
   /// This may happen for cloud builds
   /// </summary>
   public bool PossibleLookupFailure { get; set; }
}
