/*
 * Gathers, for one target schema, the SQL of each script section, synonym and grant statements,
 * and text patches. SqlBuilder fills these buffers while linking fragments and reads them back
 * section by section when it writes that schema's script.
 */
using System.Collections.Generic;
using System.Text;

namespace Obrotro.Fma.Sdk.Dal
{
    class Schema
    {
        internal readonly string Name;
        internal readonly string DefaultSynonymPrefix;
        internal readonly string DefaultGrantRole;

        internal readonly StringBuilder RolesSql = new StringBuilder();
        internal readonly StringBuilder TypesSql = new StringBuilder();
        internal readonly StringBuilder TablesSql = new StringBuilder();
        internal readonly StringBuilder DefaultSql = new StringBuilder();
        internal readonly StringBuilder Synonyms = new StringBuilder();
        internal readonly StringBuilder Permissions = new StringBuilder();
        internal readonly StringBuilder InitializationSql = new StringBuilder();
        internal readonly Dictionary<string, string> Patches = new Dictionary<string, string>();

        internal Schema(string name, string synonymPrefix, string grantRole)
        {
            Name = name;
            DefaultSynonymPrefix = synonymPrefix;
            DefaultGrantRole = grantRole;
        }

        /// <summary>
        /// Extra service schemas use this form, which leaves the default synonym prefix and grant
        /// role null.
        /// </summary>
        internal Schema(string name)
        {
            Name = name;
        }
    }
}
