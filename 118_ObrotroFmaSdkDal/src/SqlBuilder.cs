/*
 * Builds a SQL Server creation script from component schemas and loads embedded schema resources.
 * Components come from public static methods tagged SchemaLoaderAttribute, with library components
 * placed first. Linking then picks a root schema from the services, rewrites each Sdk fragment's
 * target schema in place, and fills one Schema buffer set per target schema. The script creates
 * the database roles, then the root schema, then the other service schemas, each written section
 * by section with patches applied last. A small #if/#else/#endif/#assert preprocessor filters
 * resource text by boolean symbols, tracking nesting on a stack of IfBlock records.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Principal;
using System.Text;

namespace Obrotro.Fma.Sdk.Dal
{
    public static class SqlBuilder
    {
        /// <summary>
        /// Every emitted line ends with CR LF, whatever line ending the host platform uses.
        /// </summary>
        private const string NewLine = "\r\n";
        /// <summary>
        /// A 79-character comment rule, '-- ' plus 76 equals signs, placed above and below each
        /// section header.
        /// </summary>
        private static readonly string Divider = "-- " + new string('=', 76);

        /// <summary>
        /// Takes the schema name of the first fragment of the first Service component, or
        /// '&lt;NONE&gt;' when there is no service or it has no fragments.
        /// </summary>
        private static string GetRootSchemaName(IEnumerable<ComponentSchema> componentSchemas)
        {
            var service = componentSchemas.Where(s => s.ComponentType == ComponentType.Service).FirstOrDefault();
            return service?.Fragments.FirstOrDefault()?.SchemaName ?? "<NONE>";
        }

        /// <summary>
        /// Invokes every public static method marked SchemaLoaderAttribute in each type of each
        /// assembly, concatenates their results, then prepends the library components those results
        /// reference.
        /// </summary>
        private static List<ComponentSchema> GetComponentSchemas(DatabaseType dbType, IEnumerable<System.Reflection.Assembly> assemblies, ICollection<string> fmaFeatures)
        {
            List<ComponentSchema> componentList = new List<ComponentSchema>();

            foreach (System.Reflection.Assembly assembly in assemblies)
            {
                foreach (Type type in assembly.GetTypes())
                {
                    foreach (MethodInfo methodInfo in type.GetMethods(BindingFlags.Public | BindingFlags.Static))
                    {
                        if (methodInfo.GetCustomAttributes(typeof(SchemaLoaderAttribute), false).Length == 0) continue;

                        // A loader with more than one parameter gets the feature collection as its
                        // second argument; any other loader gets only the database type, so a
                        // loader with no parameters makes Invoke throw.
                        object[] parameters = methodInfo.GetParameters().Length > 1 ?
                            new object[] { dbType, fmaFeatures } : new object[] { dbType };

                        // The cast throws InvalidCastException if a loader returns something other
                        // than a ComponentSchema sequence, and exceptions raised inside a loader
                        // arrive wrapped in TargetInvocationException. A null result is skipped.
                        IEnumerable<ComponentSchema> componentSchemas = (IEnumerable<ComponentSchema>)methodInfo.Invoke(null, parameters);

                        if (componentSchemas != null)
                        {
                            componentList.AddRange(componentSchemas);
                        }
                    }
                }
            }

            // Library components are gathered in the order of their owning components and are not
            // de-duplicated, so two services naming the same Sdk component add it twice.
            List<ComponentSchema> libraryComponentSchemas = new List<ComponentSchema>();
            foreach (ComponentSchema cs in componentList)
            {
                if (cs.LibraryComponents != null)
                {
                    libraryComponentSchemas.AddRange(cs.LibraryComponents);
                }
            }
            // Library components go to the front, so their SQL is appended to each schema buffer
            // before the services' own SQL; for example, [S1 with library L] becomes [L, S1].
            componentList.InsertRange(0, libraryComponentSchemas);

            return componentList;
        }

        /// <summary>
        /// Links the components in the order given and returns the whole script. Sdk fragments are
        /// changed in place, so the caller's ComponentSchema objects keep their rewritten schema
        /// names, prefixes and roles afterwards.
        /// </summary>
        private static string LinkComponentSchemas(DatabaseType dbType, IEnumerable<ComponentSchema> componentSchemas)
        {
            // SqlServer is the only accepted type; any other value throws before anything is
            // built.
            if (dbType != DatabaseType.SqlServer)
            {
                throw new System.ArgumentException("Unsupported database type: " + dbType.ToString());
            }

            Schema rootSchema = null;
            List<Schema> schemas = new List<Schema>();

            // At least one Service component is required, so input made only of Sdk components
            // throws.
            if (!componentSchemas.Any(s => s.ComponentType == ComponentType.Service))
            {
                throw new System.ArgumentException("No service schema specified");
            }

            // The root schema is the schema for the service, which takes
            // its name from the first fragment of the service ComponentSchema.
            foreach (ComponentSchema cs in componentSchemas.Where(s => s.ComponentType == ComponentType.Service))
            {
                // Only a service's first fragment can define or confirm the root schema. Each
                // later fragment names an extra schema, which is added once per distinct name in
                // first-seen order.
                SchemaFragment first = null;
                foreach (var fragment in cs.Fragments)
                {
                    if (first == null)
                    {
                        first = fragment;
                        if (rootSchema == null)
                        {
                            rootSchema = new Schema(fragment.SchemaName, fragment.SynonymPrefix, fragment.GrantRole);
                        }
                        else if (first.SchemaName != rootSchema.Name)
                        {
                            // Services must agree on the root name: two services whose first
                            // fragments name 'a' and 'b' throw here.
                            throw new System.ArgumentException("Conflicting root schema names found");
                        }
                    }
                    else if (!schemas.Exists(s => s.Name == fragment.SchemaName))
                    {
                        schemas.Add(new Schema(fragment.SchemaName));
                    }
                }
            }

            // Reached when at least one service exists but every service has an empty fragment
            // list.
            if (rootSchema == null)
            {
                throw new System.ArgumentException("No root schema found");
            }

            // Maps each schema name to its buffers so that any fragment, service or Sdk, can find
            // where its SQL goes.
            var schemaNameMap = new Dictionary<string, Schema>() { [rootSchema.Name] = rootSchema };
            foreach (Schema s in schemas)
            {
                schemaNameMap[s.Name] = s;
            }

            // Fix up the schema fragments in the SDK components.
            foreach (ComponentSchema cs in componentSchemas.Where(s => s.ComponentType == ComponentType.Sdk))
            {
                foreach (SchemaFragment fragment in cs.Fragments)
                {
                    // First look for a tagged fragment that matches one of the service schema fragments.
                    string tag = fragment.Tags.SingleOrDefault();
                    // The SingleOrDefault call above throws if an Sdk fragment has more than one
                    // tag. With no tag it yields null, and the fragment goes straight to the root
                    // schema.
                    if (tag != null)
                    {
                        bool found = false;
                        foreach (ComponentSchema serviceCS in componentSchemas.Where(s => s.ComponentType == ComponentType.Service))
                        {
                            foreach (SchemaFragment serviceFragment in serviceCS.Fragments)
                            {
                                // The first service fragment carrying the tag wins, searching
                                // services and then their fragments in list order; its schema
                                // name, synonym prefix and grant role are copied onto the Sdk
                                // fragment.
                                if (serviceFragment.Tags.Contains(tag))
                                {
                                    fragment.SchemaName = serviceFragment.SchemaName;
                                    fragment.SynonymPrefix = serviceFragment.SynonymPrefix;
                                    fragment.GrantRole = serviceFragment.GrantRole;
                                    found = true;
                                    break;
                                }
                            }
                            if (found) break;
                        }
                        // A tag that no service fragment carries is treated like no tag, so the
                        // fragment goes to the root schema with the root's default prefix and
                        // role.
                        if (!found) tag = null;
                    }

                    // Otherwise put it in the root schema.
                    if (tag == null)
                    {
                        fragment.SchemaName = rootSchema.Name;
                        fragment.SynonymPrefix = rootSchema.DefaultSynonymPrefix;
                        fragment.GrantRole = rootSchema.DefaultGrantRole;
                    }
                }
            }

            // Assemble the schema fragments
            HashSet<string> roles = new HashSet<string>();
            // Components are walked in the order given, so with GetComponentSchemas' ordering
            // library SQL lands in each buffer before service SQL. The role set removes
            // duplicates, so a role named by several fragments is created once.
            foreach (ComponentSchema cs in componentSchemas)
            {
                foreach (SchemaFragment fragment in cs.Fragments)
                {
                    if (fragment.GrantRole != null)
                    {
                        roles.Add(fragment.GrantRole);
                    }

                    // Service fragment names were all registered above and Sdk fragments were
                    // rewritten to one of them, so this lookup finds a schema.
                    var schema = schemaNameMap[fragment.SchemaName];

                    // Select the Sql text using {Schema} replacement parameters if needed.
                    if (fragment.RolesSql != null)
                    {
                        // Each non-null section is appended with a trailing CR LF, and a null
                        // section adds nothing. Only Sdk SQL gets placeholder replacement.
                        AddLine(schema.RolesSql, ResolveSchemaNames(cs.ComponentType, rootSchema.Name, schema.Name, fragment.RolesSql));
                    }

                    if (fragment.TypesSql != null)
                    {
                        AddLine(schema.TypesSql, ResolveSchemaNames(cs.ComponentType, rootSchema.Name, schema.Name, fragment.TypesSql));
                    }

                    if (fragment.TablesSql != null)
                    {
                        AddLine(schema.TablesSql, ResolveSchemaNames(cs.ComponentType, rootSchema.Name, schema.Name, fragment.TablesSql));
                    }

                    if (fragment.DefaultSql != null)
                    {
                        AddLine(schema.DefaultSql, ResolveSchemaNames(cs.ComponentType, rootSchema.Name, schema.Name, fragment.DefaultSql));
                    }

                    if (fragment.InitializationSql != null)
                    {
                        AddLine(schema.InitializationSql, ResolveSchemaNames(cs.ComponentType, rootSchema.Name, schema.Name, fragment.InitializationSql));
                    }

                    // Synonyms are made only for execute-permission objects, and only when the
                    // fragment has a prefix. 'type::' entries get grants below but no synonym.
                    if (fragment.SynonymPrefix != null && fragment.ObjectsWithExecutePermission.Any())
                    {
                        foreach (string s in fragment.ObjectsWithExecutePermission)
                        {
                            if (!s.StartsWith("type::", StringComparison.Ordinal))
                            {
                                // The synonym is created in the root schema, but its text goes
                                // into the buffer of the fragment's own schema, so it is emitted
                                // after that schema's create statement.
                                AddSynonym(rootSchema.Name, schema.Name, fragment.SynonymPrefix, s, fragment.GrantRole, schema.Synonyms);
                            }
                        }
                    }

                    // Grants need a role. A fragment whose GrantRole is null gets no execute or
                    // select grants, and its synonyms above are created without a grant.
                    if (fragment.GrantRole != null)
                    {
                        foreach (string s in fragment.ObjectsWithExecutePermission)
                        {
                            AddPermission("execute", fragment.SchemaName, s, fragment.GrantRole, schema.Permissions);
                        }

                        foreach (string s in fragment.ObjectsWithSelectPermission)
                        {
                            AddPermission("select", fragment.SchemaName, s, fragment.GrantRole, schema.Permissions);
                        }
                    }

                    // Patches belong to the component but are copied into the schema of each of
                    // its fragments. A later component with the same key overwrites the earlier
                    // value, and a component with no fragments contributes no patches.
                    if (cs.Patches != null)
                    {
                        foreach (var p in cs.Patches)
                        {
                            schema.Patches[p.Key] = p.Value;
                        }
                    }
                }
            }

            // Assemble the full Sql script
            var sqlScript = new StringBuilder();

            // Roles are created before any schema so that later grants can name them. HashSet
            // enumeration order is not specified, so the order of the role statements may vary.
            if (roles.Count > 0)
            {
                AddHeader("Create database roles", sqlScript);

                foreach (string role in roles)
                {
                    AddLine(sqlScript, "create role [{0}];", role);
                    AddLine(sqlScript, "go");
                    AddLine(sqlScript);
                }
            }

            // The root schema comes first, then the extra schemas in discovery order. Every schema
            // gets the view-definition grant for the root's default grant role, or no such grant
            // if that role is null.
            AddSchema(rootSchema, sqlScript, rootSchema.DefaultGrantRole);

            foreach (Schema schema in schemas)
            {
                AddSchema(schema, sqlScript, rootSchema.DefaultGrantRole);
            }

            return sqlScript.ToString();
        }

        /// <summary>
        /// Service SQL is returned verbatim. Sdk SQL has {RootSchema} replaced first and then
        /// {Schema}; for example, 'create table {Schema}.T' linked to schema 'sales' becomes
        /// 'create table sales.T'.
        /// </summary>
        private static string ResolveSchemaNames(ComponentType componentType, string rootSchemaName, string schemaName, string sql)
        {
            if (componentType == ComponentType.Service)
            {
                return sql;
            }

            return sql.Replace("{RootSchema}", rootSchemaName)
                .Replace("{Schema}", schemaName);
        }

        /// <summary>
        /// Builds the schema's text in a separate buffer so that patches touch only this schema,
        /// then appends it to the script. The section order is fixed: create, view grant, roles,
        /// types, tables, defaults, synonyms, permissions, initialization.
        /// </summary>
        private static void AddSchema(Schema schema, StringBuilder sqlScript, string grantSchemaVerificationRole)
        {
            var schemaSql = new StringBuilder();

            AddHeader("Create database schema: " + schema.Name, schemaSql);

            AddLine(schemaSql, "create schema {0};", schema.Name);
            AddLine(schemaSql, "go");
            AddLine(schemaSql);

            // Since the user does not have the visibility into the schema, we need to allow them to confirm that the schema exists
            if(grantSchemaVerificationRole != null)
            {
                AddLine(schemaSql, "grant view definition on schema::{0} to {1};", schema.Name, grantSchemaVerificationRole);
                AddLine(schemaSql, "go");
                AddLine(schemaSql);
            }

            // The whole buffer is appended verbatim plus one more CR LF, which leaves a blank line
            // between sections.
            if (schema.RolesSql.Length > 0)
            {
                AddLine(schemaSql, schema.RolesSql);
            }

            if (schema.TypesSql.Length > 0)
            {
                AddLine(schemaSql, schema.TypesSql);
            }

            if (schema.TablesSql.Length > 0)
            {
                AddLine(schemaSql, schema.TablesSql);
            }

            if (schema.DefaultSql.Length > 0)
            {
                AddLine(schemaSql, schema.DefaultSql);
            }

            if (schema.Synonyms.Length > 0)
            {
                AddHeader("Create synonyms for schema: " + schema.Name, schemaSql);
                schemaSql.Append(schema.Synonyms);
            }

            if (schema.Permissions.Length > 0)
            {
                AddHeader("Grant permissions for schema: " + schema.Name, schemaSql);
                schemaSql.Append(schema.Permissions);
            }

            if (schema.InitializationSql.Length > 0)
            {
                AddLine(schemaSql, schema.InitializationSql);
            }

            // Always apply patches to the complete schema script
            foreach (var patch in schema.Patches)
            {
                // Patches run over the finished schema text, headers and generated statements
                // included, in dictionary order. Each Replace changes every occurrence, and a
                // later patch can match text that an earlier one inserted.
                schemaSql.Replace(patch.Key, patch.Value);
            }

            sqlScript.Append(schemaSql);
        }

        /// <summary>
        /// Writes a synonym in the root schema, named prefix plus object name, that points at the
        /// object's real schema; for example, root 'r', default 'a', prefix 'p_' and name 'b.Get'
        /// give 'create synonym r.p_Get' and 'for b.Get;'. Names are written without brackets.
        /// </summary>
        private static void AddSynonym(string rootSchemaName, string defaultSchema, string prefix, string name, string grantRole, StringBuilder sqlScript)
        {
            // Split out the schema name from the object name if it is provided.
            string schemaName, objectName;
            GetObjectNames(defaultSchema, name, out schemaName, out objectName);

            // We always need a unique name on the synonyms to hide the actual schema.
            var uniqueSynonymName = prefix + objectName;

            AddLine(sqlScript, "create synonym {0}.{1}", rootSchemaName, uniqueSynonymName);
            AddLine(sqlScript, "    for {0}.{1};", schemaName, objectName);

            AddLine(sqlScript, "go");
            AddLine(sqlScript);

            if (grantRole != null)
            {
                // The grant targets the synonym in the root schema, not the underlying object.
                AddPermission("execute", rootSchemaName, uniqueSynonymName, grantRole, sqlScript);
            }
        }

        /// <summary>
        /// Emits one grant statement. For example, ('select', 'a', 'type::b.T', 'r') strips the
        /// prefix, sets the type to 'type' and writes 'grant select on type::b.T' and 'to r;',
        /// while a plain 'Get' gives 'object::a.Get'.
        /// </summary>
        private static void AddPermission(string permission, string defaultSchema, string name, string grantRole, StringBuilder sqlScript)
        {
            // Split out the type from the object name if it is provided.
            string objectType = "object";
            if (name.StartsWith("type::", StringComparison.Ordinal))
            {
                // Remove first 'type::' as well.
                objectType = "type";
                // 6 is the length of 'type::'.
                name = name.Substring(6);
            }

            // Split out the schema name from the object name if it is provided.
            string schemaName, objectName;
            GetObjectNames(defaultSchema, name, out schemaName, out objectName);

            AddLine(sqlScript, "grant {0} on {1}::{2}.{3}", permission, objectType, schemaName, objectName);
            AddLine(sqlScript, "    to {0};", grantRole);

            AddLine(sqlScript, "go");
            AddLine(sqlScript);
        }

        /// <summary>
        /// Splits at the first dot only: 'x.y' gives schema 'x' and object 'y', 'x.y.z' gives
        /// schema 'x' and object 'y.z', and a name with no dot falls back to the default schema.
        /// </summary>
        private static void GetObjectNames(string defaultSchemaName, string name, out string schemaName, out string objectName)
        {
            int schemaNameEnd = name.IndexOf('.');
            if (schemaNameEnd < 0)
            {
                schemaName = defaultSchemaName;
                objectName = name;
            }
            else
            {
                schemaName = name.Substring(0, schemaNameEnd);
                objectName = name.Substring(schemaNameEnd + 1);
            }
        }

        /// <summary>
        /// Writes the divider, '-- text', the divider again and a blank line.
        /// </summary>
        private static void AddHeader(string text, StringBuilder sqlScript)
        {
            AddLine(sqlScript, Divider);
            AddLine(sqlScript, "-- {0}", text);
            AddLine(sqlScript, Divider);
            AddLine(sqlScript);
        }

        /// <summary>
        /// Reads a resource by its exact manifest name from the assembly that calls this method,
        /// inflates it as raw Deflate and deserializes one ComponentSchema. A missing resource
        /// yields a null stream, which the DeflateStream constructor rejects with
        /// ArgumentNullException.
        /// </summary>
        public static ComponentSchema LoadComponentSchema(string name)
        {
            using (Stream stream = Assembly.GetCallingAssembly().GetManifestResourceStream(name))
            using (DeflateStream decompressionStream = new DeflateStream(stream, CompressionMode.Decompress))
            {
                BinaryFormatter bf = new BinaryFormatter();
                return (ComponentSchema)bf.Deserialize(decompressionStream);
            }
        }

        /// <summary>
        /// Gets embedded resource stream as a string, processing any embedded
        /// C-style conditional statements.
        /// </summary>
        /// <param name="name">Resource path name.</param>
        /// <param name="conditionalSymbols">The map of conditional symbols to boolean values.
        /// Only required if C style conditional statements are embedded in the resource.
        /// See notes below
        /// </param>
        /// <remarks>
        /// <para>The resource file should not contain a strict BOM but must be encoding - in Western Windows-1252.</para> 
        /// <para>When conditional processing is applied, the parsed lines are trimmed of trailing
        /// whitespace and reequiped with a CR LF.</para>
        /// <para>SQL files may also be embedded with a set of C style conditional processing directives as follows:</para>
        /// <list type="bullet">
        /// <item>#if [!]<c>SYMBOL_NAME</c> - following SQL code is only included if the symbol is true in the 
        /// <c>conditionalSymbols</c> dictionary. An unknown symbol throws an exception.
        /// The '!' form specifies that the text should be processed if the conditional symbol is false.
        /// </item>
        /// <item>#else - the code after #else is processed if the #if condition is false.</item>
        /// <item>#endif - Ends the #if block.</item>
        /// <item>#assert [!]<c>SYMBOL_NAME</c> - throws an exception if the expression does not evalute to true.</item>
        /// <item>#-- - A floating text comment. Unlike `--` or `/* ... */` will be removed when embedding the SQL.</item>
        /// </list>
        /// </remarks>
        private static string LoadResource(string name, IDictionary<string,bool> conditionalSymbols = null)
        {
            var assembly = Assembly.GetExecutingAssembly();
            // avoid a BOM - just assume the SQL file are Western text and Windows formatted
            System.Text.Encoding encoding = System.Text.CodePagesEncodingProvider.Instance.GetEncoding("Windows-1252");
            // Unlike LoadComponentSchema, this reads from this assembly, and the type overload
            // resolves the name relative to SqlBuilder's namespace.
            using (Stream resourceStream = assembly.GetManifestResourceStream(typeof(SqlBuilder), name))
            using (var inputStream = new StreamReader(resourceStream, encoding))
            {
                string sqlText = inputStream.ReadToEnd();
                // Launch conditional processing if any conditional symbols are passed.
                if(conditionalSymbols != null)
                {
                    // With no symbols, the text is returned exactly as read: no trimming, no
                    // blank-line collapsing, and any '#' lines stay in the output.
                    sqlText = ProcessConditionalContent(name, sqlText, conditionalSymbols);
                }
                return sqlText;
            }
        }

        /// <summary>
        /// Reads line by line, keeping a stack with one IfBlock per open #if; a text line is
        /// emitted only when the innermost block is active or no block is open. Directives are
        /// processed even inside excluded blocks, so an unknown symbol or a failed #assert there
        /// still throws.
        /// </summary>
        private static string ProcessConditionalContent(string inputName, string inputText, IDictionary<string, bool> conditionalSymbols)
        {
            StringBuilder generated = new StringBuilder();

            var reader = new StringReader(inputText);
            int lineNo = 0;
            // Captures lineNo, so each message shows the line being processed; after the loop it
            // reports the last line number.
            string Location() => string.Format("{0}, line {1}:", inputName, lineNo);

            // Collapse consecutive blank lines and drop blank lines following 'begin try'.
            bool skipLine = false;

            string inputLine;
            Stack<IfBlock> stack = new Stack<IfBlock>();
            while ((inputLine = reader.ReadLine()) != null)
            {
                // Trailing whitespace is removed before any test, so '#endif   ' is a valid
                // directive and output lines carry no trailing blanks.
                inputLine = inputLine.TrimEnd();
                lineNo++;
                var top = stack.Count > 0 ? stack.Peek() : null;
                string line1 = null, line2 = null;
                // Lines starting with '#-- ' are dropped whatever the block state. Because
                // trimming comes first, a bare '#-- ' loses its space and is then parsed as a
                // directive, which throws.
                if (!inputLine.StartsWith("#-- ", StringComparison.Ordinal))
                {
                    // Line starts with '#'?
                    if (inputLine.Length > 0 && inputLine[0] == '#')
                    {
                        // Is it one of the expected cpp directives?
                        var words = inputLine.Split(' ');
                        // A directive must be exactly two space-separated words, except a lone
                        // "#else" or "#endif"; "#if A  B" with two spaces is rejected.
                        if (words.Length != 2 && !(words.Length == 1 && (words[0] == "#else" || words[0] == "#endif")))
                        {
                            throw new System.ArgumentException(Location() + " Invalid # directive: '" + inputLine + "'");
                        }
                        // A text line leaves line1 null and falls through to the final branch; for
                        // a '#' line, the first word picks the branch.
                        line1 = words[0];
                        line2 = words.Length > 1 ? words[1] : null;
                    }
                    if (line1 == "#if")
                    {
                        // A leading '!' inverts the test, so with SYM false, '#if !SYM' includes
                        // the lines that follow.
                        var invert = line2[0] == '!';
                        var symbol = invert ? line2.Substring(1) : line2;
                        bool value;
                        if (!conditionalSymbols.TryGetValue(symbol, out value))
                        {
                            throw new System.ArgumentException(Location() + " Unknown preprocessor symbol: '" + symbol + "'");
                        }
                        // Active records whether the enclosing block was emitting when this #if
                        // opened, so a nested block inside excluded text stays excluded whatever
                        // its own condition.
                        stack.Push(
                            new IfBlock()
                            {
                                IncludeText = (value ^ invert),
                                Active = !(top != null && !top.IsActive())
                            });
                    }
                    else if (line1 == "#else")
                    {
                        if (top == null)
                        {
                            throw new System.ArgumentException(Location() + " #else without #if");
                        }
                        if (top.InElse)
                        {
                            throw new System.ArgumentException(Location() + " #if has multiple #else clauses");
                        }

                        // #else only flips IncludeText and leaves Active untouched, so the else
                        // branch of a nested block under excluded text also stays excluded.
                        top.IncludeText = !top.IncludeText;
                        top.InElse = true;
                    }
                    else if (line1 == "#endif")
                    {
                        if (top == null)
                        {
                            throw new System.ArgumentException(Location() + " #endif without #if");
                        }
                        // Popping restores the enclosing block's state for the lines that follow.
                        stack.Pop();
                    }
                    else if (line1 == "#assert")
                    {
                        var invert = line2[0] == '!';
                        var symbol = invert ? line2.Substring(1) : line2;
                        bool value;
                        if (!conditionalSymbols.TryGetValue(symbol, out value))
                        {
                            throw new System.ArgumentException(Location() + " Unknown preprocessor symbol: '" + symbol + "'");
                        }
                        // Throws when the tested value is false: value ^ !invert is true for SYM
                        // false in '#assert SYM' and for SYM true in '#assert !SYM'.
                        if (value ^ !invert)
                        {
                            throw new System.ArgumentException(Location() + " #assert " + line2 + " - Assertion failed");
                        }
                    }
                    else
                    {
                        // We should have handled all '#' starting lines
                        if (line1 != null)
                        {
                            throw new System.ArgumentException(Location() + " Unknown # directive: '" + inputLine + "'");
                        }
                        // Also emits when the stack is empty, that is, outside any #if.
                        if (top == null || top.IsActive())
                        {
                            bool isBlank = inputLine.Length == 0;
                            // skipLine changes only when a line is emitted; excluded lines and
                            // directives leave it alone. For example, 'begin try', '', 'x' emits
                            // 'begin try' and 'x', and 'a', '', '', 'b' emits 'a', '', 'b'.
                            if (!(isBlank && skipLine))
                            {
                                skipLine = isBlank || inputLine == "begin try";
                                generated.Append(inputLine).Append(NewLine);
                            }
                        }
                    }
                }
            }
            // A block still on the stack means a missing #endif.
            if (stack.Count != 0)
            {
                throw new System.ArgumentException(Location() + " Text has unclosed #if statement");
            }
            return generated.ToString();
        }

        /// <summary>
        /// State of one open #if. IncludeText is the current branch's condition and is flipped by
        /// #else; Active is whether enclosing blocks were emitting when it was pushed; InElse
        /// rejects a second #else.
        /// </summary>
        private sealed class IfBlock
        {
            internal bool IncludeText { get; set; }
            internal bool Active { get; set; }
            internal bool InElse { get; set; }
        }

        /// <summary>
        /// A block emits only when its parents were emitting and its own branch is selected; a null
        /// block counts as emitting.
        /// </summary>
        private static bool IsActive(this IfBlock ifBlock) => ifBlock == null || (ifBlock.Active && ifBlock.IncludeText);

        /// <summary>
        /// Returns the SID's binary form as an uppercase hex literal by removing the dashes that
        /// BitConverter puts between bytes; for example, bytes 01 05 give '0x0105'.
        /// </summary>
        private static string ConvertAccountSidToHex(SecurityIdentifier accountSid)
        {
            byte[] ba = new byte[accountSid.BinaryLength];
            accountSid.GetBinaryForm(ba, 0);
            return "0x" + BitConverter.ToString(ba).Replace("-", "");
        }

        /// <summary>
        /// Formats with the invariant culture, so literal braces in format must be doubled. A call
        /// with one string argument binds to the verbatim overload below instead, so raw SQL
        /// containing braces is never parsed as a format.
        /// </summary>
        private static void AddLine(this StringBuilder text, string format, params string[] args)
        {
            text.AppendFormat(CultureInfo.InvariantCulture, format, args);
            text.Append(NewLine);
        }

        private static void AddLine(this StringBuilder text, string line)
        {
            text.Append(line);
            text.Append(NewLine);
        }

        /// <summary>
        /// Appends the other buffer's current contents plus CR LF.
        /// </summary>
        private static void AddLine(this StringBuilder text, StringBuilder line)
        {
            text.Append(line);
            text.Append(NewLine);
        }

        /// <summary>
        /// Adds only CR LF, which produces a blank line.
        /// </summary>
        private static void AddLine(this StringBuilder text)
        {
            text.Append(NewLine);
        }
    }
}
