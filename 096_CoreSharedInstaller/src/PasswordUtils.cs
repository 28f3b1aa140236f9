/*
 * Judges a password strong enough when it mixes at least two character classes: lowercase letters,
 * uppercase letters, digits, or symbols from a fixed ASCII punctuation set.
 */
using System.Collections.Generic;

namespace Core.Shared.Installer
{
	public static class PasswordUtils
	{
		private static List<char> SpecialCharacters { get; } = new List<char>
		{
			'~', '!', '@', '#', '$', '%', '^', '&', '*', '_', '-', '+', '=', '`', '|', '\\', '(', ')', '{', '}',
			'[', ']', ':', ';', '"', '<', '>', '.', '?', '/', '\'', ','
		};

		/// <summary>
		/// Each class counts once through its flag, and the scan returns as soon as two classes are
		/// seen. For example, "abc1" returns true at '1', while "abcdef" or null returns false.
		/// Length is not checked here.
		/// </summary>
		public static bool PasswordStrongEnough(string password)
		{
			if (string.IsNullOrEmpty(password)) return false;

			bool hasUpper = false;
			bool hasLower = false;
			bool hasNumber = false;
			bool hasSpecial = false;
			int charTypes = 0;

			foreach (char c in password)
			{
				if (!hasLower && char.IsLetter(c) && char.IsLower(c))
				{
					hasLower = true;
					charTypes += 1;
				}

				if (!hasUpper && char.IsLetter(c) && char.IsUpper(c))
				{
					hasUpper = true;
					charTypes += 1;
				}

				if (!hasNumber && char.IsDigit(c))
				{
					hasNumber = true;
					charTypes += 1;
				}

				if (!hasSpecial && SpecialCharacters.Contains(c))
				{
					hasSpecial = true;
					charTypes += 1;
				}

				if (charTypes >= 2)
				{
					return true; // Minimum 2 char types
				}
			}

			return false;
		}
	}
}
