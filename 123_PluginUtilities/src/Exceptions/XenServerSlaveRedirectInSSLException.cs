using System;
using System.Globalization;
using System.Security;
using System.Runtime.Serialization;

namespace PluginUtilities.Exceptions
{
    /// <summary>
    /// This exception is used when a XenServer Slave (non pool master) has been contacted via SSL. In this case we need to
    /// catch this exception and redirect to the pool master which has a certificate signed for the IP address or we won't
    /// be able to connect.
    /// </summary>
    [Serializable]
    public sealed class XenServerSlaveRedirectInSSLException : ManagedMachineException
    {
        /// <summary>
        /// The caller is expected to reconnect to the given address; the value is stored as passed,
        /// with no check for null or format.
        /// </summary>
        public XenServerSlaveRedirectInSSLException(string poolMasterIPAddress)
        {
            PoolMasterIPAddress = poolMasterIPAddress;
        }

        /// <summary>
        /// Gets the pool master I P address.
        /// </summary>
        /// <value>The pool master I P address.</value>
        public string PoolMasterIPAddress { get; private set; }

        private XenServerSlaveRedirectInSSLException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            PoolMasterIPAddress = info.GetString("PoolMasterIPAddress");
        }

        /// <summary>
        /// Serialization writes the address under the key "PoolMasterIPAddress" after the base
        /// data, so any deserializing code must read that same key.
        /// </summary>
        [SecurityCritical]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("PoolMasterIPAddress", PoolMasterIPAddress);
        }

        /// <summary>
        /// The message includes the redirect address and uses the current culture, so its text can
        /// differ between machines.
        /// </summary>
        public override string ToString()
        {
            return string.Format(CultureInfo.CurrentCulture, "Unable to connect to XenServer pool slave due to ssl, redirected to {0}", PoolMasterIPAddress);
        }
    }
}
