/*
 * Draws one cryptographically random byte per character and maps it onto 62 letters and digits by
 * remainder.
 */
using System;
using System.Security.Cryptography;

namespace Raldano.Rpc
{
    /// <summary>
    /// Makes random strings of letters and digits, for session and service identifiers.
    /// </summary>
    internal class RandomStringGenerator
    {
        private const string Characters = "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789";

        public string GenerateRandomString(int length)
        {
            var bytes = new byte[length];
            using (var generator = RandomNumberGenerator.Create())
            {
                generator.GetBytes(bytes);
            }
            var characters = new char[length];
            for (int i = 0; i < length; i++)
            {
                // For example, byte 200 gives 200 % 62 = 14, which is 'o'; a length of 0 yields an
                // empty string.
                characters[i] = Characters[bytes[i] % Characters.Length];
            }
            return new string(characters);
        }
    }
}
