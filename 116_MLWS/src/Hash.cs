/*
 * Computes a SHA-1 digest of a file or stream and returns it as uppercase hex.
 */
using System;
using System.IO;
using System.Security.Cryptography;

namespace MLWS
{
    public class Hash
    {
        public static string ComputeFromFile(string fileName)
        {
            string hash = "";
            // A missing file yields an empty string instead of an exception.
            if (File.Exists(fileName))
            {
                using (var stream = File.OpenRead(fileName))
                {
                    hash = ComputeFromStream(stream);
                }
            }
            return hash;
        }

        //*****************
        // SHA stuff
        //*****************
        public static string ComputeFromStream(Stream fileStream)
        {
            // Reads from the stream's current position to its end, and joins the hex bytes with
            // hyphens, so bytes 0xAB, 0x01 become "AB-01".
            return BitConverter.ToString(SHA1.Create().ComputeHash(fileStream));
        }
    }
}
