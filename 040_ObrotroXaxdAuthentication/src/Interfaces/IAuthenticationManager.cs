/*
 * Contract for a registry of named Web API authentication filters with an optional default,
 * implemented by the AuthenticationManager singleton.
 */
using System.Collections.Generic;
using System.Web.Http.Filters;

namespace Obrotro.Xaxd.Authentication.Interfaces
{
    public interface IAuthenticationManager
    {
        void AddProvider(string name, IAuthenticationFilter provider);
        void AddProvider(IReadOnlyCollection<string> names, IAuthenticationFilter provider);
        void Clear();
        IAuthenticationFilter GetDefaultProvider();
        IAuthenticationFilter GetProvider(string providerName);
        bool RemoveProvider(string name);
        void SetDefaultProvider(string providerName);
    }
}
