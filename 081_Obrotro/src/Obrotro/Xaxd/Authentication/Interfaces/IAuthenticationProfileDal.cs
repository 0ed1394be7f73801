/*
 * Defines disposable data access for profiles kept at one location, with lookup and removal by
 * profile name, a full listing, and adding.
 */
using System;
using System.Collections.Generic;

namespace Obrotro.Xaxd.Authentication.Interfaces
{
    public interface IAuthenticationProfileDal : IDisposable
    {
        string Location { get; }

        IAuthenticationProfile GetProfile(string profileName);
        IEnumerable<IAuthenticationProfile> GetProfiles();
        void AddProfile(IAuthenticationProfile profile);
        /// <summary>
        /// Returns a profile rather than nothing, so callers get the removed entry back.
        /// </summary>
        IAuthenticationProfile RemoveProfile(string profileName);
    }
}
