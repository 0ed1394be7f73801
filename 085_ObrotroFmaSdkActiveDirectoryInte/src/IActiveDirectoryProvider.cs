using Obrotro.Fma.Sdk.ActiveDirectory.Interfaces;
using System;
using System.Collections.Generic;
using System.DirectoryServices;
using System.Security.Principal;

namespace Obrotro.Fma.Sdk.ActiveDirectory.Interfaces;
/// <summary>
/// An interface to allow implementations for making details
/// from active directory available.
/// </summary>
public interface IActiveDirectoryProvider
{
   /// <summary>
   /// Retrieve Spns for specific
   /// computer sid.
   /// </summary>
   /// <remarks>
   /// Try to avoid using this method
   /// as retrieving sid from FindThisComputerSid
   /// and then using this method retrieves the
   /// entries in two queries
   /// where as there is "ServicePrincipalNames" as a property in 
   /// <see cref="MachineDetails"/> retrieved
   /// in single query.
   /// </remarks>
   /// <param name="computerSid">User computerSid</param>
   /// <param name="propertiesToFetch">properties to fetch, passing null or empty will fetch all properties</param>
   ComputerAttributes FindAttributesForComputerSid(SecurityIdentifier computerSid, string[] propertiesToFetch = null);

   /// <summary>
   /// Finds the sid for this computer.
   /// </summary>
   SecurityIdentifier FindThisComputerSid();

   /// <summary>
   /// Match the current machine DN.
   /// </summary>
   string FindThisComputerDN();

   /// <summary>
   /// Match the current machine parent OU guid.
   /// </summary>
   Guid? FindThisComputerParentOU();

   /// <summary>
   /// Finds the sid for the specified
   /// object in AD by its full DN
   /// </summary>
   SecurityIdentifier FindObjectSid(string objectDN);

   /// <summary>
   /// Finds the <see cref="Guid"/> for the specified
   /// object in AD by its full DN
   /// </summary>
   string FindObjectGuid(string objectDN);

   /// <summary>
   /// Finds the DN for the specified
   /// object in AD by its full <see cref="Guid"/>
   /// </summary>
   string FindObjectDN(string objectGuid);

   /// <summary>
   /// Finds the canonical name for the specified
   /// object in AD by its full DN.
   /// </summary>
   string FindObjectCanonicalName(string objectDN);
   
   /// <summary>
   /// Canonical name for the parent of this object
   /// </summary>
   string FindParentCanonicalName(SecurityIdentifier objectSid);

   /// <summary>
   /// Get a DirectoryEntry object given the
   /// object distinguished name.
   /// </summary>
   /// <remarks>
   /// We cache so that we don't have to search for
   /// the directory entry
   /// </remarks>
   DirectoryEntry BindToObject(string objectDN, bool throwIfNotFound = false, string[] propertiesToCache = null);
   /// <summary>
   /// Same binding by object guid; throwIfNotFound false means a missing object gives no exception,
   /// so callers must handle a missing result.
   /// </summary>
   DirectoryEntry BindToObject(Guid objectGuid, bool throwIfNotFound = false, string[] propertiesToCache = null);
   /// <summary>
   /// Same binding by sid. propertiesToCache names the attributes to load into the entry's cache
   /// when it is bound; null leaves that choice to the implementation.
   /// </summary>
   DirectoryEntry BindToObject(SecurityIdentifier objectSid, bool throwIfNotFound = false, string[] propertiesToCache = null);

   /// <summary>
   /// Populates user details.
   /// </summary>
   void PopulateUserDetails(IDictionary<SecurityIdentifier, UserDetails> userDetailsLookup);

   /// <summary>
   /// Populates machine details.
   /// </summary>
   void PopulateMachineDetails(IDictionary<SecurityIdentifier, MachineDetails> machineDetailsLookup);

   /// <summary>
   /// Get user details.
   /// </summary>
   /// <param name="userDetails">The provided object is guaranteed to have all
   /// the user information corresponding to the input</param>
   bool GetUserDetails(string name, out SecurityIdentifier sid, out UserDetails userDetails);

   /// <summary>
   /// Determine if sid is corresponding to user account.
   /// </summary>
   bool IsUserAccount(SecurityIdentifier sid, out bool isUser);
}
