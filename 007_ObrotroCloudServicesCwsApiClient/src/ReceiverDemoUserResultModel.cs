/*
 * Holds one user name. The internal Sample property builds a new instance on each access with a
 * fixed example user.
 */
using System.Diagnostics.CodeAnalysis;

namespace Obrotro.CloudServices.Cws.ApiClient
{
    public sealed class ReceiverDemoUserResultModel
    {
        public string User { get; set; }

        internal static ReceiverDemoUserResultModel Sample
        {
            get
            {
                return new ReceiverDemoUserResultModel
                {
                    User = "john.tech"
                };
            }
        }

    }
}
