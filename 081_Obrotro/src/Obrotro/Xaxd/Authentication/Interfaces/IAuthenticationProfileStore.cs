/*
 * Describes a named, disposable store that reports whether it is encrypted and where it lives.
 */
using System;
using System.Collections.Generic;

namespace Obrotro.Xaxd.Authentication.Interfaces
{
    public interface IAuthenticationProfileStore : IDisposable
    {
        string Name { get; }
        bool IsEncrypted { get; }
        string Location { get; }

        void NewProfile(IAuthenticationProfile profile);
        IAuthenticationProfile GetProfile(string profileName);
        /// <summary>
        /// Unlike GetProfile, the listing gives only the shared fields: name, store name and kind.
        /// </summary>
        IList<IAuthenticationProfileBase> GetProfiles();
        IAuthenticationProfile RemoveProfile(string profileName);
    }
}
