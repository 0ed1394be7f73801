/*
 * Wraps user models under Results rather than Items.
 */
using System.Collections.Generic;

namespace Obrotro.CloudServices.Cws.ApiClient
{
    public class UsersModel
    {
        public IList<UserModel> Results { get; set; }
    }
}
