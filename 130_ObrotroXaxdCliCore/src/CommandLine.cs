using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;

namespace Obrotro.Xaxd.Cli.Core
{
    /// <summary>
    /// Runs a command from a program's arguments, given as "--alias value" pairs. Options left out take
    /// their [DefaultValue]; [Required] ones must end up with a value.
    /// </summary>
    public static class CommandLine
    {
        /// <summary>
        /// Returns the command's exit code, or 1 after writing the error and the usage to standard
        /// error when the arguments do not bind.
        /// </summary>
        public static async Task<int> RunAsync(ICommandExecutor command, string[] args, ILogger logger, CancellationToken cancellationToken = default)
        {
            try
            {
                Bind(command, args);
            }
            catch (Exception e) when (e is ArgumentException || e is ValidationException)
            {
                Console.Error.WriteLine(e.Message);
                Console.Error.WriteLine(Usage(command));
                return 1;
            }

            return await command.ExecuteAsync(logger, cancellationToken);
        }

        private static void Bind(ICommandExecutor command, string[] args)
        {
            var options = command.GetType().GetProperties().Where(p => p.GetCustomAttribute<AliasesAttribute>() != null).ToArray();
            foreach (var option in options)
            {
                var defaultValue = option.GetCustomAttribute<DefaultValueAttribute>();
                if (defaultValue != null)
                {
                    option.SetValue(command, defaultValue.Value);
                }
            }

            for (var i = 0; i < args.Length; i += 2)
            {
                var option = options.FirstOrDefault(p => p.GetCustomAttribute<AliasesAttribute>().Aliases.Contains(args[i]))
                    ?? throw new ArgumentException($"Unknown option '{args[i]}'.");
                if (i + 1 == args.Length)
                {
                    throw new ArgumentException($"Option '{args[i]}' needs a value.");
                }

                // The converter throws ArgumentException for a value of the wrong form (e.g. a non-number for an int).
                option.SetValue(command, TypeDescriptor.GetConverter(option.PropertyType).ConvertFromInvariantString(args[i + 1]));
            }

            Validator.ValidateObject(command, new ValidationContext(command), true);
        }

        private static string Usage(ICommandExecutor command)
        {
            var lines = command.GetType().GetProperties()
                .Where(p => p.GetCustomAttribute<AliasesAttribute>() != null)
                .Select(p => $"  {string.Join(", ", p.GetCustomAttribute<AliasesAttribute>().Aliases)}  {p.GetCustomAttribute<DescriptionAttribute>()?.Description}"
                    + (p.GetCustomAttribute<RequiredAttribute>() != null ? " (required)" : string.Empty));
            return string.Join(Environment.NewLine, new[] { command.GetType().GetCustomAttribute<DescriptionAttribute>()?.Description }.Concat(lines));
        }
    }
}
