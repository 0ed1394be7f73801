/*
 * Partner standing; Unknown is -1, which leaves None at 0, Partner 1, Tenant 2.
 */
namespace Obrotro.DelegatedAdmin.DataModel
{

    public enum PartnerStatus
    {
        Unknown = -1,
        None = 0,
        Partner,
        Tenant
    }
}
