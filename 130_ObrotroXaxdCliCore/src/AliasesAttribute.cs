using System;

namespace Obrotro.Xaxd.Cli.Core
{
    /// <summary>
    /// The command-line names of a command's option, e.g. <c>[Aliases("--client-id")]</c>.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class AliasesAttribute : Attribute
    {
        public AliasesAttribute(params string[] aliases)
        {
            Aliases = aliases;
        }

        public string[] Aliases { get; }
    }
}
