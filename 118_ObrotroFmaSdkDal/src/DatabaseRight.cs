/*
 * Three database right levels; Mixed is first, so it is the default value.
 */
namespace Obrotro.Fma.Sdk.Dal
{
    public enum DatabaseRight
    {
        Mixed,
        SysAdmin,
        DbOwner
    }
}
