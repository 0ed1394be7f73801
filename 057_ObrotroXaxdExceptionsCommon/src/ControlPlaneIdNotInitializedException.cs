/*
 * An ArgumentNullException with a fixed message, so GetRpcException maps it to InvalidArgument.
 */
using System;

namespace Obrotro.Xaxd.Exceptions.Common
{
    public class ControlPlaneIdNotInitializedException : ArgumentNullException
    {
        /// <inheritdoc />
        public ControlPlaneIdNotInitializedException() : base("No ControlPlaneId initialized for hkmvclient for customer") { }
    }
}
