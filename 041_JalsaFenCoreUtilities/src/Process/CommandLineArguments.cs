/*
 * Splits command-line arguments into named options of the form -name=value and everything else.
 * Option names are upper-cased when parsed and again on lookup, so names match case-insensitively.
 * Other arguments keep their order in OtherArguments.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using JalsaFen.Core.Utilities.Interfaces;

namespace JalsaFen.Core.Utilities.Process
{
	public sealed class CommandLineArguments: ICommandLineArguments
	{
		#region Private Constants

		private const string ArgumentPrefix = "-"; 
		private const string ArgumentPostfix = "="; 

		#endregion

		#region Private Properties

		private IDictionary<string, string> CommandLineOptions { get; }

		#endregion

		#region Public Properties

		public string[] OtherArguments { get; }

		#endregion

		#region Constructors

		public CommandLineArguments(IEnumerable<string> arguments)
		{
			if (arguments == null)
				throw new ArgumentNullException(nameof(arguments));

			(IDictionary<string, string> options, ICollection<string> others) = ParseCommandLineArguments(arguments);

			CommandLineOptions = options;
			OtherArguments = others.ToArray();
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Enums go through Enum.Parse and other types through Convert.ChangeType with the
		/// invariant culture. A missing option or a failed conversion returns defaultValue.
		/// </summary>
		public T GetArgumentValue<T>(string argumentName, T defaultValue)
		{
			argumentName = argumentName.ToUpperInvariant();
			T returnValue = defaultValue;

			if (!CommandLineOptions.ContainsKey(argumentName))
				return returnValue;

			try
			{
				returnValue = typeof(T).IsEnum
					? (T)Enum.Parse(typeof(T), CommandLineOptions[argumentName])
					: (T)Convert.ChangeType(CommandLineOptions[argumentName], typeof(T), CultureInfo.InvariantCulture);
			}
			catch
			{
				returnValue = defaultValue;
			}

			return returnValue;
		}

		#endregion

		#region Private Static Methods

		private static (IDictionary<string, string> Keys, ICollection<string> Others) ParseCommandLineArguments(IEnumerable<string> args)
		{
			var commandLineArguments = new Dictionary<string, string>();
			var otherArguments = new List<string>();

			foreach (string arg in args)
			{
				if (!arg.StartsWith(ArgumentPrefix, StringComparison.Ordinal) || !arg.Contains("="))
				{
					otherArguments.Add(arg);
					continue;
				}

				// Only the first "=" splits the argument, so "-Port=80" gives index 4, key "PORT"
				// and value "80", and "-x=a=b" keeps "a=b" as the value.
				int separationIndex = arg.IndexOf("=", StringComparison.Ordinal) - ArgumentPrefix.Length ;

				// Dictionary.Add throws on a repeated name, including names that differ only in
				// case, so the constructor fails on such input.
				commandLineArguments.Add(
					arg.Substring(ArgumentPrefix.Length, separationIndex).ToUpperInvariant(),
					arg.Substring(separationIndex + ArgumentPrefix.Length + ArgumentPostfix.Length));
			}

			return (commandLineArguments, otherArguments);
		} 

		#endregion
	}
}
