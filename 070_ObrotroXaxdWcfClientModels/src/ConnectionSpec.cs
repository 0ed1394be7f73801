/*
 * Holds the settings for one client connection (server, port, address, binding, security mode,
 * authentication profile, bearer token, admin client IP, virtual site id and trace context) and
 * gives it value equality. Equals compares every setting except the two trace fields. GetHashCode
 * mixes only server name, port, address and binding. ToString builds an invariant-culture
 * description for logging.
 */
using System;
using System.Globalization;
using System.ServiceModel;
using Obrotro.Xaxd.Authentication.Interfaces;
using Obrotro.Xaxd.Wcf.Client.Interfaces;

namespace Obrotro.Xaxd.Wcf.Client.Models
{
    public sealed class ConnectionSpec : IEquatable<ConnectionSpec>
    {
        public ConnectionSpec(string serverName, int port, string address, SdkBinding sdkBinding, 
                              string bearerToken, string adminClientIP, string traceParent, string traceState, 
                              string virtualSiteId, SecurityMode? securityMode, IAuthenticationProfile authenticationProfile)
        {
            ServerName = serverName;
            Port = port;
            Address = address;
            SdkBinding = sdkBinding;
            VirtualSiteId = virtualSiteId;
            BearerToken = bearerToken;
            AdminClientIP = adminClientIP;
            // A null securityMode falls back to SecurityMode.Message, so the property always holds
            // a concrete mode.
            SecurityMode = securityMode ?? SecurityMode.Message;
            AuthenticationProfile = authenticationProfile;
            TraceParent = traceParent;
            TraceState = traceState;
        }
        
        public string ServerName { get; }

        public int Port { get; }

        public string Address { get; }

        public SdkBinding SdkBinding { get; }

        public SecurityMode SecurityMode { get; }

        public IAuthenticationProfile AuthenticationProfile { get; }

        public string VirtualSiteId { get; }

        public string BearerToken { get; }

        public string AdminClientIP { get; }

        /// <summary>
        /// TraceParent and TraceState are the only settable properties. They play no part in Equals
        /// or GetHashCode, so changing them does not move a spec within a hash set or dictionary.
        /// </summary>
        public string TraceParent { get; set; }

        public string TraceState { get; set; }

        public override bool Equals(object obj) 
        { 
            return this.Equals(obj as ConnectionSpec); 
        }

        /// <summary>
        /// Combines four fields with XOR, hashing the strings case-insensitively. Equal specs still
        /// hash alike because an exact match is also a case-insensitive match. For example, two
        /// specs that differ only in BearerToken get the same hash but Equals returns false.
        /// </summary>
        public override int GetHashCode() => ServerName.GetHashCode(StringComparison.OrdinalIgnoreCase) 
                                             ^ Port 
                                             ^ Address.GetHashCode(StringComparison.OrdinalIgnoreCase) 
                                             ^ (int) SdkBinding;

        public override string ToString()
        {
            // With a profile present, the output adds an AuthProfile field showing the profile
            // name. The bearer token is passed through BearerTokenHelper.TraceSafeToken instead of
            // being printed directly.
            if (AuthenticationProfile != null)
            {
                return string.Format(CultureInfo.InvariantCulture, "ServerName: {0}, Port:{1}, Address:{2}, SdkBinding:{3}, SecurityMode:{4}, AuthProfile:{5}, BT:{6}, VSID:{7}", 
                                     ServerName, Port, Address, SdkBinding, SecurityMode,
                                     AuthenticationProfile != null ? AuthenticationProfile.ProfileName : "**not-set**",
                                     BearerTokenHelper.TraceSafeToken(BearerToken, true), VirtualSiteId);
            }
            return string.Format(CultureInfo.InvariantCulture, "ServerName: {0}, Port:{1}, Address:{2}, SdkBinding:{3}, SecurityMode:{4}, BT:{5}, VSID:{6}",
                                 ServerName, Port, Address, SdkBinding, SecurityMode, BearerTokenHelper.TraceSafeToken(BearerToken, true), VirtualSiteId);
        }
        
        /// <summary>
        /// Returns false for null. String settings are compared with ==, which is ordinal and
        /// case-sensitive.
        /// </summary>
        public bool Equals(ConnectionSpec other)
        {
            bool res = other != null
                && other.ServerName == ServerName
                && other.Port == Port
                && other.Address == Address
                && other.SdkBinding == SdkBinding
                && other.SecurityMode == SecurityMode
                && other.BearerToken == BearerToken
                && other.AdminClientIP == AdminClientIP
                && other.VirtualSiteId == VirtualSiteId;

            // Runs only after every scalar setting has matched. Two null profiles count as equal,
            // and a null profile never equals a non-null one.
            if (res == true)
            {
                if ((AuthenticationProfile == null) && (other.AuthenticationProfile == null))
                {
                    res = true;
                }
                else if ((AuthenticationProfile != null) && (other.AuthenticationProfile == null))
                {
                    res = false;
                }
                else if ((AuthenticationProfile == null) && (other.AuthenticationProfile != null))
                {
                    res = false;
                }
                else if ((AuthenticationProfile != null) && (other.AuthenticationProfile != null))
                {
                    // Profiles are compared by four members rather than by reference, so two
                    // separate profile objects with the same type, InMemoryOnly flag, profile name
                    // and store name count as equal.
                    res = AuthenticationProfile.AuthorizationProfileType == other.AuthenticationProfile.AuthorizationProfileType
                        && AuthenticationProfile.InMemoryOnly == other.AuthenticationProfile.InMemoryOnly
                        && AuthenticationProfile.ProfileName == other.AuthenticationProfile.ProfileName
                        && AuthenticationProfile.StoreName == other.AuthenticationProfile.StoreName;
                }
            }
            return res;
        }
    }
}
