/*
 * Turns a Base64 string into clear text by decoding it, running the bytes through a TripleDES
 * decryptor keyed from a fixed passphrase, and reading the result as UTF-8. ServerConnection calls
 * it once for each login setting it tries.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Rendario.Applications.SAL.Microscope
{
	internal class PasswordDecrypter
	{
		public static string DecryptPassword(string encryptedPassword)
		{
			try
			{
				return DecryptMessage(encryptedPassword, "<decryption-passphrase>");
			}
			catch (Exception)
			{
				throw;
			}
		}

		/// <summary>
		/// FlushFinalBlock processes the last block and strips its padding, so the memory stream's
		/// length equals the clear-text length that is read back. Bad Base64 or bad padding throws
		/// to the caller.
		/// </summary>
		private static string DecryptMessage(string encryptedBase64, string password)
		{
			var enryptedTriple = new TripleDESCryptoServiceProvider();
			var passwordBytes = new PasswordDeriveBytes(password, new byte[0]);
			enryptedTriple.IV = new byte[8];
			enryptedTriple.Key = passwordBytes.CryptDeriveKey("RC2", "MD5", 128, new byte[8]);
			byte[] encryptedBytes = System.Convert.FromBase64String(encryptedBase64);
			var memoryStream = new MemoryStream(encryptedBase64.Length);
			var cryptoStream = new CryptoStream(memoryStream, enryptedTriple.CreateDecryptor(), CryptoStreamMode.Write);
			cryptoStream.Write(encryptedBytes, 0, encryptedBytes.Length);
			cryptoStream.FlushFinalBlock();
			var clearBytes = new byte[memoryStream.Length];
			memoryStream.Position = 0;
			memoryStream.Read(clearBytes, 0, (int) memoryStream.Length);
			cryptoStream.Close();
			return Encoding.UTF8.GetString(clearBytes);
		}
	}
}
