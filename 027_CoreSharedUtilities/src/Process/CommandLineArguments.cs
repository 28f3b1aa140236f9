/*
 * Splits command-line arguments into named options of the form -NAME=value and everything else,
 * then serves typed lookups of the options. Option names are upper-cased when parsed, read and
 * written, so lookups ignore case while values keep theirs. Arguments lacking the leading dash or
 * an equals sign are kept in their original order in OtherArguments.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using Core.Shared.Utilities.Interfaces.Process;

namespace Core.Shared.Utilities.Process
{
    public sealed class CommandLineArguments : ICommandLineArguments
    {
        private const string ArgumentPrefix = "-";
        private const string ArgumentPostfix = "=";

        public CommandLineArguments(IEnumerable<string> arguments)
        {
            if (arguments == null)
            {
                throw new ArgumentNullException(nameof(arguments));
            }

            var parsedArguments = ParseCommandLineArguments(arguments);
            CommandLineOptions = parsedArguments.Item1;
            OtherArguments = parsedArguments.Item2.ToArray();
        }

        public T GetArgumentValue<T>(string argumentName, T defaultValue)
        {
            argumentName = argumentName.ToUpperInvariant();
            var result = defaultValue;

            if (!CommandLineOptions.ContainsKey(argumentName))
            {
                return result;
            }

            try
            {
                // Enum values go through Enum.Parse, which matches names case-sensitively. Other
                // types use Convert.ChangeType with the invariant culture, so "1.5" parses as a
                // double on every machine.
                if (typeof(T).IsEnum)
                {
                    result = (T)Enum.Parse(typeof(T), CommandLineOptions[argumentName]);
                }
                else
                {
                    result = (T)Convert.ChangeType(CommandLineOptions[argumentName], typeof(T), CultureInfo.InvariantCulture);
                }
            }
// ReSharper disable once EmptyGeneralCatchClause
            catch
            {
                // Any conversion failure falls back to the default value instead of throwing.
                result = defaultValue;
            }

            return result;
        }

        public void SetArgumentValue(string argumentName, string value)
        {
            argumentName = argumentName.ToUpperInvariant();

            // Indexer does not necessarily add the item to 'CommandLineOptions' so we have to in case it doesn't have the item.
            if (CommandLineOptions.ContainsKey(argumentName))
            {
                CommandLineOptions[argumentName] = value;
            }
            else
            {
                CommandLineOptions.Add(argumentName, value);
            }
        }

        private IDictionary<string, string> CommandLineOptions { get; }

        public string[] OtherArguments { get; }

        private static Tuple<IDictionary<string, string>, ICollection<string>> ParseCommandLineArguments(IEnumerable<string> args)
        {
            var options = new Dictionary<string, string>();
            var otherArguments = new List<string>();

            // Right now only supports the format -VP_FORMAT=MP4
            foreach (var commandLineArgument in args)
            {
                if (!commandLineArgument.StartsWith(ArgumentPrefix, StringComparison.Ordinal) || !commandLineArgument.Contains(ArgumentPostfix))
                {
                    otherArguments.Add(commandLineArgument);
                    continue;
                }

                // For "-vp_format=MP4" the equals sign is at index 10, so the name length is 9.
                // The name is "vp_format", stored as "VP_FORMAT", and the value starts at index
                // 11, giving "MP4". Only the first equals sign splits.
                var commandLineArgumentValuePosition = commandLineArgument.IndexOf(ArgumentPostfix, StringComparison.Ordinal) - ArgumentPrefix.Length;
                // Dictionary.Add throws when the same name appears twice, even in different case.
                options.Add(commandLineArgument.Substring(ArgumentPrefix.Length, commandLineArgumentValuePosition).ToUpperInvariant(),
                            commandLineArgument.Substring(commandLineArgumentValuePosition + ArgumentPrefix.Length + ArgumentPostfix.Length));
            }

            return new Tuple<IDictionary<string, string>, ICollection<string>>(options, otherArguments);
        }
    }
}
