/*
 * Holds one const character set; callers compile its value in, so changing it means rebuilding
 * them.
 */
namespace Obrotro.DelegatedAdmin.DataModel
{
    public static class NameValidator
    {
        public const string InvalidNameCharacters = "\\/;:#.*?=<>|[]()\"'";
    }
}
