using System;
using System.IO;

namespace Rendario.Applications.Common.Types
{
	/// <summary>
	/// Provides simple guard clause checks which can be combined together in series to aid in coding defensively.
	/// Each method checks a single condition and on failure, throws an exception with the supplied message and name.
	/// </summary>
	public static class Guard
	{
		/// <summary>
		/// Checks the supplied value to see if it is null. If so, throws an exception.
		/// </summary>
		/// <param name="argumentValue">Supplied argument.</param>
		/// <param name="argumentName">Name of the argument being tested.</param>
		/// <param name="message"> Contents of the error message of the thrown exception. </param>
		public static void ArgumentNotNull(object argumentValue, string argumentName, string message = "Value cannot be null.")
		{
			if (argumentValue == null)
				throw new ArgumentNullException(argumentName, message);
		}

		/// <summary>
		/// Checks whether the supplied value is null, empty or whitespace. If so, throws an exception.
		/// </summary>
		/// <param name="argumentValue">Supplied argument value.</param>
		/// <param name="argumentName">Name of the argument being tested.</param>
		public static void ArgumentNotNullOrEmpty(string argumentValue, string argumentName)
		{
			// The null check runs first so a null value raises ArgumentNullException rather than
			// the ArgumentException below, letting callers tell the two cases apart.
			Guard.ArgumentNotNull(argumentValue, argumentName, "Value cannot be null.");

			// Whitespace-only strings such as "  " are rejected here as well as the empty string.
			if (string.IsNullOrWhiteSpace(argumentValue))
				throw new ArgumentException(argumentName + " is Null or Empty");
		}

		/// <summary>
		/// Checks the supplied value to see whether it is an existing directory. If not, throws an exception.
		/// </summary>
		/// <param name="argumentValue"> Supplied argument value. </param>
		/// <param name="argumentName"> Name of the argument being tested. </param>
		/// <exception cref="DirectoryNotFoundException"> Will be thrown when the directory does not exist. </exception>
		public static void DirectoryExists(object argumentValue, string argumentName)
		{
			// A value that is not a string becomes null under the cast, and Directory.Exists
			// returns false for null, so non-string input throws DirectoryNotFoundException
			// instead of an invalid-cast error.
			if (Directory.Exists(argumentValue as string) == false)
				throw new DirectoryNotFoundException(argumentName);
		}

		/// <summary>
		/// Checks the supplied value to see whether it is an existing file. If not, throws an exception.
		/// </summary>
		/// <param name="argumentValue"> Supplied argument value. </param>
		/// <param name="argumentName"> Name of the argument being tested. </param>
		/// <exception cref="FileNotFoundException"> Will be thrown when the file does not exist. </exception>
		public static void FileExists(object argumentValue, string argumentName)
		{
			// As with DirectoryExists, a non-string or null value fails the test and throws
			// FileNotFoundException; an existing directory path also fails, since File.Exists is
			// false for directories.
			if (File.Exists(argumentValue as string) == false)
				throw new FileNotFoundException(argumentName);
		}

		/// <summary>
		/// Returns the contained value if not null or throws if is.
		/// </summary>
		/// <typeparam name="T"> Type of incoming value variable. </typeparam>
		/// <param name="argumentValue"> Contained instance of type <typeparamref name="T"/>. </param>
		/// <param name="argumentName"> Name of argument tested. </param>
		/// <param name="message"> Contents of the error message of the thrown exception. </param>
		public static T GetValueOrThrow<T>(T? argumentValue, string argumentName, string message = "Value cannot be null.") where T : struct
		{
			// Only a value that has one is unwrapped; a null nullable throws, so callers never
			// receive a default such as 0.
			if (argumentValue != null)
				return argumentValue.Value;
			else
				throw new ArgumentNullException(argumentName, message);
		}
	}
}
