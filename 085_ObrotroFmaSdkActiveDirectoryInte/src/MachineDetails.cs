using System;
using System.Security.Principal;

namespace Obrotro.Fma.Sdk.ActiveDirectory.Interfaces;
/// <summary>
/// Details of a Machine
/// </summary>
public class MachineDetails
{
   /// <summary>
   /// Machine account Sam name
   /// </summary>
   public string SamName { get; set; }
   
   /// <summary>
   /// Machine account DNS name
   /// </summary>
   public string DnsName { get; set; }

   /// <summary>
   /// Machine Sam account name. e.g.: MACHINE$
   /// </summary>
   public string SamAccountName { get; set; }

   /// <summary>
   /// Machine SID
   /// </summary>
   public SecurityIdentifier Sid { get; set; }

   /// <summary>
   /// Machine guid
   /// </summary>
   public Guid Guid { get; set; }

   /// <summary>
   /// Machine canonical name.
   /// </summary>
   public string CanonicalName { get; set; }

   /// <summary>
   /// Distinct name of the machine account
   /// KB: http://technet.microsoft.com/en-us/library/cc961723.aspx
   /// </summary>
   public string DistinguishedName { get; set; }

   /// <summary>
   /// Machine service principal names.
   /// </summary>
   public string[] ServicePrincipalNames { get; set; }

   /// <summary>
   /// Domain name
   /// </summary>
   public string DomainName { get; set; }
   
   /// <summary>
   /// Forest name
   /// </summary>
   public string ForestName { get; set; }
   
   /// <summary>
   /// UserAccountControl
   /// </summary>
   public int UserAccountControl { get; set; }

   /// <summary>
   /// Computer directory server
   /// </summary>
   public string DirectoryServer { get; set; }
   
   /// <summary>
   /// If failure is possible then
   /// might need to consider using full path.
   /// This may happen for cloud builds
   /// </summary>
   public bool PossibleLookupFailure { get; set; }
}
